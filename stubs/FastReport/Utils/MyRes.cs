// Stand-in for FastReport (reporting engine): the engine's localized texts of one category; each text is its name
// under the category.
namespace FastReport.Utils
{
    public class MyRes
    {
        private readonly string category;

        public MyRes(string category)
        {
            this.category = category;
        }

        public string Get(string id) => string.IsNullOrEmpty(id) ? category : category + "," + id;
    }
}
