/*
 * Wraps a checkbox input with two-way binding on Value. On a change the new state is stored and
 * sent through ValueChanged, then the synchronous OnChange runs, and finally OnChangeAsync is
 * awaited. Clear resets to false, notifies and re-renders.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs;
public class CheckBoxInput : ComponentBase
{
    [Parameter] public string Class { get; set; }
    [Parameter] public string Style { get; set; }
    [Parameter]
    public bool Value { get; set; }
    [Parameter]
    public bool Disabled { get; set; }

    public delegate void OnChangeMethod();
    public delegate Task OnChangeMethodAsync();

    [Parameter] public OnChangeMethod OnChange { get; set; }
    [Parameter] public OnChangeMethodAsync OnChangeAsync { get; set; }

    [Parameter] public EventCallback<bool> ValueChanged { get; set; }

    /// <summary>
    /// Value is a parameter, so a local reset lasts only until the parent passes Value again;
    /// ValueChanged lets a bound parent keep the false.
    /// </summary>
    public async Task Clear()
    {
        Value = false;
        await ValueChanged.InvokeAsync(Value);
        this.StateHasChanged();
    }


    async Task OnValueChanged(ChangeEventArgs args)
    {
        // The cast expects the change event to carry a bool, which is what a checkbox change
        // supplies.
        Value = (bool)args.Value;

        await ValueChanged.InvokeAsync(Value);

        OnChange?.Invoke();

        if (OnChangeAsync == null) return;

        await OnChangeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "checkbox");
        builder.AddAttribute(2, "class", Class);
        builder.AddAttribute(3, "value", Value);
        // checked drives the visible tick; Blazor leaves the attribute off when Value is false.
        builder.AddAttribute(4, "checked", Value);
        builder.AddAttribute(5, "disabled", Disabled);
        builder.AddAttribute(6, "onchange", new Func<ChangeEventArgs, Task>(async args => await OnValueChanged(args)));
        builder.AddAttribute(7, "style", Style);
        builder.CloseElement();
    }
}
