using AGInterfaces;
using System;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// Represents the helpers to use in StatusValueProvider
    /// </summary>
    public class GetValueHelpers
    {
        /// <summary>
        /// Initializes a new instance of <see cref="GetValueHelpers"/> type
        /// </summary>
        /// <param name="getAddress">Represents the <see cref="GetAddress"/> feild for this type</param>
        /// <param name="shellProvider">Represents the <see cref="ShellProvider"/> feild for this type</param>
        /// <param name="dataViewerFormatters">Represents the <see cref="DataViewerFormatters"/> feild for this type</param>
        /// <param name="initComputeInfo">Represents the <see cref="InitComputeInfo"/> feild for this type</param>
        /// <param name="addrBase">Represents the <see cref="AddrBase"/> feild for this type</param>
        public GetValueHelpers(
              IAutoGRAPHShell shellProvider
            , Func<Coordinates, string> getAddress
            , IDataViewerFormatters dataViewerFormatters
            , InitComputeInfo initComputeInfo
            , IDisposable addrBase = null)
        {
            this.ShellProvider = shellProvider;
            this.GetAddress = getAddress;
            this.DataViewerFormatters = dataViewerFormatters;
            this.InitComputeInfo = initComputeInfo;
            this.AddrBase = addrBase;
        }
        


        /// <summary>
        /// Represents the function to get address for element
        /// </summary>
        public readonly Func<Coordinates, string> GetAddress;
        /// <summary>
        /// Represents the datatype formatter for this module
        /// </summary>
        public readonly IDataViewerFormatters DataViewerFormatters;
        /// <summary>
        /// Represents the parent service receiver
        /// </summary>
        public readonly IAutoGRAPHShell ShellProvider;
        /// <summary>
        /// Represents the information about the module's initialization <see cref="InitComputeInfo"/>
        /// </summary>
        public readonly InitComputeInfo InitComputeInfo;
        /// <summary>
        /// Represents the address base instance.
        /// </summary>
        public readonly IDisposable AddrBase;
    }
}
