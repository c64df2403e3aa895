/*
 * String extensions for taking a right-hand slice and for finding the nth last occurrence of a
 * character.
 */
using System;

namespace TorroVia.Core.Helpers
{
    public static class StringHelper
    {
        public static string Right(this string str, int count)
        {
            if (count > str.Length)
                return str;

            // E.g. "abcdef".Right(2) takes Substring(4, 2), giving "ef".
            return str.Substring(Math.Max(0, str.Length - count), count);
        }

        public static int LastIndexOfNth(this string input, char search, int nth, int? startIndex = null)
        {
            if (string.IsNullOrEmpty(input))
            {
                return -1;
            }

            if (nth < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(nth), nth, "Argument must be greater than 0.");
            }

            startIndex = startIndex ?? input.Length - 1;
            int result = input.LastIndexOf(search, startIndex.Value);

            if (nth == 1)
            {
                return result;
            }

            // A hit at index 0, or none, leaves nothing earlier to search, so no nth match exists.
            if (result <= 0)
            {
                return -1;
            }

            // E.g. "a/b/c", '/', 2 first finds 3, then searches from 2 and returns 1.
            return LastIndexOfNth(input, search, --nth, result - 1);
        }
    }
}
