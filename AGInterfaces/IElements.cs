using System;

namespace AGInterfaces
{
    /// <summary>Elements of one kind (devices, geofences, drivers, implements, tasks) a calculation knows, found by guid.</summary>
    public interface IElements
    {
        bool TryGetElement(Guid guid, out GroupOrElementInfo element);
    }
}
