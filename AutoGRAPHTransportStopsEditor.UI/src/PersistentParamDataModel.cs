/*
 * Serializable data holders: each stop parameter pairs an integer index with a list of
 * announcement entries, and each entry holds a single file name string.
 */
using System;
using System.Collections.Generic;

namespace AutoGRAPHTransportStopsEditor.UI
{
    [Serializable]
    public class TransportStopsParam
    {
        public int indexTransportStops = 0;
        /// <summary>
        /// Starts as an empty list rather than null, so entries can be added right after
        /// construction.
        /// </summary>
        public List<AnnouncementParam> listAnnouncement = new List<AnnouncementParam>();
    }

    [Serializable]
    public class AnnouncementParam
    {
        private string nameFile_field;
        public string nameFile
        {
            get { return nameFile_field; }
            set { nameFile_field = value; }
        }
    }
}
