/*
 * Base wizard step control: the constructors store the shell, parameter list, current expression
 * and owner Guid, and tag both buttons with a new per-instance partGuid. Setting TypeOfOperator
 * fills OperatorLookUp with the matching operators and preselects the first one. FillBaseParams,
 * GetSettings and RestoreSettings are virtual hooks; here they do nothing or return empty
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class BasicUC : UserControl
    {
        public BasicUC()
        {
			InitializeComponent();
			this.partGuid = Guid.NewGuid();
			this.RemoveButton.Tag = this.AddButton.Tag = this.partGuid;
		}

        public BasicUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList, DesignerParamExpression _currParam)
        {
			InitializeComponent();
			this.ParamsList = _ParamsList;
			this.CurrentParam = _currParam;
			this.baseShellProvider = _baseShellProvider;
			this.CurrGuid = _CurrGuid;
			this.partGuid = Guid.NewGuid();
			this.RemoveButton.Tag = this.AddButton.Tag = this.partGuid;
		}

		public AGInterfaces.Localization.CommonFields Localization
		{
			get
			{
				return GlobalSettings.CommonFields;
			}
		}

		private void BasicUC_Load(object sender, EventArgs e)
		{
			if (this.DesignMode)
				return;

			// The setter of TypeOfOperator also creates this list when needed, so the property
			// works even if it is set before Load runs.
			opList = new OperatorsList(GlobalSettings.CommonFields);
		}

		private OperatorType _TypeOfOperator;
		public OperatorType TypeOfOperator
		{
			get { return _TypeOfOperator; }
			set
			{
				// The setter can run before BasicUC_Load, when opList is still null.
				if (opList == null)
				{
					opList = new OperatorsList(GlobalSettings.CommonFields);
				}
				_TypeOfOperator = value;
				OperatorItems = opList.GetOperatorsListByType(TypeOfOperator);
				this.OperatorLookUp.Properties.DataSource = OperatorItems;
				// On a null or empty list EditValue is left unchanged, so an earlier selection may
				// remain.
				if (OperatorItems != null && OperatorItems.Count > 0)
					this.OperatorLookUp.EditValue = OperatorItems.First().Value;
			}
		}

		//Вызов события OnChangeUnitsEvent
		internal void RaiseOnChangeUnits(string unit)
		{
			// Nothing is raised when no handler is subscribed.
			if (OnChangeUnitsEvent != null)
				OnChangeUnitsEvent(unit);
		}

		public void SetBottomPanelVisibility(bool _Visible)
		{
			// Resizing happens only on a real change, so repeated calls don't drift; e.g. hiding
			// the 21-high panel on a 127-high control gives 106, and showing it again gives 127.
			if (BottomPanel.Visible != _Visible)
			{
				BottomPanel.Visible = _Visible;
				this.Height = this.Height + (_Visible ? 1 : -1) * (BottomPanel.Height);
			}
		}

		public void SetRightPanelVisibility(bool _Visible)
		{
			RightPanel.Visible = _Visible;
		}

		/// <summary>
		/// Передача всех необходимых параметров в диалоговое окно
		/// </summary>
		public virtual void FillBaseParams()
		{
		}

		public virtual BasicSettings GetSettings()
		{
			return new BasicSettings();
		}

		public virtual void RestoreSettings(BasicSettings settings)
		{
		}

		public Guid CurrGuid;

		/// <summary>
		/// Событие выбора размерности в расчетном параметре
		/// </summary>
		public event OnChangeUnitsDelegate OnChangeUnitsEvent;

		public IAutoGRAPHShell baseShellProvider;

		public Guid partGuid;
		internal List<DesignerParam> ParamsList;
		internal DesignerParamExpression CurrentParam;
		private OperatorsList opList;
		public ParamGroupType UCType;
		internal List<OperatorItem> OperatorItems;
	}
}
