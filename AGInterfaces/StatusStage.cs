using System;

namespace AGInterfaces
{
    /// <summary>
    /// One stage of a parameter: where it starts and ends in the trip and which status it has.
    /// </summary>
    public class StatusStage
    {
        public int index;
        public int absIndex;
        public int Status;
        public Coordinates coordinates;
        public int startFileID;
        public int endFileID;
        public DateTime startDateTime;
        public DateTime endDateTime;
        public int startPos;
        public int endPos;
    }
}
