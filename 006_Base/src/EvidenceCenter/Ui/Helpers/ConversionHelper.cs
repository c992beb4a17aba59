/*
 * Splits a run-together string into words by putting a space before each uppercase character,
 * except one at the very start, and keeping every other character as it is.
 */
using System;
using System.Text;

namespace EvidenceCenter.Ui.Helpers;

public static class ConversionHelper
{
    [Obsolete("Must be removed and replaced by proper localization")]
    public static string? SeparateWordsInStringByUpperLetter(string originalString)
    {
        var newStringBuilder = new StringBuilder();
        var currentString = originalString;

        for(int index = 0; index < currentString.Length; ++index)
        {
            var currentCharacter = currentString[index];
            if(!Char.IsUpper(currentCharacter)) 
            {
                newStringBuilder.Append(currentCharacter);
                continue;
            }

            // A space goes in only if something has already been written, so "OpenCaseFile"
            // becomes "Open Case File" with no leading space, and "ABC" becomes "A B C".
            if(newStringBuilder.Length > 0) 
                newStringBuilder.Append(' ');
            
            newStringBuilder.Append(currentCharacter);
        }

        return newStringBuilder.ToString().Trim();
    }
}
