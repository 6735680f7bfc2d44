// Small working replacement for outside code that src/ imports: string helpers of the service's utilities.
using System;
using System.Text.RegularExpressions;

namespace Evrifen.Service.Utilities
{
    public static class Utility
    {
        private static readonly Random Random = new Random();

        /// <summary>
        /// One item of the separated list, picked at random. Items are not trimmed.
        /// </summary>
        public static string GetRndStr(string list, string separator)
        {
            var items = list.Split(new[] { separator }, StringSplitOptions.None);
            return items[Random.Next(items.Length)];
        }

        /// <summary>
        /// Runs of spaces become one space.
        /// </summary>
        public static string RemoveBlankSpace(string text)
        {
            return Regex.Replace(text, " {2,}", " ");
        }

        public static bool IsNullOrEmpty(string text)
        {
            return string.IsNullOrEmpty(text);
        }
    }
}
