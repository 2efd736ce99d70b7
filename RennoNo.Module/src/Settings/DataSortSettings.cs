/*
 * Carries one switch, SortData, which starts false, for the IAutoGRAPHSettings contract.
 * Descriptions returns a fresh one-key array on each read, and Image is always null.
 */
using System.Drawing;
using AGInterfaces;

namespace RennoNo.Module.Settings
{
    public class DataSortSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions
        {
            get
            {
                return new string[]
                {
                    "device-heading"
                };
            }
        }

        public Image Image => null;

        private bool sortData;
        public bool SortData
        {
            get => sortData;
            set => sortData = value;
        }

        public DataSortSettings()
        {
        }
    }
}
