using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of a tank part: the level it is read from (the base's source), the tank's volume or, for a tank truck, how
    /// its data are shown, and for raisings and lowerings each: how they are detected and their least change, the change
    /// back tolerated (its size, sign and time), the additional limit by an expression in motion and on parking (by one of
    /// the fixed kinds, by index, or by an expression's guid) with its off and on limits.
    /// </summary>
    [Serializable]
    public class TankSettings : BasicSettings
    {
        public ValueOrReestrParam TankVolumeVoRP { get; set; }

        public bool IsAutocistern { get; set; }

        public bool PresentDataAsFuelUp { get; set; }

        public ChangesDetectionType TypeRaising { get; set; }

        public double MinimalRaising { get; set; }

        public int TolerantRasingAbsValue { get; set; }

        public TolerantBackChangeType TolerantRasingSign { get; set; }

        public int TolerantBackChangeTime { get; set; }

        public bool RasingContrast { get; set; }

        public bool IsAdditionalLimitRaising { get; set; }

        public ParamType AdditionalLimitsExpRaisingIsBaseParam { get; set; }

        public string AdditionalLimitsExpRaisingBaseParamField { get; set; }

        public Guid AdditionalLimitsExpRaisingExpressionGuid { get; set; }

        public int LimitTypeIndexInMovingRaising { get; set; }

        public Guid LimitTypeExprInMovingRaisingGuid { get; set; }

        public int LimitTypeIndexOnParkRaising { get; set; }

        public Guid LimitTypeExprOnParkRaisingGuid { get; set; }

        public int OffLimitInMovingRaising { get; set; }

        public int OnLimitInMovingRaising { get; set; }

        public int OffLimitOnParkRaising { get; set; }

        public int OnLimitOnParkRaising { get; set; }

        public ChangesDetectionType TypeLowering { get; set; }

        public double MinimalLowering { get; set; }

        public int TolerantLoweringAbsValue { get; set; }

        public TolerantBackChangeType TolerantLoweringSign { get; set; }

        public int TolerantBackChangeTimeLowering { get; set; }

        public bool LoweringContrast { get; set; }

        public bool IsAdditionalLimitLowering { get; set; }

        public ParamType AdditionalLimitsExpLoweringIsBaseParam { get; set; }

        public string AdditionalLimitsExpLoweringBaseParamField { get; set; }

        public Guid AdditionalLimitsExpLoweringExpressionGuid { get; set; }

        public int LimitTypeIndexInMovingLowering { get; set; }

        public Guid LimitTypeExprInMovingLoweringGuid { get; set; }

        public int LimitTypeIndexOnParkLowering { get; set; }

        public Guid LimitTypeExprOnParkLoweringGuid { get; set; }

        public int OffLimitInMovingLowering { get; set; }

        public int OnLimitInMovingLowering { get; set; }

        public int OffLimitOnParkLowering { get; set; }

        public int OnLimitOnParkLowering { get; set; }
    }
}
