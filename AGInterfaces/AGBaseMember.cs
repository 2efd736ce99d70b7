using System;

namespace AGInterfaces
{
    /// <summary>
    /// A member (field, property or method) of the data the device data handler computes, as offered
    /// to the user in expressions: its name as written in an expression and its caption.
    /// </summary>
    [Serializable]
    public class AGBaseMember
    {
        public string name;

        public string title;

        public AGBaseMember(string name, string title)
        {
            this.name = name;
            this.title = title;
        }

        /// <summary>The colour the member's name is shown in, and the tooltip that explains it.</summary>
        public System.Drawing.Color titleColor;

        public string tooltip;
    }
}
