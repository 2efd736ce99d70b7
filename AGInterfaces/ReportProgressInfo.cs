namespace AGInterfaces
{
    /// <summary>
    /// State handed with the progress of a report that runs in stages: which stage reports and how
    /// many there are, so a stage's own percent becomes the percent of the whole report.
    /// </summary>
    public class ReportProgressInfo
    {
        public int stage;
        public int stagesCount = 1;
        /// <summary>The shell of the module whose load reports (the progress is shown in its panel).</summary>
        public object shellProvider;
        /// <summary>What the calculation has finished so far.</summary>
        public ReportOperations completed;

        /// <summary>
        /// Percent of the whole report when the current stage is at percent; e.g. stage 1 of 2 at
        /// 50% gives 75.
        /// </summary>
        public int getPercent(int percent)
        {
            return stagesCount > 1 ? (stage * 100 + percent) / stagesCount : percent;
        }
    }
}
