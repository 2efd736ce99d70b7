using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;

namespace AutoGRAPHTasksEditor.UI
{
    /// <summary>
    /// The tasks editor's panel: the scheme's tasks (the driver display's tasks), read again from the configuration by LoadTasks.
    /// </summary>
    public class ucMainForm : ModuleControl
    {
        private ListBoxControl lbTasks;

        public ucMainForm()
        {
            InitializeComponent();
        }

        /// <summary>Loads the configuration's tasks (all of them, groups and tasks, in tree order) into the list.</summary>
        public void LoadTasks(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            var tasks = shellProvider.GetElementNodes(ElementType.Tasks, default, true);
            lbTasks.BeginUpdate();
            lbTasks.Items.Clear();
            lbTasks.Items.AddRange(tasks.Cast<object>().ToArray());
            lbTasks.EndUpdate();
        }

        private void InitializeComponent()
        {
            lbTasks = new ListBoxControl();
            SuspendLayout();
            // 
            // lbTasks
            // 
            lbTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            lbTasks.Name = "lbTasks";
            lbTasks.TabIndex = 0;
            // 
            // ucMainForm
            // 
            Controls.Add(lbTasks);
            Name = "ucMainForm";
            Text = "Tasks";
            Size = new System.Drawing.Size(300, 400);
            ResumeLayout(false);
        }
    }
}
