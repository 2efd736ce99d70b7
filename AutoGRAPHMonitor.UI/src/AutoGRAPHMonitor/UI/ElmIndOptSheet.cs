using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;

namespace AutoGRAPHMonitor.UI
{
    /// <summary>
    /// The element's sheet: the device's rules (parameter, condition, values, severity), each with its actions and
    /// schedule; the parameter editor offers the device's parameters by the names the monitoring binds rules to. A rule
    /// is added from the editor above the list only when the editor's checks hold: a parameter, a condition and a value
    /// (two for a range).
    /// </summary>
    public class ElmIndOptSheet : ModuleControl
    {
        /// <summary>The conditions a rule may take, by RuleType (LessThan: the value rises above the limit; MoreThan: it falls below).</summary>
        internal static readonly LookUpEditItem[] RuleTypes = new[]
        {
            new LookUpEditItem((int)RuleType.LessThan, ">"),
            new LookUpEditItem((int)RuleType.Equal, "="),
            new LookUpEditItem((int)RuleType.NotEqual, "<>"),
            new LookUpEditItem((int)RuleType.MoreThan, "<"),
            new LookUpEditItem((int)RuleType.Range, "[..]"),
            new LookUpEditItem((int)RuleType.List, "{..}"),
            new LookUpEditItem((int)RuleType.NotList, "!{..}"),
        };

        internal IAutoGRAPHShell Shell;
        internal Dictionary<string, LookUpEditItem[]> LookUpItems;

        private readonly BindingList<RuleSetting> rules = new BindingList<RuleSetting>();
        private readonly GridControl rulesGrid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView rulesView = new GridView();
        private readonly ComboBoxEdit parameterEdit = new ComboBoxEdit { Name = "parameterEdit", Dock = DockStyle.Top };
        private readonly ComboBoxEdit conditionEdit = new ComboBoxEdit { Name = "conditionEdit", Dock = DockStyle.Top };
        private readonly TextEdit value1Edit = new TextEdit { Name = "value1Edit", Dock = DockStyle.Top };
        private readonly TextEdit value2Edit = new TextEdit { Name = "value2Edit", Dock = DockStyle.Top };
        private readonly SpinEdit severityEdit = new SpinEdit { Name = "severityEdit", Dock = DockStyle.Top };
        private readonly SimpleButton addButton = new SimpleButton { Name = "addButton", Text = "+", Dock = DockStyle.Top };
        private readonly SimpleButton removeButton = new SimpleButton { Name = "removeButton", Text = "-", Dock = DockStyle.Top };
        private readonly ActionEditorControl actionEditor = new ActionEditorControl { Dock = DockStyle.Bottom };
        private readonly ScheduleEditorControl scheduleEditor = new ScheduleEditorControl { Dock = DockStyle.Bottom };
        private readonly DXValidationProvider validator = new DXValidationProvider();
        private RuleSetting shown;

        public ElmIndOptSheet()
        {
            rulesGrid.MainView = rulesView;
            rulesView.GridControl = rulesGrid;
            int index = 0;
            foreach (var field in new[] { nameof(RuleSetting.Parameter), nameof(RuleSetting.Condition), nameof(RuleSetting.Value1), nameof(RuleSetting.Value2), nameof(RuleSetting.Severity) })
                rulesView.Columns.Add(new GridColumn { FieldName = field, Caption = field, Visible = true, VisibleIndex = index++ });
            rulesGrid.DataSource = rules;
            conditionEdit.Properties.Items.AddRange(RuleTypes.Select(t => (object)t.Display).ToArray());
            severityEdit.Properties.MinValue = 0;
            severityEdit.Properties.MaxValue = 2;

            validator.SetValidationRule(parameterEdit, new ConditionValidationRule { ConditionOperator = ConditionOperator.IsNotBlank });
            validator.SetValidationRule(conditionEdit, new ConditionValidationRule { ConditionOperator = ConditionOperator.IsNotBlank });
            validator.SetValidationRule(value1Edit, new TextEditPredicateRule(s => !string.IsNullOrWhiteSpace(s)));

            Controls.Add(rulesGrid);
            Controls.AddRange(new Control[] { removeButton, addButton, severityEdit, value2Edit, value1Edit, conditionEdit, parameterEdit });
            Controls.Add(scheduleEditor);
            Controls.Add(actionEditor);

            addButton.Click += (s, e) => AddRule();
            removeButton.Click += (s, e) => { if (rulesView.GetFocusedRow() is RuleSetting rule) rules.Remove(rule); };
            rulesView.FocusedRowChanged += (s, e) => ShowRule(rulesView.GetFocusedRow() as RuleSetting);
            GetControlSettings += OnGetControlSettings;
            SetControlSettings += OnSetControlSettings;
        }

