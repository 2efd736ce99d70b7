namespace AutoGRAPHShell
{
    /// <summary>Which texts the translator's search looks at.</summary>
    public enum TranslatorFindMode
    {
        All,
        OriginatedOnly,
        TranslatedOnly,
        UntranslatedOnly
    }
}
