using System;

namespace AGInterfaces
{
    /// <summary>
    /// An object template of the tech control (a unit that gets inspected: its name and description), offered when the
    /// inspected objects of a device are set up.
    /// </summary>
    [Serializable]
    public class InspectedObjectData
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
