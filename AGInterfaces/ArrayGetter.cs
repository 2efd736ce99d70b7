using System;

namespace AGInterfaces
{
    /// <summary>Reads the value at an index of a parameter's value array (boxed).</summary>
    public delegate object ArrayGetter(Array values, int index);
}
