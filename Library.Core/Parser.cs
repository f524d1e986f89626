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

        /// <summary>
        /// The tokens of a log record from startIndex, the end of its header, on. A reply shorter
        /// than the header (or than minLength, where the header reads further) gives empty tokens
        /// in their place, as many as the longest record layout reads, so the record's parser
        /// reads nothing from it and the record's own length check marks it as an error.
        /// </summary>
        public static string[] LogRecordTokens(string[] tokens, int startIndex, int minLength = 0)
        {
            if (tokens.Length >= Math.Max(startIndex, minLength))
            {
                return SubArray(tokens, startIndex, tokens.Length - 1);
            }

            string[] emptyTokens = new string[23];
            for (int i = 0; i < emptyTokens.Length; i++)
            {
                emptyTokens[i] = "";
            }
            return emptyTokens;
        }
    }
}
