/*
 * Configures the rule painter for the full layout: 110×60 rule cells that draw plan hours, fact
 * hours, caption and vertical status, with taller batch status and row spacing.
 */
using System.Drawing;

namespace AutoGRAPHScheduleControl.UI
{
    public class RulePainterStandard : RulePainterBase
    {
        #region ctor
        public RulePainterStandard()
        {
            RULE_SIZE = new Size(110, 60);
            RULE_SEPARATOR = 5;
            RULE_STATUS_WIDTH = 10;
            ruleFontSMALL = new Font(MessageLookup.pa(25137), 8f);
            ruleFontNORMAL = new Font(MessageLookup.pa(25137), 9f);
            DrawContent = DrawRuleContent.PlanHours | DrawRuleContent.FactHours | DrawRuleContent.Caption | DrawRuleContent.VerticalStatus;
            batchStatusHeight = 10;
            // This copies RULE_SEPARATOR as just set (5); a later change to the separator leaves
            // this distance at 5.
            batchStatusDistance = RULE_SEPARATOR;
            rowSpace = 15;
        }
        #endregion ctor
    }
}
