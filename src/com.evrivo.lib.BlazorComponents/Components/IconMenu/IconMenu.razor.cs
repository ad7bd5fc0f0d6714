/*
 * Pairs a trigger icon with a ContextMenu built from MenuItems. The icon is drawn only when
 * MenuItems has entries, and clicking it toggles the menu through the component reference captured
 * while rendering. The ContextMenu is always placed in the tree but renders nothing while closed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Linq;

namespace com.evrivo.lib.BlazorComponents.Components.IconMenu;

public class IconMenu : ComponentBase
{
    [Parameter] public string FaIcon { get; set; }
    [Parameter] public List<ContextMenu.ContextMenuContent> MenuItems { get; set; } = new List<ContextMenu.ContextMenuContent>();
    /// <summary>
    /// Set by the reference capture during rendering, which happens before the icon can be clicked
    /// and ToggleMenu can use it.
    /// </summary>
    public ContextMenu ContextMenuItem { get; set; }

    void ToggleMenu()
    {
        ContextMenuItem.Toggle();
    }

    protected override void OnInitialized()
    {


    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "IconMenu_iconContainer");
        builder.AddAttribute(2, "b-3qj3w0zkgc");
        if (MenuItems.Any())
        {
            builder.OpenElement(3, "i");
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleMenu));
            // FaIcon sits between two fixed classes; for example "fa-bars" gives "fas fa-bars
            // navbar-icon".
            builder.AddAttribute(5, "class", "fas " + FaIcon + " navbar-icon");
            builder.AddAttribute(6, "b-3qj3w0zkgc");
            builder.CloseElement();
        }
        builder.OpenComponent<ContextMenu>(7);
        builder.AddAttribute(8, "Content", MenuItems);
        builder.AddComponentReferenceCapture(9, menu => ContextMenuItem = (ContextMenu)menu);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(10, "\n\n\n");
        // Removes text decoration from everything inside menu items, such as the underline of the
        // rendered links.
        builder.AddMarkupContent(11, "<style b-3qj3w0zkgc>\n    .ContextMenu_Item * {\n        text-decoration: none !important;\n    }\n</style>");
    }


}
