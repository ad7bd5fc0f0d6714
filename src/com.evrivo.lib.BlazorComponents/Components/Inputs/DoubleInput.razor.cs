/*
 * Number input for a nullable double that parses on every keystroke and reports again when the
 * edit is committed. oninput parses the text with invariant culture: a valid number becomes Value
 * and is sent through ValueChanged, and anything else clears it to null. OnInput and OnInputAsync
 * then run in both cases. onchange re-sends the current Value and runs OnChange, then
 * OnChangeAsync.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs;

/// <summary>
/// Classe d'utilitaire de saisi de nombre réel
/// </summary>
public class DoubleInput : ComponentBase
{
    [Parameter]
    public string? InputClass { get; set; }
    [Parameter]
    public double? Value { get; set; }
    [Parameter]
    public string? Placeholder { get; set; }
    [Parameter]
    public bool ReadOnly { get; set; }

    public delegate void OnChangeMethod();
    public delegate Task OnChangeMethodAsync();

    [Parameter] public OnChangeMethod OnChange { get; set; }
    [Parameter] public OnChangeMethodAsync OnChangeAsync { get; set; }

    public delegate void OnInputMethod();
    public delegate Task OnInputMethodAsync();

    [Parameter] public OnInputMethod OnInput { get; set; }
    [Parameter] public OnInputMethodAsync OnInputAsync { get; set; }

    [Parameter]
    public EventCallback<double?> ValueChanged { get; set; }

    public async Task Clear()
    {
        this.Value = null;
        await ValueChanged.InvokeAsync(Value);
        this.StateHasChanged();
    }

    private async Task OnInputEvent(ChangeEventArgs args)
    {

        // NumberStyles.Float with invariant culture accepts a sign, a '.' decimal point and an
        // exponent, but no group separators: "-1.5e3" gives -1500, while "1,5" or an empty field
        // fails and clears Value.
        if (double.TryParse(args.Value as string, NumberStyles.Float, CultureInfo.InvariantCulture, out var doubleValue))
        {
            this.Value = doubleValue;
            await ValueChanged.InvokeAsync(doubleValue);
        }
        else
        {
            await Clear();
        }

        // Runs after ValueChanged or Clear, so these handlers already see the updated Value.
        OnInput?.Invoke();

        if (OnInputAsync == null) return;

        await OnInputAsync();
    }

    private async Task OnValueChanged()
    {
        await ValueChanged.InvokeAsync(Value);

        OnChange?.Invoke();

        if (OnChangeAsync == null) return;

        await OnChangeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "number");
        // ReadOnly appends "disabled", e.g. "num disabled"; otherwise the class ends with a
        // trailing space.
        builder.AddAttribute(2, "class", InputClass + " " + (ReadOnly ? "disabled" : ""));
        // Formatted with invariant culture so the decimal point is '.', the same form the parser
        // above accepts.
        builder.AddAttribute(3, "value", Value?.ToString(CultureInfo.InvariantCulture));
        builder.AddAttribute(4, "placeholder", Placeholder);
        builder.AddAttribute(5, "oninput", new Func<ChangeEventArgs, Task>(async args => await OnInputEvent(args)));
        builder.AddAttribute(6, "onchange", new Func<Task>(async () => await OnValueChanged()));
        // ReadOnly both styles and disables the element, so the browser sends no input or change
        // events while it is set.
        builder.AddAttribute(7, "disabled", ReadOnly);
        builder.CloseElement();
    }
}
