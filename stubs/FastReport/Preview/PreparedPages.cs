// Stand-in for FastReport (reporting engine): what a preparation produced (the stand-in lays out no pages: one
// "page" per enabled data source it read).
namespace FastReport.Preview
{
    public class PreparedPages
    {
        public PreparedPages(int count)
        {
            Count = count;
        }

        public int Count { get; }
    }
}
