using System;

namespace norleVo.Common
{
    /// <summary>
    /// Orders file names the way Explorer lists them: without regard to case, and with runs of
    /// digits compared by their number, so "file2" comes before "file10".
    /// </summary>
    public static class FilenameComparer
    {
        public static int Compare(string a, string b)
        {
            int i = 0, j = 0, result;

            while (i < a.Length && j < b.Length)
            {
                if (char.IsDigit(a[i]) && char.IsDigit(b[j]))
                {
                    int startA = i, startB = j;

                    while (i < a.Length && char.IsDigit(a[i]))
                        i++;
                    while (j < b.Length && char.IsDigit(b[j]))
                        j++;

                    // Without leading zeros the longer run is the bigger number.
                    string numA = a.Substring(startA, i - startA).TrimStart('0');
                    string numB = b.Substring(startB, j - startB).TrimStart('0');

                    result = numA.Length != numB.Length
                                 ? numA.Length - numB.Length
                                 : string.CompareOrdinal(numA, numB);
                }
                else
                {
                    result = char.ToUpperInvariant(a[i]).CompareTo(char.ToUpperInvariant(b[j]));
                    i++;
                    j++;
                }

                if (result != 0)
                    return result;
            }

            result = (a.Length - i) - (b.Length - j);

            // "file01" and "file1" are different names, so they must not compare equal.
            return result != 0 ? result : string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
