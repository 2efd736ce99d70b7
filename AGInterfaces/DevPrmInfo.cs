using System;

namespace AGInterfaces
{
    /// <summary>
    /// Description of one parameter of a device; a parameter is a kind of parameter-group entry
    /// (the code lists both in DevPrmsGroupInfo arrays and tells them apart with "is DevPrmInfo").
    /// </summary>
    [Serializable]
    public class DevPrmInfo : DevPrmsGroupInfo
    {
        /// <summary>How the parameter's column aligns its values (Default: by the value's type).</summary>
        public HAlignment hAlignment;

        /// <summary>The key of the image the parameter's column shows in its header (null: none).</summary>
        public string image;

        /// <summary>
        /// The value types expressions work with, indexed by ReturnType (null where a return type has no value type of its own).
        /// </summary>
        public static readonly Type[] returnTypes =
        {
            null, typeof(bool), typeof(string), typeof(double), typeof(float), typeof(int), typeof(long),
            typeof(TimeSpan), typeof(DateTime), typeof(Guid)
        };

        /// <summary>
        /// The return type of an average of values of each return type, indexed by ReturnType: whole numbers average to
        /// a single (a double value), every other type to itself.
        /// </summary>
        public static readonly ReturnType[] arithmReturnTypes = CreateArithmReturnTypes();

        private static ReturnType[] CreateArithmReturnTypes()
        {
            var types = new ReturnType[Enum.GetValues(typeof(ReturnType)).Length];
            for (int i = 0; i < types.Length; i++)
                types[i] = (ReturnType)i;
            types[(int)ReturnType.returnByte] = types[(int)ReturnType.returnInt32] = types[(int)ReturnType.returnInt64] = ReturnType.returnSingle;
            return types;
        }

        /// <summary>
        /// Names (and description names) of the entries of the device structures that the translator lists.
        /// </summary>
        public const string CMap = "CMap";
        public const string LINE_HEIGHT = "LINE_HEIGHT";
        public const string LINE_IMPEDANCE = "LINE_IMPEDANCE";
        public const string PHASE_CORRECT = "PHASE_CORRECT";
        public const string correctorFactorDescrStr = "correctorFactorDescr";
        public const string correctorFactorStr = "correctorFactor";
        public const string correspondingMatrix = "correspondingMatrix";
        public const string delayDescrStr = "delayDescr";
        public const string delayStr = "delay";
        public const string dense = "dense";
        public const string diaDescrStr = "diaDescr";
        public const string diaMaxStr = "diaMax";
        public const string diaMinStr = "diaMin";
        public const string diameter = "diameter";
        public const string igolOst = "igolOst";
        public const string igolVibr = "igolVibr";
        public const string igolVibrOst = "igolVibrOst";
        public const string kVosst = "kVosst";
        public const string magneticFlux = "magneticFlux";
        public const string magneticFluxDiagram = "magneticFluxDiagram";
        public const string magneticFluxLoaded = "magneticFluxLoaded";
        public const string magneticFluxSensitivityDescrStr = "magneticFluxSensitivityDescr";
        public const string magneticFluxSensitivityStr = "magneticFluxSensitivity";
        public const string magneticFluxUnloaded = "magneticFluxUnloaded";
        public const string magneticSensitivity = "magneticSensitivity";
        public const string maxCycles = "maxCycles";
        public const string offsetEdgesDescrStr = "offsetEdgesDescr";
        public const string offsetEdgesStr = "offsetEdges";
        public const string outToothData = "outToothData";
        public const string phaseLossDescrStr = "phaseLossDescr";
        public const string phaseLossStr = "phaseLoss";
        public const string phaseResistanceDescrStr = "phaseResistanceDescr";
        public const string phaseResistanceStr = "phaseResistance";
        public const string stepdownDescrStr = "stepdownDescr";
        public const string stepdownStr = "stepdown";
        public const string stepdownUntuneDescrStr = "stepdownUntuneDescr";
        public const string stepdownUntuneStr = "stepdownUntune";
        public const string temperatureSensitivityDescrStr = "temperatureSensitivityDescr";
        public const string temperatureSensitivityStr = "temperatureSensitivity";
        public const string throw_out_data = "throw_out_data";
        public const string useCorrectorDescrStr = "useCorrectorDescr";
        public const string useCorrectorStr = "useCorrector";
        public const string winLengthDescrStr = "winLengthDescr";
        public const string winLengthStr = "winLength";
        public const string windStr = "wind";
        public const string windowMinWidthDescrStr = "windowMinWidthDescr";
        public const string windowMinWidthStr = "windowMinWidth";

        /// <summary>Kind of the parameter.</summary>
        public DeviceParameterType type;

        public DevPrmInfo()
        {
        }

        /// <summary>What the parameter's value is (its value, a status's duration or total, ...), as the trips selector reads it.</summary>
        public DeviceParameterKind kind;
        /// <summary>The row of its band the column takes (trips grid), and whether it is shown.</summary>
        public ValueRow row;
        public bool visible = true;
        /// <summary>The colour (ARGB) its graph and icon are drawn in.</summary>
        public int graphColor;
        /// <summary>The longest gap between records a graph line is drawn over (longer gaps break the line).</summary>
        public TimeSpan maxLineDur = TimeSpan.MaxValue;
    }
}
