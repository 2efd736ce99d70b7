/*
 * Lets the user edit how each alert severity looks and sounds. GetControlSettings fills the
 * severity combo from the Severity table, binds the grid to the settings' Behaviors and creates
 * the audio player cache. The sound column's two buttons either play the row's file on a
 * background task or pick a new file. GetControlSettings must run before any play click, because
 * both the play task and SetControlSettings use the cache it creates.
 */
namespace AutoGRAPHMonitor.UI
{
    using AGInterfaces;
    using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// Represents the UserControl constituting the module's user interface.
    /// </summary>
    public partial class ModIndAppearance
    : ModuleControl
    {
        internal IAutoGRAPHShell ShellProvider;
        private AudioPlayerCache WindowHandler;
        /// <summary>
        /// Makes sound previews, which run on thread pool tasks, play one at a time, so one
        /// preview's players are disposed before the next starts.
        /// </summary>
        private readonly object WindowHandlerLock = new object();

        public ModIndAppearance()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Event handler called when a collection of settings is being applied to the user control.
        /// </summary>
        /// <param name="sender">The instance which triggered the event.</param>
        /// <param name="e">Event arguments.</param>
        void ModIndAppearance_GetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            // Clearing first stops a repeated settings load from adding the severity entries
            // twice. Each item's value is the entry's Value and its image index is its position,
            // so by default position 1 gives value 1 described as "Medium".
            this.RepositoryItemImageComboBox1.Items.Clear();            
            for (var i = 0; (i
                        <= (this.Severity.Length - 1)); i++)
            {
                this.RepositoryItemImageComboBox1.Items.Add(new ImageComboBoxItem(this.Severity[i].Value, i) { Description = this.Severity[i].Display });
            }
            // The settings object must be a ModIndSettings; otherwise the as cast gives null.
            var Settings = e.SettingsObject as ModIndSettings;
            this.GridControl1.DataSource = Settings.Behaviors;
            // The play task and SetControlSettings both use this cache.
            this.WindowHandler = new AudioPlayerCache(e.ShellProvider);
        }

        /// <summary>
        /// Event handler called when the user control's settings are being retrieved as a collection.
        /// </summary>
        /// <param name="sender">The instance which triggered the event.</param>
        /// <param name="e">Event arguments.</param>
        void ModIndAppearance_SetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            this.WindowHandler.DisposeAll();
        }

        private void ModIndAppearance_Load(object sender, EventArgs e)
        {
            this.RepositoryItemButtonEdit1.Buttons[0].ToolTip = this.str_Play;
            this.RepositoryItemButtonEdit1.Buttons[1].ToolTip = this.str_SelectFile;
        }

        private void RepositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Clicks do nothing unless the focused row is a RuleBehavior. Index 0 is the arrow
            // (play) button and index 1 the plain (select) button, in the order the designer adds
            // them.
            if (this.GridView1.GetFocusedRow() is RuleBehavior Behavior)
            {
                switch (e.Button.Index)
                {
                    case 0:
                        {
                            if (!string.IsNullOrEmpty(Behavior.SoundFile))
                            {
                                // PlayAndWait blocks, so it runs off the UI thread to keep the
                                // form responsive.
                                Task.Factory.StartNew(PlaySound);
                            }
                            break;
                        }
                    case 1:
                        {
                            if (!string.IsNullOrEmpty(Behavior.SoundFile))
                            {
                                // Opens the dialog in the current file's folder; this is skipped
                                // when there is no path yet.
                                this.OpenFileDialog1.InitialDirectory = Path.GetDirectoryName(Behavior.SoundFile);
                            }
                            this.OpenFileDialog1.FileName = Behavior.SoundFile;
                            if ((this.OpenFileDialog1.ShowDialog() == DialogResult.OK))
                            {
                                Behavior.SoundFile = this.OpenFileDialog1.FileName;
                                // Rebinding the same source makes the grid show the new path
                                // stored in the row object.
                                var dataSource = this.GridControl1.DataSource;
                                this.GridControl1.DataSource = null;
                                this.GridControl1.DataSource = dataSource;
                            }

                            break;
                        }
                }
            }

            void PlaySound()
            {
                lock (this.WindowHandlerLock)
                {
                    // Disposing before and after means each preview starts and ends with no
                    // players held.
                    this.WindowHandler.DisposeAll();
                    this.WindowHandler.PlayAndWait(Behavior.SoundFile);
                    this.WindowHandler.DisposeAll();
                }
            }
        }
    }
}
