/*
 * Renders each component with bUnit, drives it through DOM events such as Input, Change and Click,
 * and checks what it reports through locals captured by the callback lambdas. Parameters are set
 * with the builder lambdas, and the assertions read the markup each render produces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Bunit;
using com.evrivo.lib.BlazorComponents.Components;
using com.evrivo.lib.BlazorComponents.Components.IconMenu;
using com.evrivo.lib.BlazorComponents.Components.Inputs;
using com.evrivo.lib.BlazorComponents.Models.Enums;
using Xunit;

namespace com.evrivo.lib.BlazorComponents.Tests;

public class ComponentTests : BunitContext
{
    [Fact]
    public void LongInput_gives_the_typed_number_and_null_for_a_non_number()
    {
        long? value = 0;
        // The callback writes into the local, so value follows each reported change, and text that
        // is not a number must reset it to null.
        var cut = Render<LongInput>(p => p.Add(x => x.ValueChanged, v => value = v));

        cut.Find("input").Input("42");
        Assert.Equal(42, value);

        cut.Find("input").Input("abc");
        Assert.Null(value);
    }

    [Fact]
    public void DoubleInput_gives_the_typed_number_and_calls_OnInput_then_OnChange()
    {
        double? value = null;
        int inputs = 0, changes = 0;
        var culture = CultureInfo.CurrentCulture;
        // The old culture is restored in finally, so a failing assertion does not leave fr-FR set
        // for later code on the same thread.
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR"); // a decimal comma culture; a number input still sends "1.5"
        try
        {
            var cut = Render<DoubleInput>(p => p
                .Add(x => x.ValueChanged, v => value = v)
                .Add(x => x.OnInput, () => inputs++)
                .Add(x => x.OnChange, () => changes++));

            cut.Find("input").Input("1.5");
            Assert.Equal(1.5, value);
            Assert.Equal("1.5", cut.Find("input").GetAttribute("value"));
            // Typing must fire only OnInput; changes stays at zero until the Change event below.
            Assert.Equal((1, 0), (inputs, changes));

            cut.Find("input").Change("1.5");
            Assert.Equal(1, changes);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void SelectInput_gives_null_for_the_option_whose_item_value_is_null()
    {
        int? value = 1;
        var cut = Render<SelectInput<int?>>(p => p
            .Add(x => x.Value, value)
            .Add(x => x.Datas, new List<SelectInput<int?>.SelectInputItem> { new() { Value = null, Affichage = "(none)" }, new() { Value = 1, Affichage = "One" } })
            .Add(x => x.ValueChanged, v => value = v));

        Assert.Equal("", cut.Find("option").GetAttribute("value"));
        // The null item's option carries the empty value, and posting "" must map back to null
        // rather than fail the lookup.
        cut.Find("select").Change("");
        Assert.Null(value);
    }

    [Fact]
    public void CheckBoxInput_gives_the_checked_state_and_calls_OnChange()
    {
        bool? value = null;
        int changes = 0;
        var cut = Render<CheckBoxInput>(p => p
            .Add(x => x.ValueChanged, v => value = v)
            .Add(x => x.OnChange, () => changes++));

        cut.Find("input").Change(true);

        Assert.True(value);
        Assert.Equal(1, changes);
    }

    [Fact]
    public void MonthInput_shows_month_names_and_reports_the_chosen_month_and_year()
    {
        var value = DateTime.MinValue;
        var cut = Render<MonthInput>(p => p
            .Add(x => x.Value, new DateTime(2020, 5, 17))
            .Add(x => x.ValueChanged, v => value = v));

        var months = cut.FindAll("select")[0];
        Assert.Equal(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(1), months.QuerySelector("option")!.TextContent);
        Assert.Equal("5", months.QuerySelector("option[selected]")!.GetAttribute("value"));

        months.Change("3");
        // Choosing March keeps the year 2020 and reports the first of the month, so the day 17
        // from Value is dropped.
        Assert.Equal(new DateTime(2020, 3, 1), value);

        cut.FindAll("select")[1].Change("2021");
        // The second select holds the year, and changing it must keep the month chosen before.
        Assert.Equal(new DateTime(2021, 3, 1), value);
    }

    [Theory]
    [InlineData(EIconButtonState.Enabled, "CustomIcon_enabledIcon", 1)]
    [InlineData(EIconButtonState.Hidden, "CustomIcon_hiddenIcon", 0)]
    [InlineData(EIconButtonState.Grayed, "CustomIcon_disabledIcon", 0)]
    public void CustomIcon_renders_its_state_and_only_an_enabled_one_is_clicked(EIconButtonState state, string cssClass, int expectedClicks)
    {
        int clicks = 0;
        var cut = Render<CustomIcon>(p => p
            .Add(x => x.State, state)
            .Add(x => x.Class, "fas fa-star")
            .Add(x => x.OnClick, () => clicks++));

        // Exactly one i element is expected, and its classes must be the given ones followed by a
        // single state class, in that order.
        var icon = Assert.Single(cut.FindAll("i"));
        Assert.Equal(new[] { "fas", "fa-star", cssClass }, icon.ClassList);

        // For the hidden and grayed states no click handler is expected at all, so bUnit's Click
        // throws MissingEventHandlerException and the counter stays at zero.
        if (expectedClicks == 1) icon.Click();
        else Assert.Throws<MissingEventHandlerException>(() => icon.Click());
        Assert.Equal(expectedClicks, clicks);
    }

    [Fact]
    public void ContextMenu_shows_its_links_once_toggled_and_closes_on_a_click()
    {
        var cut = Render<ContextMenu>(p => p.Add(x => x.Content, new List<ContextMenu.ContextMenuContent>
        {
            new() { Label = "Plain", Href = "/plain" },
            new() { Label = "Back", Href = "/edit?id=3", CallBackUri = "/list?page=2" },
        }));
        Assert.Empty(cut.FindAll("a"));

        // Toggle runs through InvokeAsync on the renderer's dispatcher, and Render then refreshes
        // the markup so the opened links can be found.
        cut.InvokeAsync(cut.Instance.Toggle);
        cut.Render();

        var links = cut.FindAll("a");
        Assert.Equal("Plain", links[0].TextContent);
        Assert.Equal("/plain", links[0].GetAttribute("href"));
        // The href already has a query, so CallBackUri is joined with "&", and its value is
        // escaped, turning "/list?page=2" into "%2Flist%3Fpage%3D2".
        Assert.Equal("/edit?id=3&CallBackUri=%2Flist%3Fpage%3D2", links[1].GetAttribute("href"));

        // A click on the second item must close the menu and leave no links.
        cut.FindAll(".ContextMenu_Item")[1].Click();
        Assert.Empty(cut.FindAll("a"));
    }

    [Fact]
    public void IconMenu_opens_its_menu_from_the_icon_and_has_no_icon_without_items()
    {
        var cut = Render<IconMenu>(p => p
            .Add(x => x.FaIcon, "fa-bars")
            .Add(x => x.MenuItems, new List<ContextMenu.ContextMenuContent> { new() { Label = "Home", Href = "/" } }));
        // The menu must stay closed until the icon is clicked.
        Assert.Empty(cut.FindAll(".ContextMenu"));

        cut.Find("i.fa-bars").Click();
        Assert.Equal("Home", cut.Find(".ContextMenu .ContextMenu_Label").TextContent);

        // Without MenuItems no icon must render at all.
        var empty = Render<IconMenu>();
        Assert.Empty(empty.FindAll("i"));
    }
}
