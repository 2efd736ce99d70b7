using System;

namespace AGInterfaces
{
    /// <summary>
    /// Image of an element and the condition (parameter, oper, value) under which it is shown.
    /// </summary>
    [Serializable]
    public class ElementImageProps
    {
        public string image;
        public bool turn;
        // percent, as the views draw it (opaque / 100 is the image's alpha); the elements window's main image sheet sets none
        public int opaque = 100;
        public string parameter;
        public Operator oper;
        public double value;
    }
}
