/*
 * Renders a select element whose options come from Datas, each option's value being its item's
 * Value as text. On change, the posted string is matched back to the first item with that text.
 * That item's typed value is stored and pushed through ValueChanged for binding, and only then
 * does the optional OnChangeAsync run, so it sees the new value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs;

/// <summary>
/// Liste de choix
/// </summary>
public class SelectInput<T> : ComponentBase
{
    public class SelectInputItem
    {
        public T Value { get; set; }
        public string Affichage { get; set; }
    }

    [Parameter] public bool Disabled { get; set; }
    [Parameter] public string? SelectClass { get; set; }
    [Parameter] public IEnumerable<SelectInputItem> Datas { get; set; } = new List<SelectInputItem>();
    [Parameter] public T Value { get; set; }

    public delegate Task OnChangeMethodAsync();

    [Parameter] public OnChangeMethodAsync OnChangeAsync { get; set; }

    [Parameter] public EventCallback<T> ValueChanged { get; set; }

    async Task OnValueChanged(ChangeEventArgs args)
    {
        // A null item value becomes the empty string, the same text the options are given below.
        // First throws if no item matches, and items with the same text resolve to the first one.
        Value = Datas.First(item => (item.Value?.ToString() ?? "") == args.Value as string).Value;

        await ValueChanged.InvokeAsync(Value);

        if (OnChangeAsync == null) return;

        await OnChangeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "select");
        builder.AddAttribute(1, "class", SelectClass);
        builder.AddAttribute(2, "disabled", Disabled);
        builder.AddAttribute(3, "value", Value?.ToString());
        builder.AddAttribute(4, "onchange", new Func<ChangeEventArgs, Task>(async args => await OnValueChanged(args)));
        foreach (var item in Datas)
        {
            builder.OpenElement(5, "option");
            builder.AddAttribute(6, "value", item.Value?.ToString() ?? "");
            // Selection is set per option with Equals, so a null Value selects the item whose
            // value is null.
            builder.AddAttribute(7, "selected", Equals(item.Value, Value));
            builder.AddContent(8, item.Affichage);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
