// Stand-in for FastReport (reporting engine): the pages a band prints on.
namespace FastReport
{
    [System.Flags]
    public enum PrintOn { None = 0, FirstPage = 1, LastPage = 2, OddPages = 4, EvenPages = 8, RepeatedBand = 16, SinglePage = 32 }
}
