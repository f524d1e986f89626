using System;

namespace Library.Core
{
    public static class Parser
    {
        /// <summary>
        /// Returns null for null or empty input; callers that index the result will then throw.
        /// </summary>
        public static string[] ParseMessage(string message)
        {
            if (String.IsNullOrEmpty(message))
            {
                return null;
            }

            // Only trailing commas, spaces and CRs are stripped, so "a,b,\r" gives {"a","b"};
            // empty fields in the middle are kept.
            string[] tokens = message.TrimEnd(new char[] { ',', ' ', '\r' }).Split(new char[] { ',' });

            return tokens;
        }

        //it actually includes the 'endIndex' element 
        public static string[] SubArray(string[] array, int startIndex, int endIndex)
        {
            // Both ends are inclusive: start 2 and end 4 copy three elements; an end past the
            // array makes Array.Copy throw.
            string[] subStrings = new string[(endIndex - startIndex) + 1];
            Array.Copy(array, startIndex, subStrings, 0, (endIndex - startIndex) + 1);
            return subStrings;
        }
    }
}
