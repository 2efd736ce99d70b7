/*
 * Holds the data types used when copying designer parameters along with their device parameters,
 * two translatable message strings and a helper that resolves a copied item's alias. A CopyItem
 * groups a list of parameter expressions with a list of CopyDesignerItem entries, each pairing one
 * expression with its device parameters. The alias helper asks the item's expression for its alias
 * against the panel's designerParams collection.
 */
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl, IWebLookups
    {
        #region Вспомогательные классы и структуры

        public class CopyItem
        {
            public List<DesignerParamExpression> ParamsList { get; set; }
            public List<CopyDesignerItem> CopyDesignerItemsList { get; set; }

            /// <summary>
            /// Leaves both lists null, unlike the parameterless CopyDesignerItem constructor.
            /// </summary>
            public CopyItem()
            {
            }

            public CopyItem(List<DesignerParamExpression> paramsList, List<CopyDesignerItem> copyDesignerItemsList)
            {
                ParamsList = paramsList;
                CopyDesignerItemsList = copyDesignerItemsList;
            }
        }

        public class CopyDesignerItem
        {
            public DesignerParamExpression DesignerParam { get; set; }
            public List<DeviceParameter> DeviceParameters { get; set; }

            /// <summary>
            /// Starts with an empty device parameter list so entries can be added at once;
            /// DesignerParam stays unset until assigned.
            /// </summary>
            public CopyDesignerItem()
            {
                DeviceParameters = new List<DeviceParameter>();
            }

            /// <summary>
            /// Keeps the passed list object itself, so later changes through either reference
            /// affect both.
            /// </summary>
            public CopyDesignerItem(DesignerParamExpression param, List<DeviceParameter> deviceParams)
            {
                DesignerParam = param;
                DeviceParameters = deviceParams;
            }
        }

        #endregion Вспомогательные классы и структуры

        #region Content Resource

        #region Strings

        /// <summary>
        /// Format string with one placeholder, {0}, filled with the parameter whose dependencies
        /// follow.
        /// </summary>
        [Translatable]
        public static string str_ParameterHasLinks = "Параметр \"{0}\" имеет следующие зависимости".IM("1518790238");

        [Translatable]
        public static string str_Warning = "Внимание".IM("703064491");

        #endregion Strings

        #endregion

        /// <summary>
        /// The result depends on the panel's designerParams field as well as on the item's own
        /// expression.
        /// </summary>
        string GetDesignerParamAlias(CopyDesignerItem e)
        {
            return e.DesignerParam.GetAlias(designerParams);
        }
    }
}
