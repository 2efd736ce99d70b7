/*
 * Settings sheet that edits a data-source configuration. The user picks one of three radio options
 * (file system, data, data channel), keeps a grid of remote host end points and picks a data
 * folder. OnGetControlSettings copies a DataSourceSettings object into the controls and the
 * hostEndPoints list, which the grid is bound to on load. OnSetControlSettings writes the controls
 * back, normalizing host names and storing the folder relative to the shell's user data folder.
 * Grid key, key-press and validation handlers keep port input to digits in the range 1 to 65535.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	public class OnlineDeviceProviderGrpIndOptSheet : ModuleControl
	{
		[Translatable] public string str_InvalidValue = "Invalid value.";
		[Translatable] public string str_OutOfRange = "Value is out of range.";
		[Translatable] public string str_AuthAnonymous = "Anonymous";
		[Translatable] public string str_AuthBasic = "Basic";
		[Translatable] public string str_AuthNTLM = "NTLM";
		[Translatable] public string str_AuthSC = "SC";

		/// <summary>
		/// Port given to every row the user adds to the grid, set in OnGridViewInitNewRow.
		/// </summary>
		internal int DefaultPort;
		
		/// <summary>
		/// Backing list for the hosts grid. It is bound through hostsBindingSource in OnSheetLoad,
		/// so grid edits change this list directly, and the settings handlers clear it or copy it.
		/// </summary>
		readonly List<HostEndPoint> hostEndPoints = new List<HostEndPoint>();
			
		/// <summary>
		/// Refreshed from the shell on every settings load and save; used to make dataFolder
		/// relative or absolute and as the browse dialog's fallback start folder.
		/// </summary>
		string userDataFolder;
		internal IAutoGRAPHShell ShellProvider;
		const string SchemeSeparator = "://";

		IContainer components;
		GridControl hostsGridControl;
		GridView hostsGridView;
		GridColumn hostNameColumn;
		GridColumn portColumn;
		CheckEdit dataCheckEdit;
		CheckEdit optionCheckEdit;
		CheckEdit dataChannelCheckEdit;
		ButtonEdit dataFolderButtonEdit;
		BindingSource hostsBindingSource;
		CheckEdit fileSystemCheckEdit;
		FolderBrowserDialog folderBrowserDialog;
		RepositoryItemButtonEdit deleteButtonEdit;
		GridColumn authColumn;
		RepositoryItemLookUpEdit authLookUpEdit;
		GridColumn flagColumn;
		RepositoryItemCheckEdit flagCheckEdit;

		public OnlineDeviceProviderGrpIndOptSheet()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The translatable strings are joined into the lookup captions here, so they must hold
		/// their final values before Load fires. The item ids are the values stored in the auth
		/// column.
		/// </summary>
		void OnSheetLoad(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}

			hostsBindingSource.DataSource = hostEndPoints;
			((RepositoryItemLookUpEditBase)authLookUpEdit).DataSource = new NameItem[]
			{
				new NameItem(0, "None"),
				new NameItem(1, "Default"),
				new NameItem(2, "NTLM ("+str_AuthAnonymous+" user)"),
				new NameItem(3, "NTLM ("+str_AuthBasic+" user)"),
				new NameItem(4, "NTLM ("+str_AuthNTLM+" user)"),
				new NameItem(20, "Basic ("+str_AuthAnonymous+" user)"),
				new NameItem(30, "Basic ("+str_AuthBasic+" user)"),
				new NameItem(1000, str_AuthSC)
			};
		}

		/// <summary>
		/// Shared by all three radio options: the hosts grid is live only for Data, the option box
		/// for Data or DataChannel, and the folder editor only for DataChannel.
		/// </summary>
		void OnDataSourceCheckedChanged(object sender, EventArgs e)
		{
			hostsGridControl.Enabled = dataCheckEdit.Checked;
			optionCheckEdit.Enabled = dataCheckEdit.Checked || dataChannelCheckEdit.Checked;
			dataFolderButtonEdit.Enabled = dataChannelCheckEdit.Checked;
		}

		void OnGridViewKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Insert:
					hostsGridView.ClearSelection();
					// The visible index equal to the row count is the position just past the last
					// data row, where the new-item row sits at the bottom.
					hostsGridView.FocusedRowHandle = hostsGridView.GetVisibleRowHandle(hostEndPoints.Count);

					e.Handled = true;
					break;
						
				case Keys.Delete:
					hostsGridView.BeginUpdate();

					var focusedRowVisibleIndex = hostsGridView.GetVisibleIndex(hostsGridView.FocusedRowHandle);
					var selectedRowHandles = hostsGridView.GetSelectedRows();

					// Deletes from the last selected handle backward and counts each deleted row
					// above the focus, so focus stays on the same surviving row. For example, with
					// five rows, focus on index 3 and rows 1 and 3 selected, the count drops to 2,
					// which lands on the former row 4.
					for (var selectedRowHandleIndex = selectedRowHandles.Length - 1;
					     selectedRowHandleIndex >= 0;
					     selectedRowHandleIndex--)
					{
						var selectedRowHandle = selectedRowHandles[selectedRowHandleIndex];

						if (hostsGridView.GetVisibleIndex(selectedRowHandle) < focusedRowVisibleIndex)
						{
							focusedRowVisibleIndex--;
						}

						hostsGridView.DeleteRow(selectedRowHandle);
					}

					// Clamps the focus to the last row when the deleted rows were at the end.
					if (focusedRowVisibleIndex >= hostEndPoints.Count)
					{
						focusedRowVisibleIndex = hostEndPoints.Count - 1;
					}

					hostsGridView.FocusedRowHandle = hostsGridView.GetVisibleRowHandle(focusedRowVisibleIndex);
					hostsGridView.SelectRow(hostsGridView.FocusedRowHandle);

					hostsGridView.EndUpdate();

					e.Handled = true;
					break;
			}
		}

		void OnGridKeyPress(object sender, KeyPressEventArgs e)
		{
			var focusedColumn = hostsGridView.FocusedColumn;
			var validatedColumn = portColumn;

			if (focusedColumn == validatedColumn)
			{
				if (!char.IsDigit(e.KeyChar))
				{
					// Character 8 is backspace, so digits and backspace are the only keys that
					// reach the port editor.
					if (e.KeyChar != 8)
					{
						e.KeyChar = '\0';
						e.Handled = true;
					}
				}
			}
		}

		void OnGridViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			var focusedColumn = hostsGridView.FocusedColumn;
			var validatedColumn = portColumn;

			if (focusedColumn == validatedColumn)
			{
				if (int.TryParse(e.Value.ToString(), out var value))
				{
					// The port must fit an unsigned 16-bit value and cannot be zero, so the valid
					// range is 1 to 65535.
					if (value <= 0 || value > ushort.MaxValue)
					{
						e.Valid = false;
						e.ErrorText = str_OutOfRange;
					}
				}
				else
				{
					e.Valid = false;
					e.ErrorText = str_InvalidValue;
				}
			}
		}

		void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			if (!(e.SettingsObject is DataSourceSettings dataSourceSettings))
			{
				return;
			}

			{
				userDataFolder = e.ShellProvider.UserDataFolder;
			}

			{
				// The checks run in order, so FileSystem wins over Data and Data wins over
				// DataChannel. If no option is checked, dataSource keeps its previous value.
				if (fileSystemCheckEdit.Checked)
				{
					dataSourceSettings.dataSource = DataSource.FileSystem;
				}
				else if (dataCheckEdit.Checked)
				{
					dataSourceSettings.dataSource = DataSource.Data;
				}
				else if (dataChannelCheckEdit.Checked)
				{
					dataSourceSettings.dataSource = DataSource.DataChannel;
				}
			}

			// An empty grid is saved as null rather than as an empty array.
			dataSourceSettings.remotePoints = hostEndPoints.Count > 0 ? hostEndPoints.ToArray() : null;

			if (dataSourceSettings.remotePoints is not null)
			{
				var remotePoints = dataSourceSettings.remotePoints;

				for (var i = 0; i < remotePoints.Length; i++)
				{
					var remotePoint = remotePoints[i];

					if (remotePoint.hostName is null)
					{
					}
					else
					{
						var hostName = remotePoint.hostName.Trim();

						if (hostName.Contains("://"))
						{
							hostName = hostName.Substring(hostName.IndexOf("://") + "://".Length);
						}

						remotePoint.hostName = hostName;
					}
				}
			}

			{
				// The folder is saved relative to userDataFolder, and OnGetControlSettings turns
				// it back into an absolute path.
				dataSourceSettings.dataFolder = e.ShellProvider.GetRelativeFileName(userDataFolder, dataFolderButtonEdit.Text, true);
			}
		}

		void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			if (!(e.SettingsObject is DataSourceSettings dataSourceSettings))
			{
				return;
			}

			{
				userDataFolder = e.ShellProvider.UserDataFolder;
			}

			{
				// The options share radio group 0, so checking one clears the others. A value
				// outside the three cases leaves the options unchanged.
				switch (dataSourceSettings.dataSource)
				{
					case DataSource.FileSystem:
						fileSystemCheckEdit.Checked = true;
						break;

					case DataSource.Data:
						dataCheckEdit.Checked = true;
						break;

					case DataSource.DataChannel:
						dataChannelCheckEdit.Checked = true;
						break;
				}
			}

			// The list is refilled in place instead of replaced, which keeps the binding source
			// attached to it.
			hostEndPoints.Clear();

			if (dataSourceSettings.remotePoints is null)
			{
			}
			else if (dataSourceSettings.remotePoints.Length == 0)
			{
			}
			else
			{
				for (var i = 0;
				     i < dataSourceSettings.remotePoints.Length;
				     i++)
				{
					var remotePoint = dataSourceSettings.remotePoints[i];

					hostEndPoints.Add(remotePoint);
				}
			}

			dataFolderButtonEdit.Text = e.ShellProvider.GetAbsoluteFileName(userDataFolder, dataSourceSettings.dataFolder, false);
		}

		void OnGridViewInitNewRow(object sender, InitNewRowEventArgs e)
		{
			((HostEndPoint) hostsGridView.GetRow(e.RowHandle)).port = DefaultPort;
		}

		void OnDataFolderButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Environment variables in the typed path are expanded before it is shown in the
			// dialog. A blank path falls back to the user data folder.
			var text = Environment.ExpandEnvironmentVariables(((ButtonEdit) sender).Text);

			folderBrowserDialog.SelectedPath = text;

			if (string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
			{
				folderBrowserDialog.SelectedPath = userDataFolder;
			}

			try
			{
				if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
				{
					// The text is updated only when the chosen path differs from the typed one,
					// ignoring case.
					if (string.Compare(text, folderBrowserDialog.SelectedPath, true) != 0)
					{
						((ButtonEdit) sender).Text = folderBrowserDialog.SelectedPath;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		void OnDeleteButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Passes the focused view of the grid that hosts the editor, together with the button
			// kind, to the shared delete-button helper.
			GridViewExtenders.processDeleteButton((GridView) ((GridControl) ((ButtonEdit) sender).Parent).FocusedView, e.Button.Kind, null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((components is not null))
				{
					components.Dispose();
				}
			}

			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Builds the layout: the three radio options, the hosts grid with host, port, auth lookup
		/// and flag columns, the folder editor and the option box. It also wires every handler in
		/// this class, including the sheet's settings and Load events.
		/// </summary>
		void InitializeComponent()
		{
			hostsGridControl = new GridControl();
			hostsBindingSource = new BindingSource();
			hostsGridView = new GridView();
			hostNameColumn = new GridColumn();
			deleteButtonEdit = new RepositoryItemButtonEdit();
			portColumn = new GridColumn();
			authColumn = new GridColumn();
			authLookUpEdit = new RepositoryItemLookUpEdit();
			flagColumn = new GridColumn();
			flagCheckEdit = new RepositoryItemCheckEdit();
			optionCheckEdit = new CheckEdit();
			dataFolderButtonEdit = new ButtonEdit();
			dataChannelCheckEdit = new CheckEdit();
			dataCheckEdit = new CheckEdit();
			fileSystemCheckEdit = new CheckEdit();
			folderBrowserDialog = new FolderBrowserDialog();
			((ISupportInitialize) bs).BeginInit();
			((ISupportInitialize) hostsGridControl).BeginInit();
			((ISupportInitialize) hostsBindingSource).BeginInit();
			((ISupportInitialize) hostsGridView).BeginInit();
			((ISupportInitialize) deleteButtonEdit).BeginInit();
			((ISupportInitialize) authLookUpEdit).BeginInit();
			((ISupportInitialize) flagCheckEdit).BeginInit();
			((ISupportInitialize) optionCheckEdit.Properties).BeginInit();
			((ISupportInitialize) dataFolderButtonEdit.Properties).BeginInit();
			((ISupportInitialize) dataChannelCheckEdit.Properties).BeginInit();
			((ISupportInitialize) dataCheckEdit.Properties).BeginInit();
			((ISupportInitialize) fileSystemCheckEdit.Properties).BeginInit();
			SuspendLayout();

			hostsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			hostsGridControl.Cursor = Cursors.Default;
			hostsGridControl.DataSource = hostsBindingSource;
			hostsGridControl.Location = new Point(2, 43);
			hostsGridControl.MainView = hostsGridView;
			hostsGridControl.Margin = new Padding(0, 0, 0, 8);
			hostsGridControl.Name = StringDecoder.DecodeString("", 61029);
			hostsGridControl.RepositoryItems.AddRange(new RepositoryItem[] { deleteButtonEdit, authLookUpEdit, flagCheckEdit });
			hostsGridControl.Size = new Size(638, 379);
			hostsGridControl.TabIndex = 2;
			hostsGridControl.ViewCollection.AddRange(new BaseView[] { hostsGridView });
			hostsGridControl.EditorKeyPress += OnGridKeyPress;

			hostsGridView.Columns.AddRange(new GridColumn[] { hostNameColumn, portColumn, authColumn, flagColumn });
			hostsGridView.FocusRectStyle = DrawFocusRectStyle.None;
			hostsGridView.GridControl = hostsGridControl;
			hostsGridView.Name = StringDecoder.DecodeString("", 61553);
			hostsGridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
			hostsGridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
			hostsGridView.OptionsBehavior.FocusLeaveOnTab = true;
			hostsGridView.OptionsCustomization.AllowColumnMoving = false;
			hostsGridView.OptionsCustomization.AllowFilter = false;
			hostsGridView.OptionsCustomization.AllowGroup = false;
			hostsGridView.OptionsCustomization.AllowQuickHideColumns = false;
			hostsGridView.OptionsCustomization.AllowSort = false;
			hostsGridView.OptionsMenu.EnableColumnMenu = false;
			hostsGridView.OptionsMenu.EnableFooterMenu = false;
			hostsGridView.OptionsMenu.EnableGroupPanelMenu = false;
			hostsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
			hostsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			hostsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			hostsGridView.OptionsNavigation.UseTabKey = false;
			hostsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			hostsGridView.OptionsSelection.MultiSelect = true;
			hostsGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			hostsGridView.OptionsView.ShowGroupPanel = false;
			hostsGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			hostsGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			hostsGridView.InitNewRow += OnGridViewInitNewRow;
			hostsGridView.KeyDown += OnGridViewKeyDown;
			hostsGridView.KeyPress += OnGridKeyPress;
			hostsGridView.ValidatingEditor += OnGridViewValidatingEditor;

			hostNameColumn.AppearanceHeader.Options.UseTextOptions = true;
			hostNameColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			hostNameColumn.Caption = StringDecoder.DecodeString("", 61807);
			hostNameColumn.ColumnEdit = deleteButtonEdit;
			hostNameColumn.FieldName = StringDecoder.DecodeString("", 62009);
			hostNameColumn.Name = StringDecoder.DecodeString("", 61678);
			hostNameColumn.OptionsColumn.AllowSize = false;
			hostNameColumn.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
			hostNameColumn.Visible = true;
			hostNameColumn.VisibleIndex = 0;
			hostNameColumn.Width = 311;

			deleteButtonEdit.AutoHeight = false;
			deleteButtonEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
			deleteButtonEdit.Name = StringDecoder.DecodeString("", 60284);
			deleteButtonEdit.ButtonPressed += OnDeleteButtonPressed;

			portColumn.AppearanceHeader.Options.UseTextOptions = true;
			portColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			portColumn.Caption = StringDecoder.DecodeString("", 62953);
			portColumn.FieldName = StringDecoder.DecodeString("", 61959);
			portColumn.Name = StringDecoder.DecodeString("", 59072);
			portColumn.OptionsColumn.AllowSize = false;
			portColumn.OptionsColumn.FixedWidth = true;
			portColumn.Visible = true;
			portColumn.VisibleIndex = 1;
			portColumn.Width = 72;

			authColumn.Caption = StringDecoder.DecodeString("", 61759);
			authColumn.ColumnEdit = authLookUpEdit;
			authColumn.FieldName = StringDecoder.DecodeString("", 60762);
			authColumn.Name = StringDecoder.DecodeString("", 60803);
			authColumn.OptionsColumn.FixedWidth = true;
			authColumn.Visible = true;
			authColumn.VisibleIndex = 2;
			authColumn.Width = 162;

			authLookUpEdit.AutoHeight = false;
			authLookUpEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			authLookUpEdit.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(StringDecoder.DecodeString("", 62422), StringDecoder.DecodeString("", 62026)) });
			authLookUpEdit.DisplayMember = StringDecoder.DecodeString("", 62422);
			authLookUpEdit.Name = StringDecoder.DecodeString("", 59399);
			authLookUpEdit.NullText = "";
			authLookUpEdit.PopupSizeable = false;
			authLookUpEdit.PopupWidth = 65;
			authLookUpEdit.ShowFooter = false;
			authLookUpEdit.ShowHeader = false;
			authLookUpEdit.ShowLines = false;
			authLookUpEdit.ValueMember = StringDecoder.DecodeString("", 59797);

			flagColumn.AppearanceHeader.Options.UseTextOptions = true;
			flagColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			flagColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			flagColumn.Caption = StringDecoder.DecodeString("", 57897);
			flagColumn.ColumnEdit = flagCheckEdit;
			flagColumn.FieldName = StringDecoder.DecodeString("", 62548);
			flagColumn.Name = StringDecoder.DecodeString("", 57391);
			flagColumn.OptionsColumn.FixedWidth = true;
			flagColumn.Visible = true;
			flagColumn.VisibleIndex = 3;

			flagCheckEdit.AutoHeight = false;
			flagCheckEdit.Caption = StringDecoder.DecodeString("", 60988);
			flagCheckEdit.Name = StringDecoder.DecodeString("", 58005);

			optionCheckEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			optionCheckEdit.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 62223), bs, StringDecoder.DecodeString("", 61247), true));
			optionCheckEdit.Enabled = false;
			optionCheckEdit.Location = new Point(0, 477);
			optionCheckEdit.Margin = new Padding(0);
			optionCheckEdit.Name = StringDecoder.DecodeString("", 57427);
			optionCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 59638);
			optionCheckEdit.Size = new Size(640, 19);
			optionCheckEdit.TabIndex = 5;

			dataFolderButtonEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			dataFolderButtonEdit.Location = new Point(2, 451);
			dataFolderButtonEdit.Margin = new Padding(0, 0, 0, 8);
			dataFolderButtonEdit.Name = StringDecoder.DecodeString("", 59986);
			dataFolderButtonEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
			dataFolderButtonEdit.Size = new Size(638, 20);
			dataFolderButtonEdit.TabIndex = 4;
			dataFolderButtonEdit.ButtonClick += OnDataFolderButtonClick;

			dataChannelCheckEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			dataChannelCheckEdit.Location = new Point(0, 430);
			dataChannelCheckEdit.Margin = new Padding(0, 0, 0, 4);
			dataChannelCheckEdit.Name = StringDecoder.DecodeString("", 61893);
			dataChannelCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 59334);
			dataChannelCheckEdit.Properties.CheckStyle = CheckStyles.Radio;
			dataChannelCheckEdit.Properties.RadioGroupIndex = 0;
			dataChannelCheckEdit.Size = new Size(640, 19);
			dataChannelCheckEdit.TabIndex = 3;
			dataChannelCheckEdit.TabStop = false;
			dataChannelCheckEdit.CheckedChanged += OnDataSourceCheckedChanged;

			dataCheckEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			dataCheckEdit.Location = new Point(0, 22);
			dataCheckEdit.Margin = new Padding(0, 0, 0, 4);
			dataCheckEdit.Name = StringDecoder.DecodeString("", 59899);
			dataCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 59245);
			dataCheckEdit.Properties.CheckStyle = CheckStyles.Radio;
			dataCheckEdit.Properties.RadioGroupIndex = 0;
			dataCheckEdit.Size = new Size(640, 19);
			dataCheckEdit.TabIndex = 1;
			dataCheckEdit.TabStop = false;
			dataCheckEdit.CheckedChanged += OnDataSourceCheckedChanged;

			fileSystemCheckEdit.Location = new Point(0, 0);
			fileSystemCheckEdit.Margin = new Padding(0, 0, 0, 8);
			fileSystemCheckEdit.Name = StringDecoder.DecodeString("", 57473);
			fileSystemCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 62874);
			fileSystemCheckEdit.Properties.CheckStyle = CheckStyles.Radio;
			fileSystemCheckEdit.Properties.RadioGroupIndex = 0;
			fileSystemCheckEdit.Size = new Size(640, 19);
			fileSystemCheckEdit.TabIndex = 0;
			fileSystemCheckEdit.TabStop = false;
			fileSystemCheckEdit.CheckedChanged += OnDataSourceCheckedChanged;

			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(dataCheckEdit);
			Controls.Add(dataChannelCheckEdit);
			Controls.Add(dataFolderButtonEdit);
			Controls.Add(optionCheckEdit);
			Controls.Add(fileSystemCheckEdit);
			Controls.Add(hostsGridControl);
			Name = StringDecoder.DecodeString("", 63309);
			SettingsGroupIndex = 1;
			Size = new Size(642, 498);
			Text = StringDecoder.DecodeString("", 61917);
			SetControlSettings += OnSetControlSettings;
			GetControlSettings += OnGetControlSettings;
			Load += OnSheetLoad;

			((ISupportInitialize) bs).EndInit();
			((ISupportInitialize) hostsGridControl).EndInit();
			((ISupportInitialize) hostsBindingSource).EndInit();
			((ISupportInitialize) hostsGridView).EndInit();
			((ISupportInitialize) deleteButtonEdit).EndInit();
			((ISupportInitialize) authLookUpEdit).EndInit();
			((ISupportInitialize) flagCheckEdit).EndInit();
			((ISupportInitialize) optionCheckEdit.Properties).EndInit();
			((ISupportInitialize) dataFolderButtonEdit.Properties).EndInit();
			((ISupportInitialize) dataChannelCheckEdit.Properties).EndInit();
			((ISupportInitialize) dataCheckEdit.Properties).EndInit();
			((ISupportInitialize) fileSystemCheckEdit.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
