/*
 * Lets the user pick a month through two integer SelectInput controls, one for the month and one
 * for the year, and exposes the pair as a DateTime on day 1. The backing fields start at the
 * current UTC year and month. A choice in either select goes through the month or year property
 * setter, which rebuilds Value via SetValue. Each select's OnChangeAsync then reports the combined
 * Value through ValueChanged. Setting Value from outside writes the backing fields directly and
 * keeps only its year and month.
 */
using System;
using System.Collections.Generic;
using Com.Evrivo.Lib.DateTimeUtils.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace com.evrivo.lib.BlazorComponents.Components.Inputs
{
    public class MonthInput : ComponentBase
    {

        int _year = DateTime.UtcNow.Year;
        int _month = DateTime.UtcNow.Month;

        /// <summary>
        /// Private wrappers used by the select callbacks; every assignment also runs SetValue.
        /// </summary>
        int year
        {
            get => _year;
            set
            {
                _year = value;
                SetValue();
            }
        }
        int month
        {
            get => _month;
            set
            {
                _month = value;
                SetValue();
            }
        }

        /// <summary>
        /// new DateTime throws for an invalid pair; the selects only offer months 1 to 12 and years
        /// from 1900.
        /// </summary>
        void SetValue()
        {
            Value = new DateTime(_year, _month, 1);
        }


        /// <summary>
        /// Rebuilt on every read: twelve items with values 1 to 12 and Affichage text from
        /// GetNameMonth.
        /// </summary>
        List<SelectInput<int>.SelectInputItem> months
        {
            get
            {
                var result = new List<SelectInput<int>.SelectInputItem>();
                for (int i = 1; i <= 12; i++)
                {
                    result.Add(new SelectInput<int>.SelectInputItem
                    {
                        Value = i,
                        Affichage = i.GetNameMonth()
                    });
                }
                return result;
            }
        }
        /// <summary>
        /// Rebuilt on every read, from 1900 up to ten years after the current UTC year; for a
        /// current year Y that gives Y − 1889 items.
        /// </summary>
        List<SelectInput<int>.SelectInputItem> years
        {
            get
            {
                var result = new List<SelectInput<int>.SelectInputItem>();
                for (int i = 1900; i <= DateTime.UtcNow.Year + 10; i++)
                {
                    result.Add(new SelectInput<int>.SelectInputItem
                    {
                        Value = i,
                        Affichage = i.ToString()
                    });
                }
                return result;

            }
        }

        /// <summary>
        /// The getter always returns day 1 at midnight, so setting the 15th at 10:30 reads back as
        /// the 1st at 00:00. The setter writes the fields directly instead of going through year
        /// and month, so it does not call SetValue and cannot loop back into itself.
        /// </summary>
        [Parameter] 
        public DateTime Value
        {
            get => new DateTime(year, month, 1);
            set
            {
                _year = value.Year;
                _month = value.Month;
                
            }
        }
        [Parameter] public EventCallback<DateTime> ValueChanged { get; set; }
        [Parameter] public bool Disabled { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // The leading space stays in the class string; Disabled picks the container class and
            // is also passed to both selects.
            builder.AddAttribute(1, "class", " " + (Disabled ? "containerdisabled_monthInput" : "container_monthInput"));

            builder.OpenComponent<SelectInput<int>>(2);
            builder.AddAttribute(3, "Disabled", Disabled);
            builder.AddAttribute(4, "SelectClass", "select_monthInput");
            builder.AddAttribute(5, "Datas", months);
            // Reads Value when SelectInput calls it, so it reports whatever month and year hold at
            // that moment.
            builder.AddAttribute(6, "OnChangeAsync", new SelectInput<int>.OnChangeMethodAsync(() => ValueChanged.InvokeAsync(Value)));
            builder.AddAttribute(7, "Value", month);
            // Assigns through the month property, so SetValue runs as well.
            builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<int>(this, selectedMonth => { month = selectedMonth; }));
            builder.CloseComponent();
            builder.AddMarkupContent(9, "\n    ");

            builder.OpenComponent<SelectInput<int>>(10);
            builder.AddAttribute(11, "Disabled", Disabled);
            builder.AddAttribute(12, "SelectClass", "select_monthInput");
            builder.AddAttribute(13, "Datas", years);
            builder.AddAttribute(14, "OnChangeAsync", new SelectInput<int>.OnChangeMethodAsync(() => ValueChanged.InvokeAsync(Value)));
            builder.AddAttribute(15, "Value", year);
            // Assigns through the year property, so SetValue runs as well.
            builder.AddAttribute(16, "ValueChanged", EventCallback.Factory.Create<int>(this, selectedYear => { year = selectedYear; }));
            builder.CloseComponent();

            builder.CloseElement();
            builder.AddMarkupContent(17, "\n\n\n");
            // This style block uses plain class selectors, so its rules apply to the whole page
            // rather than to this component only.
            builder.AddMarkupContent(18, "<style>\n    .select_monthInput{\n        border: 0px solid transparent;\n        border-radius: 10px;\n        text-align: center;\n        background-color:transparent;\n    }\n\n    .select_monthInput:focus-visible{\n        outline: -webkit-focus-ring-color auto 0px;\n    }\n\n    .container_monthInput{\n        display: flex;\n        flex-direction: row;\n        border: 1px solid black;\n        border-radius: 10px;\n        max-width: 11rem;\n        color: black;\n        background-color:white;\n    }\n\n    .containerdisabled_monthInput {\n        display: flex;\n        flex-direction: row;\n        border: 1px solid rgba(118, 118, 118, 0.3);\n        border-radius: 10px;\n        max-width: 11rem;\n        color: rgba(118, 118, 118, 0.3);\n        background-color: rgb(170, 170, 170);\n    }\n\n</style>");
        }

    }
}
