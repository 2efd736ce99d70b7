using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>A trip as the calculation hands it on: the files the map and the image of its processed area were saved to.</summary>
    public class SharedTripInfo
    {
        public string areaMapFileName;

        /// <summary>The trip's times, and its times as its sharer cut them.</summary>
        public ReportTimeSpan timeSpan;
        public ReportTimeSpan timeSpanBySharer;

        /// <summary>Its first and last records: their files and indexes (the source's number in the top byte), and positions in the arrays.</summary>
        public int startFileID;
        public int endFileID;
        public int startPos;
        public int endPos;

        public SharedTripInfo()
        {
        }

        /// <summary>A copy of the trip (its range copied, so what is set on it stays on the copy).</summary>
        public SharedTripInfo(SharedTripInfo other)
        {
            areaMapFileName = other.areaMapFileName;
            areaImgFileName = other.areaImgFileName;
            rangeInfo = other.rangeInfo == null ? null : other.rangeInfo.Copy();
            multiTripInfo = other.multiTripInfo;
            rangeStages = other.rangeStages;
            timeSpan = other.timeSpan;
            timeSpanBySharer = other.timeSpanBySharer;
            startFileID = other.startFileID;
            endFileID = other.endFileID;
            startPos = other.startPos;
            endPos = other.endPos;
        }

        public string areaImgFileName;

        /// <summary>The trip's own range: its track and what was computed over it.</summary>
        public TripInfo rangeInfo;

        /// <summary>The trip as each device of a group drew it, by the device's guid.</summary>
        public Dictionary<System.Guid, TripInfo> multiTripInfo;

        /// <summary>Stages of the trip by parameter name.</summary>
        public Dictionary<string, StageArrays> rangeStages = new Dictionary<string, StageArrays>();
    }
}
