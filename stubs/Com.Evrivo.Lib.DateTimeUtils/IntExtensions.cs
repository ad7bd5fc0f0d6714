// Stand-in for the maker's Com.Evrivo.Lib.DateTimeUtils library, which is not to be had here:
// only the member that the components call, handed on to .NET's month names of the current culture.
using System.Globalization;

namespace Com.Evrivo.Lib.DateTimeUtils.Extensions;

public static class IntExtensions
{
    /// <summary>
    /// Name of the month 1 to 12 in the current culture
    /// </summary>
    public static string GetNameMonth(this int month)
    {
        return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month);
    }
}
