/*
 * Settings object for IAutoGRAPHSettings that reports a single description, read from
 * StringResources by identifier on each get, and stores a settable name.
 */
using AGInterfaces;
using System.Text;

namespace AutoGRAPHVehicleCard
{
    #region Screens
    public sealed class ElmDevComSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions 
        { 
            get 
            {
                return new string[] { StringResources.GetString(39366) };
            }
        }
        
        private string _name;
        public string name { get { return _name; } set { _name = value; } }
    }
    #endregion
}
