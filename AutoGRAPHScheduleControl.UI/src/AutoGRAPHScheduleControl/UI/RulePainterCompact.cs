/*
 * Reuses the base painter with thinner batch bars, smaller gaps and less space between strips.
 */
namespace AutoGRAPHScheduleControl.UI
{
    public class RulePainterCompact : RulePainterBase
    {
        public RulePainterCompact()
        {
            batchStatusHeight = RULE_STATUS_WIDTH;

            batchStatusDistance = RULE_SEPARATOR;
            rowSpace = 7;
        }
    }
}
