/*
 * String helpers that strip whitespace, truncate with a suffix, remove a trailing suffix and put
 * spaces between camel-case words.
 */
using System;
using System.Text;

public static class StringExtension
{
    public static string RemoveWhitespace(this string aInstance)
    {
        // A null separator array splits on all Unicode whitespace, so joining the non-empty pieces
        // drops every space, tab and newline.
        return string.Join("", aInstance.Split(default(string[]), StringSplitOptions.RemoveEmptyEntries));
    }

    public static string GetOverflowSafeSubstring(this string aInstance, int aMaxLength, string aOverflowAppendString = "...")
    {
        string trimmedString = aInstance;

        if (aInstance.Length > aMaxLength)
        {
            // The suffix counts toward the limit: "abcdefgh" with max 6 gives "abc..."; a limit
            // shorter than the suffix returns the suffix alone.
            if (aMaxLength >= aOverflowAppendString.Length)
            {
                trimmedString = aInstance.Substring(0, aMaxLength - aOverflowAppendString.Length);
                trimmedString += aOverflowAppendString;
            }
            else
            {
                trimmedString = aOverflowAppendString;
            }                
        }        
        return trimmedString;
    }
    
    public static string RemoveFromEnd(this string aInstance, string aSuffixToRemove)
    {
        if(aInstance.EndsWith(aSuffixToRemove))
        {
            return aInstance.Substring(0, aInstance.Length - aSuffixToRemove.Length);
        }
        return aInstance;
    }
    
    public static string AddSpacesToWord(this string aInstance, bool aDoPreserveAcronyms) 
    {
        if (string.IsNullOrEmpty(aInstance))
            return string.Empty;
        var newText = new StringBuilder(aInstance.Length * 2);
        newText.Append(aInstance[0]);
        for (int i = 1; i < aInstance.Length; i++)
        {
            // A space goes before a capital that follows a character that is neither a space nor a
            // capital, or, when preserving acronyms, one that ends a capital run before a
            // lowercase letter: "HTMLParser" becomes "HTML Parser", "myValue" becomes "my Value".
            if (char.IsUpper(aInstance[i]))
                if ((aInstance[i - 1] != ' ' && !char.IsUpper(aInstance[i - 1])) ||
                    (aDoPreserveAcronyms && char.IsUpper(aInstance[i - 1]) && 
                    i < aInstance.Length - 1 && !char.IsUpper(aInstance[i + 1])))
                    newText.Append(' ');
            newText.Append(aInstance[i]);
        }
        return newText.ToString();
    }
}
