using System;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces.UI;
using DevExpress.XtraEditors;

namespace SelriMex.Settings
{
    /// <summary>
    /// The sync's connection sheet in the options window: the dispatch database's data source, login and password,
    /// what is synchronised and how often. Its captions are hidden strings the module does not hold: each is a visible
    /// placeholder, the name of what it labels.
    /// </summary>
    public class ModComConnectionSheet : ModuleControl
    {
        private TextEdit textEdit_DataSource;
        private TextEdit textEdit_Login;
        private TextEdit textEdit_Password;
        private CheckEdit checkEdit_Routes;
        private CheckEdit checkEdit_CheckPoints;
        private CheckEdit checkEdit_Vehicles;
        private SpinEdit spinEdit_Period;

        public ModComConnectionSheet()
        {
            InitializeComponent();
        }

        private void ModComConnectionSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ModComSettings;
            if (settings == null)
                return;
            textEdit_DataSource.Text = settings.ConnectionString;
            textEdit_Login.Text = settings.Login;
            textEdit_Password.Text = settings.Password;
            checkEdit_Routes.Checked = settings.SyncRoutes;
            checkEdit_CheckPoints.Checked = settings.SyncCheckPoints;
            checkEdit_Vehicles.Checked = settings.SyncVehicles;
            spinEdit_Period.Value = settings.SyncPeriod;
        }

        private void ModComConnectionSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ModComSettings;
            if (settings == null)
                return;
            settings.ConnectionString = textEdit_DataSource.Text;
            settings.Login = textEdit_Login.Text;
            settings.Password = textEdit_Password.Text;
            settings.SyncRoutes = checkEdit_Routes.Checked;
            settings.SyncCheckPoints = checkEdit_CheckPoints.Checked;
            settings.SyncVehicles = checkEdit_Vehicles.Checked;
            settings.SyncPeriod = (int)spinEdit_Period.Value;
        }

        private void InitializeComponent()
        {
            textEdit_DataSource = new TextEdit { Name = "textEdit_DataSource" };
            textEdit_Login = new TextEdit { Name = "textEdit_Login" };
            textEdit_Password = new TextEdit { Name = "textEdit_Password" };
            textEdit_Password.Properties.UseSystemPasswordChar = true;
            checkEdit_Routes = new CheckEdit { Name = "checkEdit_Routes" };
            checkEdit_Routes.Properties.Caption = "[SyncRoutes]";
            checkEdit_CheckPoints = new CheckEdit { Name = "checkEdit_CheckPoints" };
            checkEdit_CheckPoints.Properties.Caption = "[SyncCheckPoints]";
            checkEdit_Vehicles = new CheckEdit { Name = "checkEdit_Vehicles" };
            checkEdit_Vehicles.Properties.Caption = "[SyncVehicles]";
            spinEdit_Period = new SpinEdit { Name = "spinEdit_Period" };
            spinEdit_Period.Properties.IsFloatValue = false;
            spinEdit_Period.Properties.MaxValue = 86400;

            SuspendLayout();
            var labels = new[] { "[ConnectionString]", "[Login]", "[Password]", "[SyncPeriod]" };
            Control[] edits = { textEdit_DataSource, textEdit_Login, textEdit_Password, spinEdit_Period };
            for (int i = 0; i < edits.Length; i++)
            {
                Controls.Add(new LabelControl { Text = labels[i], Location = new Point(8, 11 + i * 28), AutoSize = true });
                edits[i].Location = new Point(160, 8 + i * 28);
                edits[i].Size = new Size(220, 20);
                Controls.Add(edits[i]);
            }
            CheckEdit[] checks = { checkEdit_Routes, checkEdit_CheckPoints, checkEdit_Vehicles };
            for (int i = 0; i < checks.Length; i++)
            {
                checks[i].Location = new Point(8, 124 + i * 26);
                checks[i].Size = new Size(372, 20);
                Controls.Add(checks[i]);
            }
            Name = "ModComConnectionSheet";
            Text = "[ModComConnectionSheet]";
            Size = new Size(400, 210);
            GetControlSettings += ModComConnectionSheet_GetControlSettings;
            SetControlSettings += ModComConnectionSheet_SetControlSettings;
            ResumeLayout(false);
        }
    }
}
