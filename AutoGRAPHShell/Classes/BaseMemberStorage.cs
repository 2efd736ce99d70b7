using System.Collections.Generic;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// Holds the base members (parameters) the designer wizards offer, with their captions in the
    /// user's language. The shell registers one for the whole program.
    /// </summary>
    public class BaseMemberStorage
    {
        protected readonly NLog.ILogger Logger;

        protected readonly ILocalizationStorage LocalizationStorage;

        public BaseMemberStorage(NLog.ILogger logger, ILocalizationStorage localizationStorage)
        {
            Logger = logger;
            LocalizationStorage = localizationStorage;
        }

        /// <summary>
        /// The members a distance is read from as the device data gives it: the distance run up to each record
        /// (DataArrays.run), as a base parameter of the designer.
        /// </summary>
        public List<DesignerParam> DistancesBaseMembersList { get; } = new List<DesignerParam>
        {
            new DesignerParamExpression { ParamGroupType = ParamGroupType.Distance, paramType = ParamType.BaseParam, ParamField = nameof(DataArrays.run), ParamName = nameof(DataArrays.run), ParamDescription = nameof(DataArrays.run) }
        };

        /// <summary>The impulse counters an odometer's distance is counted from: the device data (DataArrays) holds none.</summary>
        public List<DesignerParam> CountersBaseMembersList { get; } = new List<DesignerParam>();
    }
}
