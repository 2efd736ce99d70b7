// Stand-in for FastReport (reporting engine): the engine's own localized texts; the stand-in has none, so each text
// is its own name.
namespace FastReport.Utils
{
    public static class Res
    {
        public static string Get(string id) => id;
    }
}
