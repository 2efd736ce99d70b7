/*
 * Shows a settings screen for notification delivery. Users can choose the default server or a
 * custom SMTP server and send a test message through the selected channel. Most editors are
 * data-bound to properties of the settings object in bs, so edits flow into it without explicit
 * copying. When settings are loaded, and whenever the server choice radio changes,
 * SetCustomServerEnabled switches the custom-server fields on or off and locks the channel
 * selector. A test send runs asynchronously. The server group stays disabled until OnSendCompleted
 * returns to the UI thread and reports either success or the error text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using ValviVia;

namespace AutoGRAPHMonitor.UI
{
    /// <summary>
    /// Provides a control on a AutoGRAPH Monitor module screen
    /// </summary>
    public class ModIndNotify : ModuleControl
    {
        
        /// <summary>
        /// Passed unchanged to SenderViaBase.GetSenderBySettings when a test message is sent; this
        /// file never assigns it, so it must be set before the send button is clicked.
        /// </summary>
        internal IAutoGRAPHShell AutoGraphShell;


        /// <summary>
        /// Designer container for the components on the screen
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The layout manager for the screen
        /// </summary>
        private LayoutControl layoutControl;

        /// <summary>
        /// Bound to a settings property like the other server editors; its layout item is enabled
        /// and disabled together with the server field in SetCustomServerEnabled.
        /// </summary>
        private CheckEdit serverOptionCheckEdit;


        /// <summary>
        /// Test message recipient box
        /// </summary>
        private TextEdit recipientTextEdit;

        /// <summary>
        /// Its Click event is wired to OnSendTestClick in InitializeComponent.
        /// </summary>
        private SimpleButton sendTestButton;


        /// <summary>
        /// Password input box
        /// </summary>
        private TextEdit passwordTextEdit;


        /// <summary>
        /// Username input box
        /// </summary>
        private TextEdit userNameTextEdit;


        /// <summary>
        /// SMTP Port input box
        /// </summary>
        private SpinEdit portSpinEdit;


        /// <summary>
        /// SMTP server input box
        /// </summary>
        private TextEdit serverTextEdit;


        /// <summary>
        /// Sender address input box
        /// </summary>
        private TextEdit senderTextEdit;


        /// <summary>
        /// Default or custom server select box
        /// </summary>
        private RadioGroup serverChoiceRadioGroup;

        /// <summary>
        /// The layout item for al items on the screen
        /// </summary>
        private LayoutControlGroup rootGroup;


        /// <summary>
        /// The layout group for the server settings
        /// </summary>
        private LayoutControlGroup serverGroup;


        /// <summary>
        /// The layout item associated with the sender email field
        /// </summary>
        private LayoutControlItem senderItem;


        /// <summary>
        /// The layout item associated with the SMTP server field
        /// </summary>
        private LayoutControlItem serverItem;


        /// <summary>
        /// The layout item associated with the SMTP port field
        /// </summary>
        private LayoutControlItem portItem;


        /// <summary>
        /// The layout item associated with the username field
        /// </summary>
        private LayoutControlItem userNameItem;


        /// <summary>
        /// The layout item associated with the password field
        /// </summary>
        private LayoutControlItem passwordItem;


        /// <summary>
        /// The layout item associated with the server choice field
        /// </summary>
        private LayoutControlItem serverChoiceItem;


        /// <summary>
        /// The layout item associated with the send test message button
        /// </summary>
        private LayoutControlItem sendTestItem;


        /// <summary>
        /// The layout item associated with the test message recipient field
        /// </summary>
        private LayoutControlItem recipientItem;


        /// <summary>
        /// The layout item associated with the server option checkbox
        /// </summary>
        private LayoutControlItem serverOptionItem;


        /// <summary>
        /// Masked input box
        /// </summary>
        private TextEdit secretTextEdit;


        /// <summary>
        /// The tabs on the screen
        /// </summary>
        private TabbedControlGroup tabs;


        /// <summary>
        /// The tab page
        /// </summary>
        private LayoutControlGroup extraTab;


        /// <summary>
        /// The layout item associated with the masked input field
        /// </summary>
        private LayoutControlItem secretItem;


        /// <summary>
        /// The hint label
        /// </summary>
        private LabelControl hintLabel;


        /// <summary>
        /// The layout item associated with the hint label
        /// </summary>
        private LayoutControlItem hintItem;


        /// <summary>
        /// The option checkbox on the tab page
        /// </summary>
        private CheckEdit extraOptionCheckEdit;


        /// <summary>
        /// The layout item associated with the option checkbox on the tab page
        /// </summary>
        private LayoutControlItem extraOptionItem;


        /// <summary>
        /// The channel list box
        /// </summary>
        private ImageComboBoxEdit channelComboBox;


        /// <summary>
        /// The layout item associated with the channel list box
        /// </summary>
        private LayoutControlItem channelItem;
        
        /// <summary>
        /// Symbol images
        /// </summary>
        private ImageCollection channelImages;

        
        /// <summary>
        /// Message shown when the test message has been sent
        /// </summary>
        [Translatable]
        public string str_Sent = StringResourceCache.LookupString(3672);
        /// <summary>
        /// Translatable message text
        /// </summary>
        [Translatable]
        public string str_SendError = StringResourceCache.LookupString(3774);
        /// <summary>
        /// Translatable message text
        /// </summary>
        [Translatable]
        public string str_ServerError = StringResourceCache.LookupString(3728);
        

        /// <summary>
        /// Initializes an instance of the class
        /// </summary>       
        public ModIndNotify()
        {
            // Builds the layout, binds editors to bs and subscribes the Load, GetControlSettings,
            // SetControlSettings, click and EditValueChanging handlers used below.
            InitializeComponent();
        }

        /// <summary>
        /// Sets initial values on the control
        /// </summary>
        private void OnControlLoad(object sender, EventArgs e)
        {
            // In the designer there are no real settings, so the default channel is only applied
            // at run time.
            if ( DesignMode ) return;

            // Selects the combo item whose value is 2, the second entry in the item list;
            // SetCustomServerEnabled forces the same value, so both paths start from the same
            // channel.
            channelComboBox.EditValue = 2;
        }


        /// <summary>
        /// Loads module config from the provided object
        /// </summary>
        private void OnGetControlSettings(object sender,
            ControlSettingsEventArgs e)
        {
            // A null or foreign settings object is replaced by a fresh ModIndSettings, so the
            // screen then reflects that object's default for SMTPUseCustomServer instead of
            // failing.
            ModIndSettings settings = e.SettingsObject as ModIndSettings;
            if ( settings == null ) settings = new ModIndSettings();
            SetCustomServerEnabled(settings.SMTPUseCustomServer);
        }


        /// <summary>
        /// Loads module config into the provided object
        /// </summary>
        private void OnSetControlSettings(object sender,
            ControlSettingsEventArgs e)
        {
        }

        /// <summary>
        /// Sends a test message to the entered recipient
        /// </summary>
        private void OnSendTestClick(object sender, EventArgs e)
        {
            // The sender is chosen from the settings currently held in bs.DataSource, so unsaved
            // edits in the bound editors already take part in the test.
            SenderViaBase messageSender = SenderViaBase.GetSenderBySettings(AutoGraphShell, bs.DataSource as ModIndSettings);
            // Disabling the whole group, which contains the send button, blocks a second send
            // until OnSendCompleted re-enables it.
            serverGroup.Enabled = false;
            // Builds one notification with the combo's channel value and a single recipient taken
            // from the text box; the body embeds the current time formatted with a resource format
            // string. The returned task is continued by OnSendCompleted.
            messageSender.Send(new NotifyItem((ChannelType)channelComboBox.EditValue,
                                    new string[] { recipientTextEdit.Text },
                                    new PreparedMessage(StringResourceCache.LookupString(3826),
                                                        $"{StringResourceCache.LookupString(3777)}{DateTime.Now.ToString(StringResourceCache.LookupString(3390))}{StringResourceCache.LookupString(3338)}",
                                                        null,
                                                        null)))
              .ContinueWith(OnSendCompleted);
        }

        /// <summary>
        /// Runs as a task continuation, so it may execute off the UI thread; all control access is
        /// therefore marshalled through Invoke.
        /// </summary>
        private object OnSendCompleted(Task<string> task)
        {
            // Picks the most specific exception message available, going up to two InnerException
            // levels deep. If the task did not fault, the string result of Send is used as the
            // error text; a null or empty result means success.
            string error = task.Exception?.InnerException?.InnerException?.Message ?? task.Exception?.InnerException?.Message ?? task.Exception?.Message ?? task.Result;
            // Invoke blocks until the UI delegate finishes; the Action returns nothing, so the
            // object passed back to the continuation is null.
            return this.Invoke(new Action(() =>
                                              {
                                                  // Re-enabled before any message box, so the screen
                                                  // is usable again whether the send succeeded or
                                                  // failed.
                                                  serverGroup.Enabled = true;
                                                  if ( !string.IsNullOrEmpty(error) )
                                                  {
                                                      XtraMessageBox.Show(error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                      return;
                                                  }
                                                  // str_Sent is used as a format string whose
                                                  // placeholder receives the recipient text.
                                                  XtraMessageBox.Show(string.Format(str_Sent, recipientTextEdit.Text), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                              }));
        }


        /// <summary>
        /// Sets whether the custom SMTP server settings are enabled or not
        /// </summary>
        private void SetCustomServerEnabled(bool enabled)
        {
            // The chained assignment applies the same flag to both the server option checkbox item
            // and the server field item.
            serverOptionItem.Enabled = serverItem.Enabled = enabled;
            passwordItem.Enabled = enabled;
            userNameItem.Enabled = enabled;
            portItem.Enabled = enabled;
            senderItem.Enabled = enabled;
            // With a custom server the channel is reset to value 2 and then disabled, so a test
            // can only use that channel while custom settings are active.
            if ( enabled ) channelComboBox.EditValue = 2;
            channelComboBox.Enabled = !enabled;
        }

        /// <summary>
        /// Changes enabled state of SMTP server settings based on user preferences
        /// </summary>
        private void OnServerChoiceChanging(object sender, ChangingEventArgs e)
        {
            // EditValueChanging fires before the edit value is committed, so the new value comes
            // from the event args; any non-bool value, including null, counts as the
            // default-server choice.
            SetCustomServerEnabled(e.NewValue is bool && (bool)e.NewValue);
        }

        /// <summary>
        /// Releases the resources used by the control
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns channelImages, which was created with it, so disposing the container
            // releases the image collection; child controls are disposed through the base control.
            if ( disposing && components != null ) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// All BeginInit and SuspendLayout calls are balanced by EndInit and ResumeLayout at the
        /// end, so properties are applied as one batch. Channel items map a value to an image
        /// index; for example, value 8 shows image 0. The port spinner is limited to 1 through
        /// 65000, and the radio items carry the values false and true that OnServerChoiceChanging
        /// reads.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ModIndNotify));
            layoutControl = new LayoutControl();
            channelComboBox = new ImageComboBoxEdit();
            channelImages = new ImageCollection(components);
            extraOptionCheckEdit = new CheckEdit();
            hintLabel = new LabelControl();
            secretTextEdit = new TextEdit();
            serverOptionCheckEdit = new CheckEdit();
            recipientTextEdit = new TextEdit();
            sendTestButton = new SimpleButton();
            passwordTextEdit = new TextEdit();
            userNameTextEdit = new TextEdit();
            portSpinEdit = new SpinEdit();
            serverTextEdit = new TextEdit();
            senderTextEdit = new TextEdit();
            serverChoiceRadioGroup = new RadioGroup();
            rootGroup = new LayoutControlGroup();
            serverGroup = new LayoutControlGroup();
            senderItem = new LayoutControlItem();
            serverItem = new LayoutControlItem();
            portItem = new LayoutControlItem();
            userNameItem = new LayoutControlItem();
            passwordItem = new LayoutControlItem();
            serverChoiceItem = new LayoutControlItem();
            sendTestItem = new LayoutControlItem();
            recipientItem = new LayoutControlItem();
            serverOptionItem = new LayoutControlItem();
            channelItem = new LayoutControlItem();
            tabs = new TabbedControlGroup();
            extraTab = new LayoutControlGroup();
            secretItem = new LayoutControlItem();
            hintItem = new LayoutControlItem();
            extraOptionItem = new LayoutControlItem();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)channelComboBox.Properties).BeginInit();
            ((ISupportInitialize)channelImages).BeginInit();
            ((ISupportInitialize)extraOptionCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)secretTextEdit.Properties).BeginInit();
            ((ISupportInitialize)serverOptionCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)recipientTextEdit.Properties).BeginInit();
            ((ISupportInitialize)passwordTextEdit.Properties).BeginInit();
            ((ISupportInitialize)userNameTextEdit.Properties).BeginInit();
            ((ISupportInitialize)portSpinEdit.Properties).BeginInit();
            ((ISupportInitialize)serverTextEdit.Properties).BeginInit();
            ((ISupportInitialize)senderTextEdit.Properties).BeginInit();
            ((ISupportInitialize)serverChoiceRadioGroup.Properties).BeginInit();
            ((ISupportInitialize)rootGroup).BeginInit();
            ((ISupportInitialize)serverGroup).BeginInit();
            ((ISupportInitialize)senderItem).BeginInit();
            ((ISupportInitialize)serverItem).BeginInit();
            ((ISupportInitialize)portItem).BeginInit();
            ((ISupportInitialize)userNameItem).BeginInit();
            ((ISupportInitialize)passwordItem).BeginInit();
            ((ISupportInitialize)serverChoiceItem).BeginInit();
            ((ISupportInitialize)sendTestItem).BeginInit();
            ((ISupportInitialize)recipientItem).BeginInit();
            ((ISupportInitialize)serverOptionItem).BeginInit();
            ((ISupportInitialize)channelItem).BeginInit();
            ((ISupportInitialize)tabs).BeginInit();
            ((ISupportInitialize)extraTab).BeginInit();
            ((ISupportInitialize)secretItem).BeginInit();
            ((ISupportInitialize)hintItem).BeginInit();
            ((ISupportInitialize)extraOptionItem).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(channelComboBox);
            layoutControl.Controls.Add(extraOptionCheckEdit);
            layoutControl.Controls.Add(hintLabel);
            layoutControl.Controls.Add(secretTextEdit);
            layoutControl.Controls.Add(serverOptionCheckEdit);
            layoutControl.Controls.Add(recipientTextEdit);
            layoutControl.Controls.Add(sendTestButton);
            layoutControl.Controls.Add(passwordTextEdit);
            layoutControl.Controls.Add(userNameTextEdit);
            layoutControl.Controls.Add(portSpinEdit);
            layoutControl.Controls.Add(serverTextEdit);
            layoutControl.Controls.Add(senderTextEdit);
            layoutControl.Controls.Add(serverChoiceRadioGroup);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = StringResourceCache.LookupString(3191);
            layoutControl.Root = rootGroup;
            layoutControl.Size = new Size(615, 628);
            layoutControl.TabIndex = 1;
            layoutControl.Text = StringResourceCache.LookupString(3191);
            // 
            // channelComboBox
            // 
            channelComboBox.Location = new Point(296, 157);
            channelComboBox.Name = StringResourceCache.LookupString(3108);
            channelComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            channelComboBox.Properties.Items.AddRange(new ImageComboBoxItem[]
            {
                new ImageComboBoxItem(StringResourceCache.LookupString(3132), 1, 4),
                new ImageComboBoxItem(StringResourceCache.LookupString(3127), 2, 1),
                new ImageComboBoxItem(StringResourceCache.LookupString(3122), 3, 3),
                new ImageComboBoxItem(StringResourceCache.LookupString(3086), 8, 0),
                new ImageComboBoxItem(StringResourceCache.LookupString(3079), 9, 5),
                new ImageComboBoxItem(StringResourceCache.LookupString(3093), 12, 6),
                new ImageComboBoxItem(StringResourceCache.LookupString(3177), 10, 15)
            });
            channelComboBox.Properties.LargeImages = channelImages;
            channelComboBox.Size = new Size(200, 20);
            channelComboBox.StyleController = layoutControl;
            channelComboBox.TabIndex = 38;
            // 
            // channelImages
            // 
            channelImages.ImageStream = (ImageCollectionStreamer)resources.GetObject(StringResourceCache.LookupString(3521));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource05, StringResourceCache.LookupString(3168), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 0);
            channelImages.Images.SetKeyName(0, StringResourceCache.LookupString(3168));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource07, StringResourceCache.LookupString(2608), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 1);
            channelImages.Images.SetKeyName(1, StringResourceCache.LookupString(2608));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource09, StringResourceCache.LookupString(2565), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 2);
            channelImages.Images.SetKeyName(2, StringResourceCache.LookupString(2565));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource10, StringResourceCache.LookupString(2585), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 3);
            channelImages.Images.SetKeyName(3, StringResourceCache.LookupString(2585));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource11, StringResourceCache.LookupString(2579), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 4);
            channelImages.Images.SetKeyName(4, StringResourceCache.LookupString(2579));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource12, StringResourceCache.LookupString(2656), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 5);
            channelImages.Images.SetKeyName(5, StringResourceCache.LookupString(2656));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource13, StringResourceCache.LookupString(2676), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 6);
            channelImages.Images.SetKeyName(6, StringResourceCache.LookupString(2676));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource04, StringResourceCache.LookupString(2695), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 7);
            channelImages.Images.SetKeyName(7, StringResourceCache.LookupString(2695));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource05, StringResourceCache.LookupString(3168), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 8);
            channelImages.Images.SetKeyName(8, StringResourceCache.LookupString(3168));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource07, StringResourceCache.LookupString(2608), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 9);
            channelImages.Images.SetKeyName(9, StringResourceCache.LookupString(2608));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource09, StringResourceCache.LookupString(2565), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 10);
            channelImages.Images.SetKeyName(10, StringResourceCache.LookupString(2565));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource10, StringResourceCache.LookupString(2585), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 11);
            channelImages.Images.SetKeyName(11, StringResourceCache.LookupString(2585));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource11, StringResourceCache.LookupString(2579), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 12);
            channelImages.Images.SetKeyName(12, StringResourceCache.LookupString(2579));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource12, StringResourceCache.LookupString(2656), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 13);
            channelImages.Images.SetKeyName(13, StringResourceCache.LookupString(2656));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource13, StringResourceCache.LookupString(2676), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 14);
            channelImages.Images.SetKeyName(14, StringResourceCache.LookupString(2676));
            channelImages.InsertImage(AutoGRAPHMonitor.UI.Properties.Resources.ImageResource14, StringResourceCache.LookupString(2629), typeof(AutoGRAPHMonitor.UI.Properties.Resources), 15);
            channelImages.Images.SetKeyName(15, StringResourceCache.LookupString(2629));
            // 
            // extraOptionCheckEdit
            // 
            extraOptionCheckEdit.DataBindings.Add(new Binding(StringResourceCache.LookupString(3437), bs, StringResourceCache.LookupString(2650), true));
            extraOptionCheckEdit.Location = new Point(421, 217);
            extraOptionCheckEdit.Name = StringResourceCache.LookupString(3420);
            extraOptionCheckEdit.Properties.Caption = StringResourceCache.LookupString(3411);
            extraOptionCheckEdit.Size = new Size(187, 19);
            extraOptionCheckEdit.StyleController = layoutControl;
            extraOptionCheckEdit.TabIndex = 36;
            // 
            // hintLabel
            // 
            hintLabel.Appearance.ForeColor = Color.Gray;
            hintLabel.Appearance.Options.UseForeColor = true;
            hintLabel.Location = new Point(7, 241);
            hintLabel.Name = StringResourceCache.LookupString(3493);
            hintLabel.Size = new Size(383, 13);
            hintLabel.StyleController = layoutControl;
            hintLabel.TabIndex = 34;
            hintLabel.Text = StringResourceCache.LookupString(3509);
            // 
            // secretTextEdit
            // 
            secretTextEdit.DataBindings.Add(new Binding(StringResourceCache.LookupString(3437), bs, StringResourceCache.LookupString(3535), true));
            secretTextEdit.Location = new Point(39, 217);
            secretTextEdit.Name = StringResourceCache.LookupString(2840);
            secretTextEdit.Properties.PasswordChar = '*';
            secretTextEdit.Size = new Size(378, 20);
            secretTextEdit.StyleController = layoutControl;
            secretTextEdit.TabIndex = 32;
            // 
            // serverOptionCheckEdit
            // 
            serverOptionCheckEdit.DataBindings.Add(new Binding(StringResourceCache.LookupString(3437), bs, StringResourceCache.LookupString(2927), true));
            serverOptionCheckEdit.Location = new Point(520, 85);
            serverOptionCheckEdit.Name = StringResourceCache.LookupString(2919);
            serverOptionCheckEdit.Properties.Caption = StringResourceCache.LookupString(2936);
            serverOptionCheckEdit.Size = new Size(86, 19);
            serverOptionCheckEdit.StyleController = layoutControl;
            serverOptionCheckEdit.TabIndex = 31;
            // 
            // recipientTextEdit
            // 
            recipientTextEdit.Location = new Point(97, 157);
            recipientTextEdit.Name = StringResourceCache.LookupString(2928);
            recipientTextEdit.Size = new Size(176, 20);
            recipientTextEdit.StyleController = layoutControl;
            recipientTextEdit.TabIndex = 30;
            // 
            // sendTestButton
            // 
            sendTestButton.Location = new Point(500, 157);
            sendTestButton.Name = StringResourceCache.LookupString(3332);
            sendTestButton.Size = new Size(106, 22);
            sendTestButton.StyleController = layoutControl;
            sendTestButton.TabIndex = 29;
            sendTestButton.Text = StringResourceCache.LookupString(3350);
            sendTestButton.Click += new EventHandler(OnSendTestClick);
            // 
            // passwordTextEdit
            // 
            passwordTextEdit.DataBindings.Add(new Binding(StringResourceCache.LookupString(3437), bs, StringResourceCache.LookupString(3431), true));
            passwordTextEdit.Location = new Point(379, 109);
            passwordTextEdit.Name = StringResourceCache.LookupString(3450);
            passwordTextEdit.Properties.PasswordChar = '*';
            passwordTextEdit.Size = new Size(227, 20);
            passwordTextEdit.StyleController = layoutControl;
            passwordTextEdit.TabIndex = 28;
            // 
            // userNameTextEdit
            // 
            userNameTextEdit.DataBindings.Add(new Binding(StringResourceCache.LookupString(3437), bs, StringResourceCache.LookupString(3402), true));
            userNameTextEdit.Location = new Point(97, 109);
            userNameTextEdit.Name = StringResourceCache.LookupString(2729);
            userNameTextEdit.Size = new Size(227, 20);
            userNameTextEdit.StyleController = layoutControl;
            userNameTextEdit.TabIndex = 27;
            // 
            // portSpinEdit
            // 
            portSpinEdit.DataBindings.Add(new Binding(StringResourceCache.LookupString(3437), bs, StringResourceCache.LookupString(2748), true));
            portSpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            portSpinEdit.Location = new Point(453, 85);
            portSpinEdit.Name = StringResourceCache.LookupString(2743);
            portSpinEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            portSpinEdit.Properties.IsFloatValue = false;
            portSpinEdit.Properties.Mask.EditMask = StringResourceCache.LookupString(2699);
            portSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            portSpinEdit.Properties.MaxLength = 8;
            portSpinEdit.Properties.MaxValue = new decimal(new int[] { 65000, 0, 0, 0 });
            portSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            portSpinEdit.Size = new Size(63, 20);
            portSpinEdit.StyleController = layoutControl;
            portSpinEdit.TabIndex = 26;
            // 
            // serverTextEdit
            // 
            serverTextEdit.DataBindings.Add(new Binding(StringResourceCache.LookupString(3437), bs, StringResourceCache.LookupString(2883), true));
            serverTextEdit.Location = new Point(97, 133);
            serverTextEdit.Name = StringResourceCache.LookupString(2906);
            serverTextEdit.Size = new Size(509, 20);
            serverTextEdit.StyleController = layoutControl;
            serverTextEdit.TabIndex = 25;
            // 
            // senderTextEdit
            // 
            senderTextEdit.DataBindings.Add(new Binding(StringResourceCache.LookupString(3437), bs, StringResourceCache.LookupString(2990), true));
            senderTextEdit.Location = new Point(97, 85);
            senderTextEdit.Name = StringResourceCache.LookupString(2977);
            senderTextEdit.Size = new Size(327, 20);
            senderTextEdit.StyleController = layoutControl;
            senderTextEdit.TabIndex = 24;
            // 
            // serverChoiceRadioGroup
            // 
            serverChoiceRadioGroup.DataBindings.Add(new Binding(StringResourceCache.LookupString(3437), bs, StringResourceCache.LookupString(2997), true));
            serverChoiceRadioGroup.Location = new Point(9, 27);
            serverChoiceRadioGroup.Name = StringResourceCache.LookupString(2340);
            serverChoiceRadioGroup.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem(false, StringResourceCache.LookupString(2713)),
                new RadioGroupItem(true, StringResourceCache.LookupString(2803))
            });
            serverChoiceRadioGroup.Size = new Size(597, 54);
            serverChoiceRadioGroup.StyleController = layoutControl;
            serverChoiceRadioGroup.TabIndex = 23;
            serverChoiceRadioGroup.EditValueChanging += new ChangingEventHandler(OnServerChoiceChanging);
            // 
            // rootGroup
            // 
            rootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            rootGroup.GroupBordersVisible = false;
            rootGroup.Items.AddRange(new BaseLayoutItem[] { serverGroup, tabs });
            rootGroup.Name = StringResourceCache.LookupString(2776);
            rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            rootGroup.Size = new Size(615, 628);
            rootGroup.TextVisible = false;
            // 
            // serverGroup
            // 
            serverGroup.Items.AddRange(new BaseLayoutItem[]
            {
                senderItem,
                serverItem,
                portItem,
                userNameItem,
                passwordItem,
                serverChoiceItem,
                sendTestItem,
                recipientItem,
                serverOptionItem,
                channelItem
            });
            serverGroup.Location = new Point(0, 0);
            serverGroup.Name = StringResourceCache.LookupString(3044);
            serverGroup.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            serverGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            serverGroup.Size = new Size(615, 188);
            serverGroup.Text = StringResourceCache.LookupString(3057);
            // 
            // senderItem
            // 
            senderItem.Control = senderTextEdit;
            senderItem.Location = new Point(0, 58);
            senderItem.Name = StringResourceCache.LookupString(3020);
            senderItem.Size = new Size(419, 24);
            senderItem.Text = StringResourceCache.LookupString(3011);
            senderItem.TextSize = new Size(85, 13);
            // 
            // serverItem
            // 
            serverItem.Control = serverTextEdit;
            serverItem.Location = new Point(0, 106);
            serverItem.Name = StringResourceCache.LookupString(3027);
            serverItem.Size = new Size(601, 24);
            serverItem.Text = StringResourceCache.LookupString(2598);
            serverItem.TextSize = new Size(85, 13);
            // 
            // portItem
            // 
            portItem.Control = portSpinEdit;
            portItem.Location = new Point(419, 58);
            portItem.MaxSize = new Size(92, 0);
            portItem.MinSize = new Size(92, 24);
            portItem.Name = StringResourceCache.LookupString(3217);
            portItem.Size = new Size(92, 24);
            portItem.SizeConstraintsType = SizeConstraintsType.Custom;
            portItem.Text = StringResourceCache.LookupString(3300);
            portItem.TextAlignMode = TextAlignModeItem.AutoSize;
            portItem.TextSize = new Size(20, 13);
            portItem.TextToControlDistance = 5;
            // 
            // userNameItem
            // 
            userNameItem.Control = userNameTextEdit;
            userNameItem.Location = new Point(0, 82);
            userNameItem.Name = StringResourceCache.LookupString(3299);
            userNameItem.Size = new Size(319, 24);
            userNameItem.Text = StringResourceCache.LookupString(3313);
            userNameItem.TextSize = new Size(85, 13);
            // 
            // passwordItem
            // 
            passwordItem.Control = passwordTextEdit;
            passwordItem.Location = new Point(319, 82);
            passwordItem.Name = StringResourceCache.LookupString(3279);
            passwordItem.Size = new Size(282, 24);
            passwordItem.Text = StringResourceCache.LookupString(3294);
            passwordItem.TextAlignMode = TextAlignModeItem.AutoSize;
            passwordItem.TextSize = new Size(46, 13);
            passwordItem.TextToControlDistance = 5;
            // 
            // serverChoiceItem
            // 
            serverChoiceItem.Control = serverChoiceRadioGroup;
            serverChoiceItem.Location = new Point(0, 0);
            serverChoiceItem.MaxSize = new Size(0, 58);
            serverChoiceItem.MinSize = new Size(54, 58);
            serverChoiceItem.Name = StringResourceCache.LookupString(3281);
            serverChoiceItem.Size = new Size(601, 58);
            serverChoiceItem.SizeConstraintsType = SizeConstraintsType.Custom;
            serverChoiceItem.TextSize = new Size(0, 0);
            serverChoiceItem.TextVisible = false;
            // 
            // sendTestItem
            // 
            sendTestItem.Control = sendTestButton;
            sendTestItem.Location = new Point(491, 130);
            sendTestItem.MaxSize = new Size(110, 0);
            sendTestItem.MinSize = new Size(110, 26);
            sendTestItem.Name = StringResourceCache.LookupString(2850);
            sendTestItem.Size = new Size(110, 26);
            sendTestItem.SizeConstraintsType = SizeConstraintsType.Custom;
            sendTestItem.TextSize = new Size(0, 0);
            sendTestItem.TextVisible = false;
            // 
            // recipientItem
            // 
            recipientItem.Control = recipientTextEdit;
            recipientItem.Location = new Point(0, 130);
            recipientItem.Name = StringResourceCache.LookupString(2830);
            recipientItem.Size = new Size(268, 26);
            recipientItem.Text = StringResourceCache.LookupString(3140);
            recipientItem.TextSize = new Size(85, 13);
            // 
            // serverOptionItem
            // 
            serverOptionItem.Control = serverOptionCheckEdit;
            serverOptionItem.Location = new Point(511, 58);
            serverOptionItem.Name = StringResourceCache.LookupString(3156);
            serverOptionItem.Size = new Size(90, 24);
            serverOptionItem.TextSize = new Size(0, 0);
            serverOptionItem.TextVisible = false;
            // 
            // channelItem
            // 
            channelItem.Control = channelComboBox;
            channelItem.Location = new Point(268, 130);
            channelItem.Name = StringResourceCache.LookupString(3240);
            channelItem.Size = new Size(223, 26);
            channelItem.Text = StringResourceCache.LookupString(3233);
            channelItem.TextAlignMode = TextAlignModeItem.AutoSize;
            channelItem.TextSize = new Size(14, 13);
            channelItem.TextToControlDistance = 5;
            // 
            // tabs
            // 
            tabs.Location = new Point(0, 188);
            tabs.Name = StringResourceCache.LookupString(2360);
            tabs.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            tabs.SelectedTabPage = extraTab;
            tabs.SelectedTabPageIndex = 0;
            tabs.Size = new Size(615, 440);
            tabs.TabPages.AddRange(new BaseLayoutItem[] { extraTab });
            // 
            // extraTab
            // 
            extraTab.Items.AddRange(new BaseLayoutItem[] { secretItem, hintItem, extraOptionItem });
            extraTab.Location = new Point(0, 0);
            extraTab.Name = StringResourceCache.LookupString(2308);
            extraTab.Size = new Size(605, 408);
            extraTab.Text = StringResourceCache.LookupString(2331);
            // 
            // secretItem
            // 
            secretItem.Control = secretTextEdit;
            secretItem.Location = new Point(0, 0);
            secretItem.Name = StringResourceCache.LookupString(2429);
            secretItem.Size = new Size(414, 24);
            secretItem.Text = StringResourceCache.LookupString(3261);
            secretItem.TextSize = new Size(29, 13);
            // 
            // hintItem
            // 
            hintItem.Control = hintLabel;
            hintItem.Location = new Point(0, 24);
            hintItem.Name = StringResourceCache.LookupString(3259);
            hintItem.Size = new Size(605, 384);
            hintItem.TextSize = new Size(0, 0);
            hintItem.TextVisible = false;
            // 
            // extraOptionItem
            // 
            extraOptionItem.Control = extraOptionCheckEdit;
            extraOptionItem.Location = new Point(414, 0);
            extraOptionItem.Name = StringResourceCache.LookupString(3204);
            extraOptionItem.Size = new Size(191, 24);
            extraOptionItem.TextSize = new Size(0, 0);
            extraOptionItem.TextVisible = false;
            // 
            // ModIndNotify
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl);
            Name = StringResourceCache.LookupString(2945);
            Size = new Size(615, 628);
            this.Text = StringResourceCache.LookupString(2964);
            SetControlSettings += new ControlSettingsEventHandler(OnSetControlSettings);
            GetControlSettings += new ControlSettingsEventHandler(OnGetControlSettings);
            Load += new EventHandler(OnControlLoad);
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)channelComboBox.Properties).EndInit();
            ((ISupportInitialize)channelImages).EndInit();
            ((ISupportInitialize)extraOptionCheckEdit.Properties).EndInit();
            ((ISupportInitialize)secretTextEdit.Properties).EndInit();
            ((ISupportInitialize)serverOptionCheckEdit.Properties).EndInit();
            ((ISupportInitialize)recipientTextEdit.Properties).EndInit();
            ((ISupportInitialize)passwordTextEdit.Properties).EndInit();
            ((ISupportInitialize)userNameTextEdit.Properties).EndInit();
            ((ISupportInitialize)portSpinEdit.Properties).EndInit();
            ((ISupportInitialize)serverTextEdit.Properties).EndInit();
            ((ISupportInitialize)senderTextEdit.Properties).EndInit();
            ((ISupportInitialize)serverChoiceRadioGroup.Properties).EndInit();
            ((ISupportInitialize)rootGroup).EndInit();
            ((ISupportInitialize)serverGroup).EndInit();
            ((ISupportInitialize)senderItem).EndInit();
            ((ISupportInitialize)serverItem).EndInit();
            ((ISupportInitialize)portItem).EndInit();
            ((ISupportInitialize)userNameItem).EndInit();
            ((ISupportInitialize)passwordItem).EndInit();
            ((ISupportInitialize)serverChoiceItem).EndInit();
            ((ISupportInitialize)sendTestItem).EndInit();
            ((ISupportInitialize)recipientItem).EndInit();
            ((ISupportInitialize)serverOptionItem).EndInit();
            ((ISupportInitialize)channelItem).EndInit();
            ((ISupportInitialize)tabs).EndInit();
            ((ISupportInitialize)extraTab).EndInit();
            ((ISupportInitialize)secretItem).EndInit();
            ((ISupportInitialize)hintItem).EndInit();
            ((ISupportInitialize)extraOptionItem).EndInit();
            ResumeLayout(false);
        }
    }
}
