/*
 * Edits an integer parameter through a DevExpress SpinEdit with fractional input turned off. The
 * constructor sets the spin bounds to the smallest Min and the largest Max across all
 * Restrictions. When there are two or more ranges, each value change is checked against them, and
 * a value that falls in a gap between ranges is moved to the nearest range boundary before
 * OnValueChanged fires. GetStringValue passes the spin value to the parameter for formatting.
 * ParameterDescription adds the ranges, sorted by Min, in brackets.
 */
using System;
using System.Linq;
using System.Text;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors.Controls;


namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    /// <summary>
    /// Контрол для целочисленного параметра
    /// </summary>
    public class IntParameterControl : ParameterControl
    {
        private readonly IntParameter _parameter;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SpinEdit spinEdit;

        /// <summary>
        /// Для переводов. Используй с параметрами
        /// </summary>
        [Obsolete("Для переводов. Используй с параметрами", true)]
        public IntParameterControl()
        {
            InitializeComponent();
        }

        public IntParameterControl(IntParameter parameter)
            : base(parameter)
        {
            InitializeComponent();
            _parameter = parameter;
            // The spinner steps in whole numbers only, which matches the int casts in
            // SpinEditValueChanged and GetStringValue.
            spinEdit.Properties.IsFloatValue = false;
            // Если список валидных диапазонов не пуст, рассчитываем
            // минимальную и максимальную границы редактируемого
            // целочисленного значения
            if (_parameter.Restrictions.Any())
            {
                // инициализируем минимальные и максимальные
                // значения первым диапазоном
                var minValue = _parameter.Restrictions[0].Min;
                var maxValue = _parameter.Restrictions[0].Max;

                // если в списке валидных диапазонов больше 1 элемента,
                // проходим в цикле по всем, начиная со второго
                foreach (var restriction in _parameter.Restrictions.Skip(1))
                {
                    // если минимум очередного элемента диапазонов меньше 
                    // минимального значения, минимальному значению присваиваем 
                    // минимум из элемента диапазона, аналогично с максимумом
                    if (restriction.Min < minValue)
                    {
                        minValue = restriction.Min;
                    }
                    if (restriction.Max > maxValue)
                    {
                        maxValue = restriction.Max;
                    }
                }
                #region Назначаем редактору границы валидных значений
                // Example: ranges 1..5 and 10..20 give bounds 1..20. Values 6..9 can still be
                // entered here and are handled in SpinEditValueChanged. With no ranges, the editor
                // keeps its own bounds.
                spinEdit.Properties.MinValue = (decimal)minValue;
                spinEdit.Properties.MaxValue = (decimal)maxValue;
                #endregion
            }
        }

        private void SpinEditValueChanged(object sender, EventArgs e)
        {
            // Если список разрешенных интервалов значений параметра 
            // содержит не более одного элемента, только сообщаем об изменении значения
            if (_parameter.Restrictions.Count <= 1)
            {
                // With one range, the spin bounds already match the allowed set. With none,
                // nothing is restricted, so no snapping is needed.
                OnValueChanged();
                return;
            }

            // получаем текущее значение из контрола
            var currentValue = (int) spinEdit.Value;

            // проверяем, не попадает ли текущее значение в допустимый
            // диапазон значений параметра, если попадает, то просто вызовется
            // событие OnValueChanged, если нет, то алгоритм попытается
            // переключиться на ближайший диапазон значений
            if (!_parameter.Restrictions.Any(r => r.Min.CompareTo(currentValue) <= 0 && currentValue.CompareTo(r.Max) <= 0))
            {
                // Setting Value raises EditValueChanged again, so this handler runs once more with
                // the boundary value, which lies inside a range.
                spinEdit.Value = GetNearestInRestrictions(currentValue);
            }

            OnValueChanged();
        }

        /// <summary>
        /// Finds the closest boundary. For a range above the value, the distance is Min minus the
        /// value; otherwise it is the value minus Max. The boundary with the smallest positive
        /// distance wins, and on a tie the first one found stays. Example: for ranges 1..5 and
        /// 10..20, value 7 gives distances 2 and 3 and returns 5, while value 8 gives 3 and 2 and
        /// returns 10.
        /// </summary>
        private int GetNearestInRestrictions(int currentValue)
        {
            var minDistantion = long.MaxValue;
            // This first Min is returned only when no range gives a positive distance, which means
            // the value lies inside some range.
            var nearestMin = _parameter.Restrictions[0].Min;
            foreach (var restriction in _parameter.Restrictions)
            {
                long d;
                if (currentValue.CompareTo(restriction.Min) < 0)
                {
                    d = restriction.Min - currentValue;
                    if ((d > 0) && (d < minDistantion))
                    {
                        minDistantion = d;
                        nearestMin = restriction.Min;
                    }
                }
                else
                {
                    d = currentValue - restriction.Max;
                    if ((d > 0) && (d < minDistantion))
                    {
                        minDistantion = d;
                        nearestMin = restriction.Max;
                    }
                }
            }

            return nearestMin;
        }

        public override string GetStringValue()
        {
            // The parameter decides the text form of the integer.
            return _parameter.GetStringValue((int) spinEdit.Value);
        }

        public override string ParameterDescription
        {
            get
            {
                // Example: ranges 10..20 and 1..5 add a line break and then "[1..5, 10..20]".
                return base.ParameterDescription + GetValidRestrictionsDescription();
            }
        }

        private string GetValidRestrictionsDescription()
        {
            if (!_parameter.Restrictions.Any())
                return string.Empty;

            var validValuesStringBuilder = new StringBuilder();
            validValuesStringBuilder.AppendLine();
            validValuesStringBuilder.Append("[");
            var i = 0;
            foreach (var restriction in _parameter.Restrictions.OrderBy(t => t.Min))
            {
                // A separator goes before every entry except the first.
                if (i > 0)
                {
                    validValuesStringBuilder.Append(", ");
                }
                // A range of a single value prints as one number, so 7..7 becomes "7".
                if (restriction.Min == restriction.Max)
                {
                    validValuesStringBuilder.Append(restriction.Min.ToString());
                }
                else
                {
                    validValuesStringBuilder.Append(restriction.Min);
                    validValuesStringBuilder.Append("..");
                    validValuesStringBuilder.Append(restriction.Max);
                }
                i++;
            }
            validValuesStringBuilder.Append("]");
            return validValuesStringBuilder.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.spinEdit = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spinEdit
            // 
            this.spinEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit.Location = new System.Drawing.Point(0, 0);
            this.spinEdit.Name = "spinEdit";
            this.spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit.Size = new System.Drawing.Size(244, 20);
            this.spinEdit.TabIndex = 0;
            this.spinEdit.EditValueChanged += SpinEditValueChanged;
            // 
            // IntParameterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spinEdit);
            this.Name = "IntParameterControl";
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected override IXtraResizableControl XtraResizableControl
        {
            get { return spinEdit; }
        }
    }
}
