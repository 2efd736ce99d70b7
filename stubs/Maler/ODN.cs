// Stand-in for the maker's Maler library: the separators its texts use. The translator joins the
// descriptions of a settings object into one text with END between them.
namespace Maler
{
    public static class ODN
    {
        /// <summary>End of one line of a multi-line text.</summary>
        public const string END = "\r\n";
    }
}
