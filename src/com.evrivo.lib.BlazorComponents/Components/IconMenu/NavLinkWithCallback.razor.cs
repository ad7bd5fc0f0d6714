using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace com.evrivo.lib.BlazorComponents.Components.IconMenu;

/// <summary>
/// NavLink to Href that hands the page it opens the CallBackUri, as a query parameter of that name
/// </summary>
public class NavLinkWithCallback : ComponentBase
{
    [Parameter] public string? Href { get; set; }
    [Parameter] public string? CallBackUri { get; set; }
    [Parameter] public RenderFragment ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<NavLink>(0);
        // Joins with "&" when Href already has a query, otherwise with "?". For example,
        // "/edit?id=3" and "/list?page=2" give "/edit?id=3&CallBackUri=%2Flist%3Fpage%3D2".
        builder.AddAttribute(1, "href", Href + (Href?.Contains('?') == true ? "&" : "?") + nameof(CallBackUri) + "=" + Uri.EscapeDataString(CallBackUri ?? ""));
        builder.AddAttribute(2, "ChildContent", ChildContent);
        builder.CloseComponent();
    }
}
