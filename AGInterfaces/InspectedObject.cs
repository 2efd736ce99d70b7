using System;

namespace AGInterfaces
{
    /// <summary>An object under technical control: its name, description and checked parameters.</summary>
    [Serializable]
    public class InspectedObject
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public TechControlParameter[] Parameters { get; set; } = new TechControlParameter[0];
    }
}
