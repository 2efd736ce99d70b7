/*
 * Lets the user choose an application or a PowerShell script as an action, edit its settings and
 * run a test of it. The radio group's value holds an ActionType and decides which settings group
 * is visible. LoadFrom resets the controls and then fills them from an action, and CreateAction
 * builds a new action from them. A test swaps the content for a progress panel and runs the
 * action. Its Error and Completed handlers return to the UI thread, restore the layout and raise
 * TestActionCompleted.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHUserPanel;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AutoGRAPHUserPanel.UI.Form
{
    public partial class ActionSettingsForm : UserControl
    {

        #region Events

        /// <summary>
        /// TestActionStarted fires just before the tested action's Do is called.
        /// TestActionCompleted fires after the layout is restored and testingAction is cleared.
        /// </summary>
        public event EventHandler TestActionStarted;
        public event EventHandler TestActionCompleted;

        #endregion

        /// <summary>
        /// Unboxes EditValue, so it needs the radio group to already hold an ActionType.
        /// FillControls or ClearControls sets one.
        /// </summary>
        protected ActionType SelectedActionType => (ActionType)rgActionTypes.EditValue;

        #region Translatable strings

        /// <summary>
        /// Public fields marked Translatable that supply the radio captions, the progress caption
        /// and the message box texts.
        /// </summary>
        [Translatable]
        public string str_ActionTypeApplication = "Application";

        [Translatable]
        public string str_ActionTypePowerShell = "PowerShell script";

        [Translatable]
        public string str_ActionIsTesting = "Action script is being tested...";

        [Translatable]
        public string str_Successful = "It is highly recommended that you test your actions after making any changes. \n The action was tested successfully.";

        [Translatable]
        public string str_ActionCompleted = "Action Completed";

        [Translatable]
        public string str_ActionError = "Error in Action";

        #endregion


        /// <summary>
        /// Holds the action under test from the Test click until the Completed handler sets it back
        /// to null. The stop handler and completion handler both read it.
        /// </summary>
        private IAction testingAction;

        public ActionSettingsForm ()
        {
            InitializeComponent ();
        }

        /// <summary>
        /// Each radio item's value is an ActionType, which is what lets SelectedActionType cast
        /// EditValue. The default is set only when nothing is selected, so a type chosen earlier by
        /// LoadFrom is kept.
        /// </summary>
        private void FillControls ()
        {
            // Fills the radio group with the types of actions.
            rgActionTypes.Properties.Items.AddRange (new[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem (ActionType.Application, str_ActionTypeApplication),
                new DevExpress.XtraEditors.Controls.RadioGroupItem (ActionType.PowerShell, str_ActionTypePowerShell)
            });

            if (rgActionTypes.EditValue == null)
                rgActionTypes.EditValue = ActionType.Application;
        }

        /// <summary>
        /// Items are added at Load rather than in the constructor, so the captions use the string
        /// field values current at that point.
        /// </summary>
        private void ActionSettingsForm_Load (object sender, EventArgs args)
        {
            FillControls ();
            lblTestingStatus.Caption = str_ActionIsTesting;
        }

        /// <summary>
        /// The designer wires this to both SelectedIndexChanged and EditValueChanged, so setting
        /// EditValue from code also switches the groups. Any type other than PowerShell shows the
        /// application group.
        /// </summary>
        private void rgActionTypes_SelectedIndexChanged (object sender, EventArgs args)
        {
            if (SelectedActionType == ActionType.PowerShell)
            {
                grpApplication.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                grpPowerShell.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                grpApplication.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                grpPowerShell.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// The dialog starts from the current path text and the desktop folder. The text is
        /// replaced only when the user confirms with OK.
        /// </summary>
        private void simpleButtonOpenFileDialog_Click (object sender, EventArgs args)
        {
            var ofd = new OpenFileDialog ();
            ofd.Multiselect = false;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.FileName = txtActionApp.Text;
            ofd.InitialDirectory = Environment.GetFolderPath (Environment.SpecialFolder.Desktop);

            if (ofd.ShowDialog () == DialogResult.OK)
                txtActionApp.Text = ofd.FileName;
        }

        /// <summary>
        /// The progress panel is visible only while a test runs. Clicking it asks the current
        /// action to stop, and the returned task is not awaited.
        /// </summary>
        private void simpleButtonStop_Click (object sender, EventArgs e) => testingAction.StopAsync ();

        /// <summary>
        /// The action may raise Error off the UI thread, so the call re-enters itself through
        /// Invoke before showing the message box. The layout is left for the Completed handler to
        /// restore.
        /// </summary>
        private void testingAction_Error (object sender, UserPanelActionErrorEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke (new Action (() => testingAction_Error (sender, e)));
                return;
            }

            XtraMessageBox.Show (this, e.Message, str_ActionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Uses the same marshalling as the Error handler. The success box appears only when the
        /// run reported no errors, so a failed test shows just the error box.
        /// </summary>
        private void testingAction_ActionComplete (object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke (new Action (() => testingAction_ActionComplete (sender, e)));
                return;
            }

            grpContent.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            lciTestingStatus.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            if (!testingAction.LastExecutionEndedWithErrors)
                XtraMessageBox.Show (this, str_Successful, str_ActionCompleted, MessageBoxButtons.OK, MessageBoxIcon.Information);

            testingAction = null;
            OnTestActionCompleted ();
        }

        /// <summary>
        /// Creates the action based on which one is selected and its settings
        /// </summary>
        public IAction CreateAction ()
        {
            // Any ActionType not listed here yields null.
            switch (SelectedActionType)
            {
                case ActionType.Application:
                    return new ActionApplication
                    {
                        ApplicationPath = txtActionApp.Text,
                        Arguments = txtArguments.Text
                    };

                case ActionType.PowerShell:
                    return new ActionPowerShell
                    {
                        SynchronousExecution = ckSynchronousExecution.Checked,
                        Script = txtPowerShellScript.Text
                    };

                default: return null;
            }
        }
        
        /// <summary>
        /// Clearing first keeps values from a previously loaded action from carrying over. A null
        /// action leaves the Application defaults with empty fields.
        /// </summary>
        public void LoadFrom (IAction action)
        {
            ClearControls ();

            if (action == null)
                return;

            if (action is ActionApplication actApp)
            {
                rgActionTypes.EditValue = ActionType.Application;

                txtActionApp.Text = actApp.ApplicationPath;
                txtArguments.Text = actApp.Arguments;

                return;
            }

            if (action is ActionPowerShell actPS)
            {
                rgActionTypes.EditValue = ActionType.PowerShell;
                ckSynchronousExecution.Checked = actPS.SynchronousExecution;
                txtPowerShellScript.Text = actPS.Script;

                return;
            }
        }


        /// <summary>
        /// Setting EditValue here also fires the visibility switch, so the application group
        /// becomes visible.
        /// </summary>
        private void ClearControls ()
        {
            rgActionTypes.EditValue = ActionType.Application;
            txtActionApp.Text = String.Empty;
            txtArguments.Text = String.Empty;
            ckSynchronousExecution.Checked = false;
            txtPowerShellScript.Text = String.Empty;
        }

        protected virtual void OnTestActionStarted () => TestActionStarted?.Invoke (this, EventArgs.Empty);
        protected virtual void OnTestActionCompleted () => TestActionCompleted?.Invoke (this, EventArgs.Empty);

        /// <summary>
        /// The action is built from the current control values. Handlers are attached before Do, so
        /// events raised during Do are caught. Hiding the content prevents edits while the test
        /// runs.
        /// </summary>
        private void simpleButtonTest_Click (object sender, EventArgs e)
        {
            testingAction = CreateAction ();
            testingAction.Error += testingAction_Error;
            testingAction.Completed += testingAction_ActionComplete;
            grpContent.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            lciTestingStatus.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            OnTestActionStarted ();
            testingAction.Do ();
        }

        /// <summary>
        /// These values are stored as the radio items' values and read back through
        /// SelectedActionType.
        /// </summary>
        protected enum ActionType
        {
            Application,
            PowerShell
        }
    }
}
