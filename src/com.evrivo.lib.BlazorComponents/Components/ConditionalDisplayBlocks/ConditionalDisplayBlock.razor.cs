/*
 * Renders the child fragment only when a delegate returns true, calling it on every render so the
 * content appears or vanishes as its result changes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.ConditionalDisplayBlocks;

/// <summary>
/// Renders its child content only while the condition holds
/// </summary>
public class ConditionalDisplayBlock : ComponentBase
{
    public delegate bool ShowDataConditionDelegate();

    [Parameter] public ShowDataConditionDelegate ShowDataCondition { get; set; }
    [Parameter] public RenderFragment ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A null delegate counts as false, so nothing renders.
        if (ShowDataCondition == null || !ShowDataCondition()) return;

        builder.AddContent(0, ChildContent);
    }
}
