using System;

namespace AGInterfaces
{
    /// <summary>
    /// The fields processing module as other parts see it: the units it keeps for each implement.
    /// </summary>
    public interface IFieldsProcessing
    {
        Unit[] GetUnits(Guid id);

        void SetUnits(Guid id, Unit[] units);
    }
}
