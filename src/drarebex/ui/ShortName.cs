/*
 * Returns the last segment of a path-like string.
 */
using System;

namespace drarebex.ui {
    public class ShortName {

        /// <summary>
        /// A backslash takes precedence over a slash, so a\b/c gives b/c. A separator found only at
        /// index 0 is kept, so \abc is returned unchanged.
        /// </summary>
        public static String ShortNameString(String full) {
            if (String.IsNullOrEmpty(full)) return String.Empty;
            int index = full.LastIndexOf("\\");
            if (index > 0 && index < full.Length) {
                full = full.Substring(index+1);
            } else {
                index = full.LastIndexOf("/");
                if (index > 0 && index < full.Length) {
                    full = full.Substring(index+1);
                }
            }
            return full;
        }

        /// <summary>
        /// Splits on both separators, so a\b/c gives c. A trailing separator gives an empty string.
        /// </summary>
        public static String lastName(String fullName) {
            if (string.IsNullOrEmpty(fullName)) return String.Empty;
            char[] separators = new char[] { '\\', '/' };
            string[] split = fullName.Split(separators);
            return split[split.Length-1];
        }
    }
}
