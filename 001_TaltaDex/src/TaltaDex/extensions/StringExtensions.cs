/*
 * String helpers that split a string into fixed-length chunks and capitalize its first character.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaltaDex.extensions
{
    internal static class StringExtensions
	{
		/// <summary>
		/// This is a lazy iterator, so the argument checks run on the first enumeration, not at the
		/// call. Example: "abcdefg" with a length of 3 gives "abc", "def" and "g", and an empty
		/// string gives nothing.
		/// </summary>
		public static IEnumerable<string> SplitInParts(this string s, int partLength)
		{
			if (s == null)
				throw new ArgumentNullException("s");
			if (partLength <= 0)
				throw new ArgumentException("Part length has to be positive.", "partLength");

			for (var i = 0; i < s.Length; i += partLength)
				yield return s.Substring(i, Math.Min(partLength, s.Length - i));
        }

        /// <summary>
        /// Only the first character changes, and ToUpper uses the current culture.
        /// </summary>
        public static string FirstCharToUpper(this string input)
        {
            switch (input)
            {
                case null: throw new ArgumentNullException(nameof(input));
                case "": throw new ArgumentException($"{nameof(input)} cannot be empty", nameof(input));
                default: return input.First().ToString().ToUpper() + input.Substring(1);
            }
        }
    }
}
