/*
 * Pairs an integer index with a name, where the name is marked Translatable.
 */
using AGInterfaces;

namespace JallaDex.UI.Classes
{
    public class classIndexName
    {
        public int index { get; set; }

        [Translatable]
        public string name { get; set; }
    }
}
