using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;
using RennoNo.Module.Settings;
using RennoNo.UI.Module.Loading;
using ServerProtocol.Structure;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;

namespace RennoNo.UI.Module.Form.Settings
{
    /// <summary>
    /// The server file explorer as a window of its own (the online panel's settings button opens it): the explorer
    /// over the module's server list and a copy of the module's own settings, with OK, which keeps the servers as edited in
    /// the list given and in the copy (Settings), and Cancel.
    /// </summary>
    public sealed class DialogExplorerForm : XtraForm
    {
        private readonly IAutoGRAPHShell shell;
        private readonly ModIndSettings settings;

        public DialogExplorerForm(IAutoGRAPHShell shellProvider, FileLoadingTaskNameFormats fileLoadingTaskNameFormats, IFileLoadingTaskProvider fileLoadingTaskProvider, IFileProvider fileProvider, ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker, IPhotoProvider photoProvider, IPhotoDirectoryLocker photoDirectoryLocker, ServerDeviceProvider serverDeviceProvider, List<Server> servers, IProxyDataLoaderCreator dataLoaderCreator)
        {
            shell = shellProvider;
            settings = (ModIndSettings)shellProvider.CloneObject(AutoGraphSettingsExtensions.FirstSettingOfType<ModIndSettings>(shellProvider.GetMySettings(SettingsType.AutoGRAPH, ElementType.AutoGRAPH)));
            Explorer = new ExplorerForm(shellProvider, fileLoadingTaskNameFormats, fileLoadingTaskProvider, fileProvider, fileHandler, directoryLocker, photoProvider, photoDirectoryLocker, serverDeviceProvider, servers, null, dataLoaderCreator)
            {
                Dock = DockStyle.Fill
            };

            var ok = new SimpleButton { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new SimpleButton { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);

            Name = nameof(DialogExplorerForm);
            Text = "Explorer";
            Size = new System.Drawing.Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(Explorer);
            Controls.Add(buttons);

            Explorer.GetSettings(shellProvider, settings, ElementType.AutoGRAPH, Guid.Empty);
            FormClosed += OnFormClosed;
        }

        /// <summary>The explorer the window shows.</summary>
        public ExplorerForm Explorer { get; }

        /// <summary>The copy of the module's own settings the explorer edits.</summary>
        public ModIndSettings Settings => settings;

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // OK keeps the servers as edited (the explorer writes them into the list it was given and into the copy).
            if (DialogResult == DialogResult.OK)
                Explorer.SetSettings(shell, settings, ElementType.AutoGRAPH, Guid.Empty);
            Explorer.OnDeactivate();
        }
    }
}
