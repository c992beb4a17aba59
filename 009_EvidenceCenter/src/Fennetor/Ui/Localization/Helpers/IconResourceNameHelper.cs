/*
 * Turns an icon file name into a resource name by dropping a trailing .ico or .png extension,
 * swapping the two names in the mapping for their resource names, and upper-casing the first
 * letter. For example, "Mail.PNG" becomes "Mail", which matches "mail" case-insensitively and
 * returns "Default_Mail".
 */
using System;
using System.Collections.Generic;

namespace Fennetor.Ui.Localization.Helpers
{
    public static class IconResourceNameHelper
    {
        public static string IconNameToResourceName(string name)
        {
            //First remove extension and assume that there is no '.' in actual name
            var dotIndex = name.IndexOf('.');
            if (dotIndex != -1)
            {
                if (name.EndsWithInvNoCase(".ico") || name.EndsWithInvNoCase(".png"))
                {
                    if (name.Length > 4)
                    {
                        // The cut is made at the first dot, so "a.b.png" becomes "a". A bare
                        // ".png" is left whole because of the length check above.
                        name = name.Substring(0, dotIndex);
                    }
                }
            }
            
            if (_icoNameToResourceNameMapping.TryGetValue(name, out var resName))
            {
                name = resName;
            }
            return FirstLetterToUpper(name);
        }

        /// <summary>
        /// Null, empty, and strings that do not start with a lowercase letter come back unchanged.
        /// Otherwise only the first character is upper-cased, using invariant rules.
        /// </summary>
        public static string FirstLetterToUpper(string str)
        {
            if (str == null || str.Length <= 0)
                return str;

            var firstChar = str[0];
            if (!Char.IsLower(firstChar))
                return str;

            var chars = str.ToCharArray();
            chars[0] = Char.ToUpperInvariant(firstChar);
            return new string(chars);
        }

        public static bool EndsWithInvNoCase(this string s1, string s2)
        {
            return s1.EndsWith(s2, StringComparison.InvariantCultureIgnoreCase);
        }

        private static readonly IReadOnlyDictionary<string, string> _icoNameToResourceNameMapping = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            { "jumplists_&_link_files", "Jumplists_and_link_files" },
            { "mail", "Default_Mail" }
        };
    }
}
