using System.Collections.Generic;
using AGInterfaces.Localization;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>The additional values a designer expression can give, captioned in the current language.</summary>
    public class AdditionalParamList
    {
        private readonly CommonFields commonFields;

        public AdditionalParamList(CommonFields commonFields)
        {
            this.commonFields = commonFields;
        }

        /// <summary>
        /// The additional values that come with the given one (checking it checks them too). No additional
        /// value brings another along.
        /// </summary>
        public static IEnumerable<AdditionalParamType> GetLinkedAdditionalTypes(AdditionalParamType type)
        {
            yield break;
        }
    }
}
