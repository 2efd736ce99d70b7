namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public static class SchemeInfoCaptionExtenders
    {
        /// <summary>The scheme's caption in the language, from the info the server keeps with it; its id when it has none.</summary>
        public static string GetCaption(this SchemeInfo schemeInfo, string language)
        {
            var caption = schemeInfo.GetSchemeStoreInfo()?.Caption?.Get(string.Empty, language);
            return string.IsNullOrEmpty(caption) ? schemeInfo.Id.ToString() : caption;
        }
    }
}
