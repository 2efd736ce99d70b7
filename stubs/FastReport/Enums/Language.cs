// Stand-in for FastReport (reporting engine): the report script's language.
namespace FastReport
{
    public enum Language { CSharp, Vb }
}
