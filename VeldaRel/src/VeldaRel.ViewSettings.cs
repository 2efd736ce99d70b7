/*
 * Personal view settings that ChatModule returns: an EnterSend flag, height and width factors, and
 * int-keyed dictionaries of times and Guids, with no defaults assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

using AGInterfaces;

namespace VeldaRel
{
    /// <summary>
    /// Class define message box view settings 
    /// </summary>
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Returns null rather than an array, unlike ModIndSettings, which returns two
        /// descriptions.
        /// </summary>
        public string[] Descriptions
        {
            get
            {
                return null;
            }
        }

        #region IAutoGRAPHSettings Members
        public Image Image
        {
            get 
            {
                return null;
            }
        }
        #endregion

        #region Properties
        public bool EnterSend { get; set; }
        public double HeightFactor { get; set; }
        public double WidthFactor { get; set; }

        /// <summary>
        /// No constructor creates these dictionaries, so code reading LastCheck or LastMessageGuid
        /// must handle null until something assigns them.
        /// </summary>
        public Dictionary<int, DateTime> LastCheck { get; set; }
        public Dictionary<int, Guid> LastMessageGuid { get; set; }
        public int CurrentSerial { get; set; }
        #endregion
    }
}
