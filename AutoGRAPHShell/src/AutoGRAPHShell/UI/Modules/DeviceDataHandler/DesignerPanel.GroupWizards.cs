using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel
    {
        /// <summary>The wizard of an expression of the distances', engines', identifiers' or geofences' group; null for another kind.</summary>
        private BasicUC CreateGroupWizard(DesignerParamExpression expression)
        {
            switch (expression.ParamGroupType)
            {
                case ParamGroupType.Distance:
                    return new DistanceUC(Shell, ownGuid, designerParams, expression);
                case ParamGroupType.Engine:
                    return new EnginesUC(Shell, ownGuid, designerParams, expression);
                case ParamGroupType.ID:
                    return new IdentificatorsUC(Shell, ownGuid, designerParams, expression);
                case ParamGroupType.GeoFence:
                    return new GeoFencesUC(Shell, ownGuid, designerParams, expression);
            }
            return null;
        }
    }
}
