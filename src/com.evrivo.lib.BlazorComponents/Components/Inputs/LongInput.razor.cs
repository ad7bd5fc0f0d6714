/*
 * Text input for a nullable long. oninput parses each edit: a valid number becomes Value and is
 * sent through ValueChanged, and anything else clears Value to null. Only onchange runs OnChange
 * and OnChangeAsync, after re-sending the current Value through ValueChanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using System;
using System.Threading.Tasks;

namespace com.evrivo.lib.BlazorComponents.Components.Inputs;

/// <summary>
/// Classe d'utilitaire de saisi de nombre entier
/// </summary>
public class LongInput : ComponentBase
{
    [Parameter]
    public string? InputClass { get; set; }
    [Parameter]
    public string? InputStyle { get; set; }
    [Parameter]
    public long? Value { get; set; }
    [Parameter]
    public string? Placeholder { get; set; }

    public delegate void OnChangeMethod();
    public delegate Task OnChangeMethodAsync();

    [Parameter] public OnChangeMethod OnChange { get; set; }
    [Parameter] public OnChangeMethodAsync OnChangeAsync { get; set; }

    [Parameter]
    public EventCallback<long?> ValueChanged { get; set; }

    public async Task Clear()
    {
        this.Value = null;
        // null is sent before the re-render so a bound parent stores the cleared value rather than
        // passing the old one back.
        await ValueChanged.InvokeAsync(null);
        this.StateHasChanged();
        await Task.Delay(1);
    }

    private async Task OnInput(ChangeEventArgs args)
    {
        // Parses with the current culture and integer rules: " 42 " gives 42 and "-7" gives -7,
        // while "4.2", "abc", an empty field or a number beyond the long range fails and clears
        // Value.
        if (long.TryParse(args.Value as string, out var longValue))
        {
            this.Value = longValue;
            await ValueChanged.InvokeAsync(longValue);
        }
        else
        {
            this.Value = null;
            await Clear();
        }
    }

    async Task OnValueChanged()
    {
        await ValueChanged.InvokeAsync(Value);

        OnChange?.Invoke();

        if (OnChangeAsync == null) return;

        await OnChangeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "input");
        // A plain text field rather than a number field, so every typed character reaches OnInput
        // and is checked by long.TryParse.
        builder.AddAttribute(1, "type", "text");
        builder.AddAttribute(2, "class", InputClass);
        builder.AddAttribute(3, "style", InputStyle);
        builder.AddAttribute(4, "value", Value);
        builder.AddAttribute(5, "placeholder", Placeholder);
        builder.AddAttribute(6, "oninput", new Func<ChangeEventArgs, Task>(async args => await OnInput(args)));
        builder.AddAttribute(7, "onchange", new Func<Task>(async () => await OnValueChanged()));
        builder.CloseElement();
    }
}
