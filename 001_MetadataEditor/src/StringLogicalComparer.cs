/*
 * Compares two strings in natural order, walking each with its own index because a digit run can
 * be longer in one string than in the other.
 */
namespace MetadataEditor
{
    /// <summary>
    /// Natural order: runs of digits compare by their number, so "a2" comes before "a10"; other
    /// characters compare without regard to case.
    /// </summary>
    public class StringLogicalComparer
    {
        public static int Compare(string x, string y)
        {
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    // Leading zeros are dropped, so "007" equals "7". A longer remaining run is
                    // then the larger number, so "12" beats "9" before any digit is compared.
                    string nx = x.Substring(si, i - si).TrimStart('0');
                    string ny = y.Substring(sj, j - sj).TrimStart('0');
                    if (nx.Length != ny.Length) return nx.Length < ny.Length ? -1 : 1;
                    int c = string.CompareOrdinal(nx, ny);
                    if (c != 0) return c < 0 ? -1 : 1;
                }
                else
                {
                    char cx = char.ToUpperInvariant(x[i]), cy = char.ToUpperInvariant(y[j]);
                    if (cx != cy) return cx < cy ? -1 : 1;
                    i++;
                    j++;
                }
            }
            // When all compared parts match, the string with characters left sorts after.
            if (i < x.Length) return 1;
            if (j < y.Length) return -1;
            return 0;
        }
    }
}
