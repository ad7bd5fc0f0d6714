/*
 * Shows a pop-up list of navigation entries that opens and closes through Toggle. While
 * HiddenStatus is true or Content is null nothing at all is rendered. Otherwise a backdrop div and
 * a menu div are emitted, and a click on the backdrop or on any item calls Toggle, so choosing an
 * entry also closes the menu. Each entry becomes a NavLink, or a NavLinkWithCallback when it has a
 * CallBackUri.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;

namespace com.evrivo.lib.BlazorComponents.Components.IconMenu;

public class ContextMenu : ComponentBase
{
    [Parameter] public IEnumerable<ContextMenuContent> Content { get; set; }
    /// <summary>
    /// Public field that starts true, so the menu stays closed until the first Toggle.
    /// </summary>
    public bool HiddenStatus = true;

    /// <summary>
    /// Only flips the flag; the change appears on this component's next render, such as the one
    /// Blazor runs after an event handler created with this component as receiver.
    /// </summary>
    public void Toggle()
    {
        HiddenStatus = !HiddenStatus;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (HiddenStatus || Content == null) return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "background-menu");
        // A click on the backdrop closes the menu without navigating anywhere.
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Toggle));
        builder.AddAttribute(3, "b-8f2avcfmhh");
        builder.CloseElement();
        builder.AddMarkupContent(4, "\n    ");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "ContextMenu");
        builder.AddAttribute(7, "b-8f2avcfmhh");
        // Items keep Content's enumeration order and carry no keys, so Blazor matches them by
        // position between renders.
        foreach (var item in Content)
        {
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "ContextMenu_Item");
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Toggle));
            builder.AddAttribute(11, "b-8f2avcfmhh");
            // A null CallBackUri selects a plain NavLink; any other value goes to
            // NavLinkWithCallback together with Href.
            if (item.CallBackUri == null)
            {
                builder.OpenComponent<NavLink>(12);
                builder.AddAttribute(13, "Href", item.Href);
                builder.AddAttribute(14, "ChildContent", (RenderFragment)(label =>
                {
                    label.OpenElement(15, "span");
                    label.AddAttribute(16, "class", "ContextMenu_Label");
                    label.AddAttribute(17, "b-8f2avcfmhh");
                    label.AddContent(18, item.Label);
                    label.CloseElement();
                }));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<NavLinkWithCallback>(19);
                builder.AddAttribute(20, "Href", item.Href);
                builder.AddAttribute(21, "CallBackUri", item.CallBackUri);
                builder.AddAttribute(22, "ChildContent", (RenderFragment)(label =>
                {
                    label.OpenElement(23, "span");
                    label.AddAttribute(24, "class", "ContextMenu_Label");
                    label.AddAttribute(25, "b-8f2avcfmhh");
                    label.AddContent(26, item.Label);
                    label.CloseElement();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    public class ContextMenuContent
    {
        /// <summary>
        /// Label is rendered as the text of the link; Href is passed on as given, even when null.
        /// </summary>
        public string Label { get; set; }
        public string? Href { get; set; }
        public string? CallBackUri { get; set; }
    }
}