        /// <summary>
        /// The sheet scrolls: its docked editors keep their heights and the rules grid between them at least 150 px.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            AutoScrollMinSize = new System.Drawing.Size(0, Controls.Cast<Control>().Where(c => c != rulesGrid).Sum(c => c.Height) + 150);
            base.OnLayout(e);
        }

        /// <summary>The rules the sheet holds.</summary>
        public IList<RuleSetting> Rules => rules;

        /// <summary>
        /// Adds the rule the editor holds when its checks hold; a rule without a parameter, a condition or its value
        /// (both values for a range) is refused and the editor keeps it.
        /// </summary>
        internal bool AddRule()
        {
            int condition = conditionEdit.SelectedIndex;
            bool range = condition == (int)RuleType.Range;
            if (!validator.Validate() || condition < 0 || (range && string.IsNullOrWhiteSpace(value2Edit.Text)))
                return false;
            var rule = new RuleSetting
            {
                ID = Guid.NewGuid(),
                Parameter = parameterEdit.Text.Trim(),
                Condition = (SwitchCondition)(int)RuleTypes[condition].Value,
                Value1 = ParseValue(value1Edit.Text),
                Value2 = range ? ParseValue(value2Edit.Text) : null,
                Severity = Convert.ToInt32(severityEdit.Value),
                IsDesktop = true,
                Action = new RuleAction { IsJournal = true },
                Schedule = new RuleSettingSchedule(false, Enumerable.Range(0, 7).Select(_ => new RuleSettingScheduleItem(false, int.MaxValue)).ToArray()),
            };
            rules.Add(rule);
            ShowRule(rule);
            parameterEdit.Text = value1Edit.Text = value2Edit.Text = "";
            conditionEdit.SelectedIndex = -1;
            return true;
        }

        /// <summary>A number typed is kept as a number (the rule's comparers are chosen by the value's type), other text as text.</summary>
        static object ParseValue(string text)
        {
            text = text.Trim();
            if (bool.TryParse(text, out bool flag))
                return flag;
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal number))
                return number;
            return text;
        }

        /// <summary>Shows a rule's actions and schedule in their editors (what was shown before is kept in its rule).</summary>
        private void ShowRule(RuleSetting rule)
        {
            KeepShown();
            shown = rule;
            if (rule == null)
                return;
            if (rule.Action == null)
                rule.Action = new RuleAction();
            actionEditor.actionBindingSource.DataSource = rule.Action;
            if (rule.Schedule != null)
                scheduleEditor.ApplySchedule(rule.Schedule);
        }

        private void KeepShown()
        {
            if (shown != null && shown.Schedule != null)
                shown.Schedule = scheduleEditor.GetSchedule();
        }

        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            Shell = e.ShellProvider;
            actionEditor.Initialize(Shell, LookUpItems ?? new Dictionary<string, LookUpEditItem[]>());
            var parameters = Shell.BuildTreeParameters(e.Guid);
            parameterEdit.Properties.Items.Clear();
            parameterEdit.Properties.Items.AddRange(parameters.ParmsTabular.Keys.Union(parameters.ParmsFinal.Keys).ToArray());
            rules.Clear();
            if (e.SettingsObject is ElmIndSettings settings && settings.Rules != null)
                foreach (var rule in settings.Rules)
                    rules.Add(rule);
            ShowRule(rules.FirstOrDefault());
        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            KeepShown();
            if (e.SettingsObject is ElmIndSettings settings)
                settings.Rules = rules.ToList();
        }
    }
}
