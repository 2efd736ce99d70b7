// Plain stand-in for the maker's Tacho library: the constants the viewer shows server transfers with.
namespace Tacho
{
    public static class ConstantStorage
    {
        /// <summary>Between a server's host and port.</summary>
        public const string appMainPort = ":";

        /// <summary>Format of a size in KB.</summary>
        public const string appCostFormat = "0.0";

        public const string appNoErrorUserMessage = "Files received";

        public const string appErrorUserMessage = "No files received";
    }
}
