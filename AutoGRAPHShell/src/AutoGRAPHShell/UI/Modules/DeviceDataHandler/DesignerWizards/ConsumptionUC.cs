/*
 * Serves as a wizard step for configuring consumption calculations. On load it fills the counters
 * popup and subscribes ChangeVisibility to base-parameter selection, so panelMain shows only for
 * an expression base. GetSettings then gathers the operator, the base-parameter data and the
 * values of the two float popup editors (range 0.0001 to 9999999) into a ConsumptionSettings.
 */
using System;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
	/// <summary>
	/// Расчет расходных показателей.
	/// </summary>
	public partial class ConsumptionUC : BasicItemUC
	{
		#region .ctors
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ConsumptionUC"/>.
		/// </summary>
		public ConsumptionUC()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ConsumptionUC"/>.
		/// </summary>
		/// <param name="_baseShellProvider">Хост.</param>
		/// <param name="_CurrGuid">Текущий идентификатор.</param>
		/// <param name="ParamsList">Список параметров.</param>
		/// <param name="_currParam">Текущий параметр настроек конструктора.</param>
		public ConsumptionUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, System.Collections.Generic.List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
			: base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
		{
			this.InitializeComponent();
		}
		#endregion

		#region ========================= СОБЫТИЯ ОБЪЕКТОВ ===============================
		private void ConsumptionUC_Load(object sender, EventArgs e)
		{
			CountersPopupEdit.DataSource = Extenders.GetCountersDS(ParamsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, CurrGuid);
			// After this, every base-parameter selection re-evaluates whether panelMain is shown.
			OnSelectBaseParam += ChangeVisibility;
		}

		//Отключает интерфейсные компоненты, если не выбрана база для расчета.
		private void ChangeVisibility()
		{
			if (CurrParam != null)
			{
				// Any non-expression type hides the panel; when CurrParam is null the visibility
				// is left unchanged.
				panelMain.Visible = CurrParam.paramType == ParamType.EXPRESSION;
			}
		}
		#endregion

		//Получение состояния объекта.
		public override BasicSettings GetSettings()
		{
			var result = new ConsumptionSettings();

			// The unboxing cast throws if EditValue is null or not an Operators value.
			result.Operator = (Operators)(ContainerEditParam.EditValue);
			if (CurrParam != null)
			{
				result.IsBaseParam = CurrParam.paramType;
				// An expression base stores its field name, while any other type stores the
				// parameter Guid in ExpressionGuid.
				if (CurrParam.paramType == ParamType.EXPRESSION)
				{
					result.BaseParamField = CurrParam.ParamField;
				}
				else
				{
					result.ExpressionGuid = CurrParam.ParamGuid;
				}
			}
			result.ValueOrReestrParam1 = ValueOrReestrParam1;
			// Editor 1 supplies the impulses-per-unit value and editor 2 supplies the coefficient;
			// both casts throw on a value of another type.
			result.NumberOfImpulsesPerUnitVoRP = (ValueOrReestrParam)(repositoryItemValueOrRestrPopupContainerEdit1.EditValue);
			result.CoefficientVoRP = (ValueOrReestrParam)(repositoryItemValueOrRestrPopupContainerEdit2.EditValue);
			result.ValueOrReestrParam2 = ValueOrReestrParam2;
			repositoryItemValueOrRestrPopupContainerEdit2.Refresh();
			return result;
		}
	}
}
