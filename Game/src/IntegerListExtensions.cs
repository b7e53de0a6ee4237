using System.Globalization;

/// <summary>
/// Reads numbers out of the list strings the server sends, such as the income providers of the
/// economic statistics ("Residence:120,Market:30").
/// </summary>
public static class IntegerListExtensions
{
    private static readonly char[] SEPARATORS = { ',', ';', ':', '|', '=', ' ' };

    /// <summary>
    /// Sums every entry of the list that is a whole integer; names and other entries count
    /// nothing, so "Residence2:120,Market:-30" gives 90. Null and empty give 0.
    /// </summary>
    public static long sumIntegers(this string list)
    {
        long sum = 0;
        if (string.IsNullOrEmpty(list))
        {
            return sum;
        }
        foreach (string entry in list.Split(SEPARATORS))
        {
            long value;
            if (long.TryParse(entry.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                sum += value;
            }
        }
        return sum;
    }
}
