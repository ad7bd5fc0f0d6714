/*
 * Renders one of three `<i>` icon variants according to State, each inside a
 * ConditionalDisplayBlock whose condition compares State with a different member. Every variant
 * gets the caller's Style, plus Class followed by a space and that variant's own class. Only the
 * enabled variant carries OnClick. The hidden variant also drops Title. So a grayed icon still
 * shows its tooltip but has no click handler, and a hidden icon has neither.
 */
using System;
using com.evrivo.lib.BlazorComponents.Components.ConditionalDisplayBlocks;
using com.evrivo.lib.BlazorComponents.Models.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components
{
    public class CustomIcon : ComponentBase
    {

        /// <summary>
        /// State of the Icon 0 = Enabled, 1 = hidden, 2 = grayed
        /// </summary>
        [Parameter] public EIconButtonState State { get; set; }



        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        [Parameter] public string Title { get => _title; set => _title = value; }
        /// <summary>
        /// The title
        /// </summary>
        string _title = "";

        /// <summary>
        /// Gets or sets the class.
        /// </summary>
        [Parameter] public string Class { get => _styleClass; set => _styleClass = value; }
        /// <summary>
        /// The class
        /// </summary>
        string _styleClass = "";

        /// <summary>
        /// Gets or sets the style.
        /// </summary>
        /// <value>The style.</value>
        [Parameter] public string Style { get => _style; set => _style = value; }
        /// <summary>
        /// The style
        /// </summary>
        string _style = "";

        /// <summary>
        /// Per-state classes appended after Class, each replaceable per instance; for example Class
        /// "big" with the default enabled class renders "big CustomIcon_enabledIcon".
        /// </summary>
        [Parameter] public string EnabledClass { get => _enabledClass; set => _enabledClass = value; }
        private string _enabledClass = "CustomIcon_enabledIcon";


        [Parameter] public string GrayedClass { get => _grayedClass; set => _grayedClass = value; }
        private string _grayedClass = "CustomIcon_disabledIcon";


        [Parameter] public string HiddenClass { get => _hiddenClass; set => _hiddenClass = value; }
        private string _hiddenClass = "CustomIcon_hiddenIcon";

        /// <summary>
        /// Bound only to the enabled variant's onclick; in the Hidden or Grayed state no click
        /// handler is rendered, so this has no effect there.
        /// </summary>
        [Parameter] public Action? OnClick { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals that Blazor uses to match frames between
            // renders; each must stay unique within this method and unchanged, so new frames need
            // new numbers rather than a renumbering.
            builder.OpenComponent<ConditionalDisplayBlock>(0);
            // The condition is a delegate that reads State when it is called, not a bool captured
            // at this point.
            builder.AddAttribute(1, "ShowDataCondition", new ConditionalDisplayBlock.ShowDataConditionDelegate(() => State == EIconButtonState.Enabled));
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(enabledIcon =>
            {
                enabledIcon.OpenElement(3, "i");
                enabledIcon.AddAttribute(4, "style", Style);
                // With the default empty Class the value starts with a space, e.g. "
                // CustomIcon_enabledIcon", which a class list ignores.
                enabledIcon.AddAttribute(5, "class", Class + " " + EnabledClass);
                enabledIcon.AddAttribute(6, "title", Title);
                enabledIcon.AddAttribute(7, "onclick", OnClick);
                // aria-hidden keeps the decorative icon out of the accessibility tree.
                enabledIcon.AddAttribute(8, "aria-hidden", "true");
                enabledIcon.AddAttribute(9, "b-f8j56whnig");
                enabledIcon.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(10, "\n");

            builder.OpenComponent<ConditionalDisplayBlock>(11);
            // Hidden variant: same element, Style and Class, but no title and no onclick.
            builder.AddAttribute(12, "ShowDataCondition", new ConditionalDisplayBlock.ShowDataConditionDelegate(() => State == EIconButtonState.Hidden));
            builder.AddAttribute(13, "ChildContent", (RenderFragment)(hiddenIcon =>
            {
                hiddenIcon.OpenElement(14, "i");
                hiddenIcon.AddAttribute(15, "style", Style);
                hiddenIcon.AddAttribute(16, "class", Class + " " + HiddenClass);
                hiddenIcon.AddAttribute(17, "aria-hidden", "true");
                hiddenIcon.AddAttribute(18, "b-f8j56whnig");
                hiddenIcon.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(19, "\n");

            builder.OpenComponent<ConditionalDisplayBlock>(20);
            // Grayed variant keeps the Title tooltip but renders no onclick handler.
            builder.AddAttribute(21, "ShowDataCondition", new ConditionalDisplayBlock.ShowDataConditionDelegate(() => State == EIconButtonState.Grayed));
            builder.AddAttribute(22, "ChildContent", (RenderFragment)(grayedIcon =>
            {
                grayedIcon.OpenElement(23, "i");
                grayedIcon.AddAttribute(24, "style", Style);
                grayedIcon.AddAttribute(25, "class", Class + " " + GrayedClass);
                grayedIcon.AddAttribute(26, "title", Title);
                grayedIcon.AddAttribute(27, "aria-hidden", "true");
                grayedIcon.AddAttribute(28, "b-f8j56whnig");
                grayedIcon.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
