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
        /// <summary>The caption under the name the map module sets it by.</summary>
        public string CaptionMap { get => Caption; set => Caption = value; }

        public override string ToString()
        {
            return Caption;
        }
    }
}
