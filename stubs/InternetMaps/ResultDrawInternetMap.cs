// Stand-in for the maker's InternetMaps library: what drawing a map picture found: tiles drawn and tiles still to get.
using System.Collections.Generic;

namespace InternetMaps
{
    public class ResultDrawInternetMap
    {
        public List<MapBlocks> readyMapBlocks = new List<MapBlocks>();
        public List<MapBlocks> downloadMapBlocks = new List<MapBlocks>();
    }
}
