using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management.Instrumentation;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;

using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;

namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// Schedule panel: the devices of the loaded rule file, one row each with its rule cards drawn
    /// by the chosen painter (standard, compact, narrow), and the check of the rules against the
    /// trips of the devices.
    /// </summary>
    public class MainPanel : ModuleControl
    {
        [Translatable]
        public string str_Open = "Open";
        [Translatable]
        public string str_Check = "Check";
        [Translatable]
        public string str_Standard = "Standard";
        [Translatable]
        public string str_Compact = "Compact";
        [Translatable]
        public string str_Narrow = "Narrow";

        public IAutoGRAPHShell shellProvider;

        internal RuleSourceBase ruleSource = new RuleSourceFile();
        internal SCFile file;
        internal RulePainterBase painter = new RulePainterStandard();
        internal RuleChecker checker;
        internal readonly HashSet<Guid> selectedRules = new HashSet<Guid>();

        internal readonly ListBox rows = new ListBox();
        internal readonly ToolStripButton btnOpen = new ToolStripButton();
        internal readonly ToolStripButton btnCheck = new ToolStripButton();
        internal readonly ToolStripComboBox cbPainter = new ToolStripComboBox();
        internal readonly ToolStripLabel lbState = new ToolStripLabel();

        /// <summary>
        /// Width of the device name left of the rule cards.
        /// </summary>
        const int NameWidth = 120;

        static readonly XmlSerializer serializer = new XmlSerializer(typeof(SCFile), new[] { typeof(SCRuleSimple), typeof(SCRuleBatch) });

        public MainPanel()
        {
            Text = "Schedule control";
            rows.Dock = DockStyle.Fill;
            rows.DrawMode = DrawMode.OwnerDrawVariable;
            rows.IntegralHeight = false;
            rows.MeasureItem += (s, e) => e.ItemHeight = painter.GetRowHeight((SCContainer)rows.Items[e.Index]);
            rows.DrawItem += rows_DrawItem;
            rows.MouseMove += rows_MouseMove;
            rows.MouseClick += rows_MouseClick;

            cbPainter.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPainter.SelectedIndexChanged += (s, e) => SetPainter(cbPainter.SelectedIndex);
            btnOpen.Click += (s, e) => OpenRules();
            btnCheck.Click += (s, e) => CheckRules();

            var bar = new ToolStrip();
            bar.Items.AddRange(new ToolStripItem[] { btnOpen, btnCheck, cbPainter, lbState });
            Controls.Add(rows);
            Controls.Add(bar);
            RefreshText();
            // The shell hands its provider after construction, so the settings are read again once shown.
            Load += (s, e) => RefreshText();
        }

        /// <summary>
        /// Texts of the panel and the date format of the cards from the module's settings.
        /// </summary>
        public void RefreshText()
        {
            btnOpen.Text = str_Open;
            btnCheck.Text = str_Check;
            int painterIndex = cbPainter.SelectedIndex;
            cbPainter.Items.Clear();
            cbPainter.Items.AddRange(new object[] { str_Standard, str_Compact, str_Narrow });
            cbPainter.SelectedIndex = painterIndex < 0 ? 0 : painterIndex;

            ModIndSettings settings = GetSettings();
            if (settings != null && !string.IsNullOrEmpty(settings.dateTimeFormat))
                painter.timeFormat = settings.dateTimeFormat;
            rows.Invalidate();
        }

        /// <summary>
        /// Joins the devices and geofences of the rule file to the element tree: containers and
        /// rules get their nodes (and so their names) by ID.
        /// </summary>
        public void RefreshGroups()
        {
            if (file == null || shellProvider == null)
                return;
            Dictionary<Guid, ENode> devices = Nodes(ElementType.Device);
            Dictionary<Guid, ENode> geoFences = Nodes(ElementType.GeoFence);
            foreach (SCContainer container in file.Containers)
            {
                devices.TryGetValue(container.IDDevice, out container.Item);
                foreach (SCRuleSimple rule in container.Rules.OfType<SCRuleSimple>().Concat(container.Rules.OfType<SCRuleBatch>().SelectMany(b => b.Rules)))
                    geoFences.TryGetValue(rule.IDGF, out rule.Item);
            }
            FillRows();
        }

        /// <summary>
        /// Checks the loaded rules again against the trips.
        /// </summary>
        public void RefreshModuleScheduleControl()
        {
            CheckRules();
        }

        /// <summary>
        /// Stops the rule check the panel runs and lets it go.
        /// </summary>
        public void DisposeScheduler()
        {
            if (checker == null)
                return;
            checker.CancelAsync();
            checker.OnUpdateStateProgress -= checker_OnUpdateStateProgress;
            checker = null;
        }

        /// <summary>
        /// Lets the user choose a rule file and loads it.
        /// </summary>
        internal void OpenRules()
        {
            RSFileResult result = ruleSource.Load();
            if (result == null)
                return;
            using (var stream = new MemoryStream(result.Content))
                file = (SCFile)serializer.Deserialize(stream);
            foreach (SCContainer container in file.Containers)
                container.ResortRules();
            selectedRules.Clear();
            FillRows();
            RefreshGroups();
        }

        /// <summary>
        /// Starts the check of the loaded rules over the file's period; null when there is nothing
        /// to check, a check is running, or the scheme lacks the modules the check needs (told in
        /// the state label).
        /// </summary>
        internal Task<bool> CheckRules()
        {
            if (file == null || (checker != null && checker.InProgress))
                return null;
            if (checker == null)
            {
                checker = new RuleChecker(shellProvider);
                checker.OnUpdateStateProgress += checker_OnUpdateStateProgress;
            }
            Task<bool> task;
            try
            {
                ModIndSettings settings = GetSettings();
                task = checker.UpdateStatesAsync(file.Containers, file.StartDate.ToUniversalTime(), file.EndDate.ToUniversalTime(), settings == null ? null : settings.parameterName);
            }
            catch (InstanceNotFoundException ex)
            {
                lbState.Text = ex.Message;
                return null;
            }
            task.ContinueWith(t => OnUI(() =>
            {
                if (t.IsFaulted)
                    lbState.Text = t.Exception.GetBaseException().Message;
                rows.Invalidate();
            }));
            return task;
        }

        void checker_OnUpdateStateProgress(int done, int total)
        {
            OnUI(() => lbState.Text = done + "/" + total);
        }

        /// <summary>
        /// Runs the action on the panel's thread; a panel not shown (or gone) has nothing to update.
        /// </summary>
        void OnUI(Action action)
        {
            if (!IsHandleCreated || IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        ModIndSettings GetSettings()
        {
            IAutoGRAPHSettings[] settings = shellProvider == null ? null : shellProvider.GetMySettings(SettingsType.Individual, ElementType.Module);
            return settings == null ? null : settings.OfType<ModIndSettings>().FirstOrDefault();
        }

        Dictionary<Guid, ENode> Nodes(ElementType element)
        {
            Dictionary<Guid, GroupOrElementInfo> infos = shellProvider.GetElementGuids(element);
            return infos == null ? new Dictionary<Guid, ENode>() : infos.Values.ToDictionary(i => i.GUID, i => new ENode(i, null));
        }

        void SetPainter(int index)
        {
            RulePainterBase next = index == 1 ? new RulePainterCompact() : index == 2 ? new RulePainterNarrow() : new RulePainterStandard();
            next.timeFormat = painter.timeFormat;
            painter = next;
            FillRows();
        }

        /// <summary>
        /// Row heights are measured when the rows are added, so a new file or painter fills them anew.
        /// </summary>
        void FillRows()
        {
            rows.BeginUpdate();
            rows.Items.Clear();
            if (file != null)
                rows.Items.AddRange(file.Containers.ToArray<object>());
            rows.EndUpdate();
        }

        void rows_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
            if (e.Index < 0)
                return;
            var container = (SCContainer)rows.Items[e.Index];
            e.Graphics.DrawString(container.Name, rows.Font, SystemBrushes.WindowText, new RectangleF(e.Bounds.Left, e.Bounds.Top + 2, NameWidth, e.Bounds.Height));
            painter.DrawRules(e.Graphics, new Rectangle(e.Bounds.Left + NameWidth, e.Bounds.Top, e.Bounds.Width - NameWidth, e.Bounds.Height), container, selectedRules);
        }

        SCRuleSimple RuleAt(Point pt)
        {
            int index = rows.IndexFromPoint(pt);
            return index < 0 ? null : painter.GetRuleByPixel((SCContainer)rows.Items[index], pt);
        }

        void rows_MouseMove(object sender, MouseEventArgs e)
        {
            SCRuleSimple rule = RuleAt(e.Location);
            if (rule == painter.hoverRule)
                return;
            painter.hoverRule = rule;
            rows.Invalidate();
        }

        /// <summary>
        /// A click on a card selects it or takes it out of the selection.
        /// </summary>
        void rows_MouseClick(object sender, MouseEventArgs e)
        {
            SCRuleSimple rule = RuleAt(e.Location);
            if (rule == null)
                return;
            if (!selectedRules.Remove(rule.ID))
                selectedRules.Add(rule.ID);
            rows.Invalidate();
        }
    }
}
