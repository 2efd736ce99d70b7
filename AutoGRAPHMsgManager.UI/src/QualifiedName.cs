/*
 * Holds a string and derives its suffix once, at construction, from the first separator match;
 * setting OriginalValue later leaves Suffix unchanged.
 */
using System;

class QualifiedName
{
    private string originalValue;

    private string suffix;

    public string OriginalValue { get { return originalValue; } set { originalValue = value; } }

    public string Suffix { get { return suffix; } set { suffix = value; } }

    public QualifiedName(string str)
    {
        OriginalValue = str;
        Suffix = GetSuffix(str);
    }

    private static string GetSuffix(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return ResourceStrings.GetString(20367);
        }
        int num = str.IndexOf(ResourceStrings.GetString(20361), StringComparison.Ordinal);
        if (num < 0)
        {
            return string.Empty;
        }
        // Skips one character at the match and keeps the rest, so a separator at the very end
        // gives an empty suffix.
        return str.Substring(num + 1, str.Length - num - 1);
    }
}
