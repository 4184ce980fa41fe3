/*
 * Converts text for right-to-left display by keeping the order of lines but reversing the
 * characters within each line, except that any run from the first to the last Latin letter or
 * digit keeps its order. ReverseLengthyMultilineText splits the input into lines and hands them to
 * ReverseLine, which applies ReverseWord to each line and joins them with spaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Phone.Controls;

namespace WP7.HebrewKeyboard.Client
{
    /// <summary>
    /// Deal with Hebrew on WP7 by reversing right-to-left text 
    /// </summary>
    public static class RTL
    {
        public static bool RequiresRTL(string lang)
        {
            return lang == "he";
        }
        /// <summary>
        /// Reading this needs App's RootFrame to exist; the Portrait bit is set for Portrait,
        /// PortraitUp and PortraitDown.
        /// </summary>
        private static int MaxCharactersPerLine
        {
            get
            {
                // if landscape, wraps more characters (wider) else less characters (narrow)
                return (((App.Current as App).RootFrame.Orientation & PageOrientation.Portrait) != 0) ? 37 : 50;
            }
        }
        public static string ReverseLengthyMultilineText(string translatedRtlThatIsLtr, bool breakInLines,
            bool isArabic, bool isFromRTL)
        {
            // Blank or one-character input comes back unchanged, without the '\r' other results
            // gain.
            if (translatedRtlThatIsLtr.Trim().Length < 2)
                return translatedRtlThatIsLtr;

            // Splitting on both '\r' and '\n' with empty entries removed means "\r\n" produces no
            // blank line and blank lines are dropped.
            string[] lines = translatedRtlThatIsLtr.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder sb = new StringBuilder();
            int characterCount = -1;
            

            var currentLine = new List<string>();

            int maxCharsPerLine = breakInLines ? MaxCharactersPerLine : 0;

            // Lines are collected last to first, each prefixed with '\r'; ReverseLine walks the
            // list backwards again, so the original line order is restored while the prefix,
            // reversed within its line, ends up trailing each line.
            for (int i = lines.Count() - 1; i > -1; i--)
            {
                characterCount++;
                characterCount += lines[i].Length;

                currentLine.Add("\r" +lines[i]);
            }
            sb.Append(ReverseLine(currentLine, isArabic, isFromRTL));

            return sb.ToString();
        }

        private static string ReverseLine(List<string> words, bool isArabic, bool isFromRTL)
        {
            var reversed = new List<string>(words.Count);
            for (int i = words.Count - 1; i > -1; i--)
            {
                reversed.Add(ReverseWord(words[i], isArabic, isFromRTL));
            }

            return string.Join(" ", reversed.ToArray());
        }

        public static string ReverseWord(string word, bool isArabic, bool isFromRTL)
        {
            if (word.Length < 2)
                return word;

            // Example: in "\rXY 12 ZW" with non-Latin X, Y, Z, W, "12" matches, so the result is
            // reversed " ZW", then "12", then reversed "\rXY ", giving "WZ 12 YX\r".
            Match match = Regex.Match(word, "[a-zA-Z0-9]+.*[a-zA-Z0-9]+"); // check if it an english or mixed word/number word ( like 947.5 or 5.5%)
            if (match.Success)
            {
                string before = word.Substring(0, match.Index);
                string matched = match.Value;
                string after = word.Substring(match.Length + match.Index);

                return ReverseWord(after, isArabic, isFromRTL) + matched + ReverseWord(before, isArabic, isFromRTL);
            }
            else
            {
                // ( as of 03/2011, reversing Arabic was not supported )
                if (!isArabic)
                {
                    return new string(word.ToCharArray().Reverse<char>().ToArray<char>());
                }

                else return "Not supported";

            }
        }
    }
}
