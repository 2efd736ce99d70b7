/// <summary>
/// Mutable value type bundling two strings and an integer; assignment copies it, and default leaves
/// both strings null.
/// </summary>
internal struct TextEntry
{
    public string FirstText;
    public string SecondText;
    public int Number;

    public TextEntry(string firstText, string secondText, int number)
    {
        FirstText = firstText;
        SecondText = secondText;
        Number = number;
    }
}
