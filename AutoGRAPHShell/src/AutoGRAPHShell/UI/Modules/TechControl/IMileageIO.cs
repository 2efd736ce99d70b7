/*
 * Persistence contract that saves, loads and deletes a Mileage object located by a folder path.
 */
using AutoGRAPHShell.Modules.TechControl;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    public interface IMileageIO
    {
        bool Save(Mileage mileage, string folder);
        Mileage Load(string folder);
        void Delete(string folder);
    }
}
