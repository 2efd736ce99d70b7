using System;

namespace AGInterfaces
{
    /// <summary>
    /// Stages of a parameter within a trip: one StatusStage per stage, and the arrays of values
    /// that go with them.
    /// </summary>
    public class StageArrays
    {
        public StatusStage[] stagesInfoArray;
        public Array[] stage;

        public StageArrays()
        {
        }
    }
}
