/*
 * Six check boxes choose parsing options, and this page turns them into a TableParamsSettings
 * object and back. GetSettings copies each box's Checked state into a new settings object.
 * RestoreSettings writes those values back to the boxes. When loaded, the page hides the base
 * control's bottom and right panels.
 */
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class TableParamsUC : BasicUC
    {
        #region Constructor
        public TableParamsUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base constructor takes the shell, the guid, the parameter list and the current
        /// expression, and the designer controls are built after it returns.
        /// </summary>
        public TableParamsUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) 
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
        }

        private void UC_Load(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }
        #endregion

        #region Methods
        public override BasicSettings GetSettings()
        {
            // Each call builds a new settings object, so a returned object does not change when
            // the boxes change later.
            return new TableParamsSettings()
            {
                NeedFlags = xCB_NeedFlags.Checked,
                NeedInputs = xCB_NeedInputs.Checked,
                DetectMCHP = xCB_DetectMCHP.Checked,
                EnablePhoto = xCB_Photo.Checked,
                EnableStreets = xCB_Streets.Checked,
                EnablePlaton = xCB_Platon.Checked
            };
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // The cast gives null for a null argument or any other BasicSettings type, and then
            // every box keeps its current state.
            TableParamsSettings tableParamsSettings = settings as TableParamsSettings;

            if (tableParamsSettings != null)
            {
                xCB_NeedFlags.Checked = tableParamsSettings.NeedFlags;
                xCB_NeedInputs.Checked = tableParamsSettings.NeedInputs;
                xCB_DetectMCHP.Checked = tableParamsSettings.DetectMCHP;
                xCB_Photo.Checked = tableParamsSettings.EnablePhoto;
                xCB_Streets.Checked = tableParamsSettings.EnableStreets;
                xCB_Platon.Checked = tableParamsSettings.EnablePlaton;
            }
        }
        #endregion

    }
}
