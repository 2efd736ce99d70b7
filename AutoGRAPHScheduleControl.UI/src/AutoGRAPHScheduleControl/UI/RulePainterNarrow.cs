/*
 * Configures the rule painter for a compact layout: 15×15 rule cells, 2-unit separators, only the
 * vertical status strip, and small fonts whose family name comes from MessageLookup.pa.
 */
using System.Drawing;

namespace AutoGRAPHScheduleControl.UI
{
    public class RulePainterNarrow : RulePainterBase
    {
        #region ctor
        public RulePainterNarrow()
        {
            RULE_SIZE = new Size(15, 15);
            RULE_SEPARATOR = 2;
            RULE_STATUS_WIDTH = 15;
            ruleFontSMALL = new Font(MessageLookup.pa(25144), 8f);
            ruleFontNORMAL = new Font(MessageLookup.pa(25144), 9f);
            DrawContent = DrawRuleContent.VerticalStatus;
            batchStatusHeight = 3;
            // This copies the value RULE_SEPARATOR has at this point (2), so it must come after
            // that assignment and will not follow later changes.
            batchStatusDistance = RULE_SEPARATOR;
            rowSpace = 5;
        }
        #endregion ctor
    }
}
