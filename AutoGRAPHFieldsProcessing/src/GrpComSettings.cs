/*
 * Holds an array of Unit values as settings; its explicit Descriptions member returns null.
 */
using AGInterfaces;
using System.Diagnostics.CodeAnalysis;

namespace AutoGRAPHFieldsProcessing
{
    [SuppressMessage("Style", "IDE0060:Удалите неиспользуемый параметр", Justification = "<Ожидание>")]
    public sealed class GrpComSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => null;

        public Unit[] Units { get; set; }
    }
}
