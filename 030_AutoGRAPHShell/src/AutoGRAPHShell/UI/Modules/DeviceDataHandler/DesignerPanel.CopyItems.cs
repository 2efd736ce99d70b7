/*
 * Holds two translatable strings and the types used to copy and paste designer parameters: a
 * CopyItem bundles parameter expressions with CopyDesignerItem entries, each pairing one
 * expression with its device parameters, and getCopyItemAlias reads an entry's alias through nrh.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl, IWebLookups
    {
        #region VARIABLES
        
        /// <summary>
        /// Starts out as its own field name, from nameof.
        /// </summary>
        [Translatable]
        public static String str_ParameterHasLinks = nameof(str_ParameterHasLinks);

        [Translatable]
        public static String str_Warning = nameof(str_Warning);

        #endregion

        #region Copy Item

        /// <summary>
        /// Class for easy copy\paste working
        /// </summary>
        public class CopyItem
        {
            public List<DesignerParamExpression> ParamsList { get; set; }
            public List<CopyDesignerItem> CopyDesignerItemsList { get; set; }

            /// <summary>
            /// Leaves both lists null.
            /// </summary>
            public CopyItem() {}

            public CopyItem(List<DesignerParamExpression> paramsList, List<CopyDesignerItem> copyDesignerItemsList  )
            {
                // Stores the passed list references without copying them.
                ParamsList = paramsList;
                CopyDesignerItemsList = copyDesignerItemsList;
            }
        }

        public class CopyDesignerItem
        {
            private DesignerParamExpression designerParam;
            private List<DeviceParameter> deviceParameters;

            public DesignerParamExpression DesignerParam { get { return designerParam; } set { designerParam = value; } }
            public List<DeviceParameter> DeviceParameters { get { return deviceParameters; } set { deviceParameters = value; } }

            /// <summary>
            /// Gives an empty device-parameter list but leaves DesignerParam null.
            /// </summary>
            public CopyDesignerItem()
            {
                DeviceParameters = new List<DeviceParameter>();
            }

            public CopyDesignerItem(DesignerParamExpression param, List<DeviceParameter> deviceParams)
            {
                DesignerParam = param;
                DeviceParameters = deviceParams;
            }
        }
        #endregion

        #region Работа с копированием и вставкой
        /// <summary>
        /// Needs DesignerParam to be set, or the call throws NullReferenceException.
        /// </summary>
        string getCopyItemAlias(CopyDesignerItem copyItem) => copyItem.DesignerParam.GetAlias(nrh);

        #endregion
    }
}
