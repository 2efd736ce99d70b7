using System;

namespace AGInterfaces
{
    /// <summary>
    /// A map the map module can draw frames from.
    /// </summary>
    [Serializable]
    public class ExternalMapOptions
    {
        public string Caption { get; set; }
        public string FileName { get; set; }
        public bool IsVectorMap { get; set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            return Caption;
        }
    }
}
