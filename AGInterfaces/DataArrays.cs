using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// Calculated arrays of one device and source: values by parameter, and how they were
    /// calculated.
    /// </summary>
    public class DataArrays
    {
        /// <summary>
        /// Statuses of each parameter, by parameter name.
        /// </summary>
        public SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays;
        public ComputeInfo computeInfo;
        /// <summary>The processed areas calculated by area, one per implement.</summary>
        public ImplementInfo[] completedAreasByArea;
        /// <summary>The trips of the calculation.</summary>
        public SharedTripInfo[] tripsInfo;
        /// <summary>The files of processed areas deleted because no area or trip uses them any more.</summary>
        public string[] deletedAreaFiles;
        /// <summary>Time of each record, in time order.</summary>
        public DateTime[] udt;
        /// <summary>Place of each record.</summary>
        public Coordinates[] crds;
        /// <summary>Distance run from the first record up to each record, in metres.</summary>
        public double[] run;
        /// <summary>Calculated columns of the records, by parameter creation index (the column after a parameter's values holds their ValueUpdateType flags).</summary>
        public Array[] tabular;
        /// <summary>The data files the records were read from, in record order.</summary>
        public LoaderInfo[] loadersInfo;
        /// <summary>The parameters of the final values, of the tabular values, of the trips and of the tabular charts, grouped.</summary>
        public DevPrmsGroupInfo[] finalPrmsGroupInfoArray;
        public DevPrmsGroupInfo[] tabularPrmsGroupInfoArray;
        public DevPrmsGroupInfo[] tripPrmsGroupInfoArray;
        public DevPrmsGroupChartInfo[] tabularPrmsGroupChartInfoArray;
        /// <summary>The device's main image (tinted with its hue) the arrays are shown with.</summary>
        public System.Drawing.Image image;
        /// <summary>
        /// Per entry: its kind (the record type), whether it is an intermediate entry, the key of its file (file number
        /// above bit 24, entry number in the file below), the trips it belongs to, the device record it was read from,
        /// its track and cursor colours (from colorStartPos on) and cursor image; the trips' ranges over the entries.
        /// </summary>
        public byte[] typeID;
        public System.Collections.BitArray intermedArray;
        public int[] oddTripID;
        public int[] evenTripID;
        public BINParser.DeviceRecord[] records;
        public System.Drawing.Color[] trackColor;
        public System.Drawing.Color[] cursorColor;
        public int colorStartPos = -1;
        public int[] cursorImgs;
        public TripRange[] tripRanges;
        /// <summary>Addresses are looked up for the tabular (per entry) or the final values.</summary>
        public bool searchAddrTabular;
        public bool searchAddrFinal;
        /// <summary>The final values, one array per parameter of finalPrmsGroupInfoArray.</summary>
        public Array[] final;

        public DataArrays()
        {
        }

        /// <summary>Copies every array of source to destination (the arrays themselves are shared, not cloned); no source (nothing computed yet) leaves destination as it is.</summary>
        public static void copy(DataArrays source, DataArrays destination)
        {
            if (source == null)
                return;
            destination.valArrays = source.valArrays;
            destination.computeInfo = source.computeInfo;
            destination.completedAreasByArea = source.completedAreasByArea;
            destination.tripsInfo = source.tripsInfo;
            destination.deletedAreaFiles = source.deletedAreaFiles;
            destination.udt = source.udt;
            destination.crds = source.crds;
            destination.run = source.run;
            destination.tabular = source.tabular;
            destination.loadersInfo = source.loadersInfo;
            destination.finalPrmsGroupInfoArray = source.finalPrmsGroupInfoArray;
            destination.tabularPrmsGroupInfoArray = source.tabularPrmsGroupInfoArray;
            destination.tripPrmsGroupInfoArray = source.tripPrmsGroupInfoArray;
            destination.tabularPrmsGroupChartInfoArray = source.tabularPrmsGroupChartInfoArray;
            destination.image = source.image;
            destination.trip = source.trip;
            destination.totalTrip = source.totalTrip;
            destination.sharerIndexes = source.sharerIndexes;
            destination.sharer = source.sharer;
            destination.sharersInfo = source.sharersInfo;
            destination.completedAreasByDevice = source.completedAreasByDevice;
            destination.implement = source.implement;
            destination.fileID = source.fileID;
            destination.searchAddrTrip = source.searchAddrTrip;
            destination.typeID = source.typeID;
            destination.intermedArray = source.intermedArray;
            destination.oddTripID = source.oddTripID;
            destination.evenTripID = source.evenTripID;
            destination.records = source.records;
            destination.trackColor = source.trackColor;
            destination.cursorColor = source.cursorColor;
            destination.colorStartPos = source.colorStartPos;
            destination.cursorImgs = source.cursorImgs;
            destination.tripRanges = source.tripRanges;
            destination.searchAddrTabular = source.searchAddrTabular;
            destination.searchAddrFinal = source.searchAddrFinal;
            destination.final = source.final;
        }

        /// <summary>
        /// The trips: a column of values per trip parameter (trip), the totals row (totalTrip), each trip's sharer index
        /// (sharerIndexes) and the text each sharer gives each trip (sharer[sharer, trip]); the sharers, the areas worked by
        /// device, the implement the areas were worked with, the record files' ids and whether trip addresses were searched.
        /// </summary>
        public Array[] trip;
        public Array totalTrip;
        public Array sharerIndexes;
        public string[,] sharer;
        public SharerInfo[] sharersInfo;
        public ImplementInfo[] completedAreasByDevice;
        public ImplementInfo implement;
        public int[] fileID;
        public bool searchAddrTrip;
    }
}
