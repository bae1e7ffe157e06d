/*
 * Formats whole dollar amounts with invariant thousands separators; -1250 gives "$-1,250".
 */
using System.Globalization;

public class StringFormatter
{
    /// <summary>
    /// Example: 1250 gives "$1,250".
    /// </summary>
    public static string formatMoney(int value)
    {
        return "$" + value.ToString("N0", CultureInfo.InvariantCulture);
    }
}
