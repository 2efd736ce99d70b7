/*
 * Plain data holder describing one server entry: its date, name, URL, length and whether it is a
 * directory. FileTransferItem copies these values.
 */
using System;

namespace JallaDex.UI
{
    public class ServerFileItem
    {
        #region Var
        private DateTime _dt = new DateTime();
        private string _name;
        private string _url;
        private int _length = 0;
        private bool _isDirectory = false;
        #endregion
        #region Propertise
        public DateTime DT { get => _dt; set => _dt = value; }
        public string Name { get => _name; set => _name = value; }
        public string Url { get => _url; set => _url = value; }
        /// <summary>
        /// Stored as an int, so the value is capped at int.MaxValue; FileTransferItem divides it by
        /// 1024 twice.
        /// </summary>
        public int Length { get => _length; set => _length = value; }
        public bool IsDirectory { get => _isDirectory; set => _isDirectory = value; }
        #endregion
    }
}
