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
        public int opaque;
        public string parameter;
        public Operator oper;
        public double value;
    }
}
