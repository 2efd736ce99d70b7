using System;
using System.Drawing;

namespace AGInterfaces
{
    /// <summary>
    /// The module that calculates the processed area: the units of each implement and the binding
    /// file of a field image.
    /// </summary>
    public interface IProcessedAreaCalculation
    {
        Unit[] GetUnits(Guid id);

        void SetUnits(Guid id, Unit[] units);

        string CreateBindingFileText(BindingPoint[] bindingPoints, string fileName, Size imageSize, string imageFileName);
    }
}
