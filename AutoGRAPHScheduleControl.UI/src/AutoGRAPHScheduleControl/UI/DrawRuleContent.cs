using System;

namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// Parts a painter draws on a rule card.
    /// </summary>
    [Flags]
    public enum DrawRuleContent
    {
        PlanHours = 1,
        FactHours = 2,
        Caption = 4,
        VerticalStatus = 8
    }
}
