/*
 * Shows a small dialog that asks one of two questions and stores a shared setting, and provides a
 * generic helper that turns objects into XML text for the clipboard or a string and back.
 * CurrentQuestion chooses the label text. On load, the check box is set from
 * ConstructorSettings.ShowWizardAfterAdd, and on closing with OK its state is written back.
 * CopyPaste<T> serializes with SharpSerializer using GlobalSettings.serializerXmlSettings. Its
 * failures are logged and return default(T) or an empty string instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraGrid.Views.Grid;
using TKCommon;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using DevExpress.XtraEditors;
using Polenter.Serialization;

namespace AutoGRAPHShell.UI
{
	public class ConstructorInstallationWizardForm : XtraForm
	{
		/// <summary>
		/// Set this before the form loads: its integer value indexes arr_QuestionLabelText, so
		/// SecondQuestion picks element 1, and a value outside 0 or 1 throws when the form loads.
		/// </summary>
		internal QuestionKind CurrentQuestion;
		private ConstructorSettings constructorSettings;
		private IContainer components;
		private SimpleButton btnCancel;
		private SimpleButton btnOk;
		private CheckEdit chkUseForAllInstances;
		private LabelControl lblText;
		internal CheckedListBoxControl optionsList;

		public ConstructorSettings ConstructorSettings
		{
			get
			{
				return constructorSettings;
			}
			set
			{
				constructorSettings = value;
			}
		}

		[Translatable]
		public string[] arr_QuestionLabelText = new string[2]
		{
			StringResolver.Decode("لرغبت در باز کردن معرفی نمونه بعد از افزودن", 59480),
			StringResolver.Decode("Shell دستگاه بعد از افزودن", 57452)
		};

		public ConstructorInstallationWizardForm()
		{
			InitializeComponent();
			// Settings edited by SaveSettings are whatever object AppStartup.dlu holds at
			// construction.
			ConstructorSettings = AppStartup.dlu;
		}

		private void ConstructorInstallationWizardForm_Load(object sender, EventArgs e)
		{
			lblText.Text = arr_QuestionLabelText[(int)CurrentQuestion];
			// This replaces the designer default of true with the stored value.
			chkUseForAllInstances.Checked = ConstructorSettings.ShowWizardAfterAdd;
		}

		private void SaveSettings()
		{
			// Only an OK result saves the check box; Cancel and any other result leave the setting
			// as it was.
			if (base.DialogResult == DialogResult.OK)
			{
				ConstructorSettings.ShowWizardAfterAdd = chkUseForAllInstances.Checked;
			}
		}

		private void ConstructorInstallationWizardForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveSettings();
		}

		private void optionsList_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
		{
			// This is recomputed on each check change; until the first change the button keeps its
			// designer state, which is enabled.
			btnOk.Enabled = (optionsList.CheckedItemsCount > 0);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AcceptButton and CancelButton carry the buttons' DialogResult values, so Enter and Esc
		/// close with the result that SaveSettings tests.
		/// </summary>
		private void InitializeComponent()
		{
			btnCancel = new SimpleButton();
			btnOk = new SimpleButton();
			chkUseForAllInstances = new CheckEdit();
			lblText = new LabelControl();
			optionsList = new CheckedListBoxControl();
			((ISupportInitialize)chkUseForAllInstances.Properties).BeginInit();
			((ISupportInitialize)optionsList).BeginInit();
			SuspendLayout();
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(305, 170);
			btnCancel.Margin = new Padding(0);
			btnCancel.Name = StringResolver.Decode("btnCancel", 57768);
			btnCancel.Size = new Size(80, 23);
			btnCancel.TabIndex = 4;
			btnCancel.Text = StringResolver.Decode("انصراف", 58298);
			btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOk.DialogResult = DialogResult.OK;
			btnOk.Location = new Point(221, 170);
			btnOk.Margin = new Padding(0, 0, 4, 0);
			btnOk.Name = StringResolver.Decode("btnOk", 57547);
			btnOk.Size = new Size(80, 23);
			btnOk.TabIndex = 3;
			btnOk.Text = StringResolver.Decode("تایید", 58827);
			chkUseForAllInstances.EditValue = true;
			chkUseForAllInstances.Location = new Point(9, 142);
			chkUseForAllInstances.Margin = new Padding(0, 0, 0, 9);
			chkUseForAllInstances.Name = StringResolver.Decode("chkchUseForAllInstances", 61695);
			chkUseForAllInstances.Properties.Caption = StringResolver.Decode("به عنوان گزینه پیشفرض برای همه انتخاب شود", 61458);
			chkUseForAllInstances.Size = new Size(376, 19);
			chkUseForAllInstances.TabIndex = 2;
			lblText.AutoSizeMode = LabelAutoSizeMode.Vertical;
			lblText.Location = new Point(9, 9);
			lblText.Margin = new Padding(0, 0, 0, 4);
			lblText.Name = StringResolver.Decode("lblText", 59729);
			lblText.Size = new Size(376, 21);
			lblText.TabIndex = 0;
			optionsList.Location = new Point(9, 34);
			optionsList.Margin = new Padding(0, 0, 0, 4);
			optionsList.Name = StringResolver.Decode("chkcmbWizardMode", 58677);
			optionsList.Size = new Size(376, 104);
			optionsList.TabIndex = 1;
			optionsList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(optionsList_ItemCheck);
			base.AcceptButton = btnOk;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = btnCancel;
			base.ClientSize = new Size(394, 202);
			base.Controls.Add(btnCancel);
			base.Controls.Add(btnOk);
			base.Controls.Add(chkUseForAllInstances);
			base.Controls.Add(optionsList);
			base.Controls.Add(lblText);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringResolver.Decode("InstallDeviceWizardForm", 63250);
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			Text = StringResolver.Decode("ادغام دستگاه در نرم افزار", 57632);
			FormClosing += new FormClosingEventHandler(ConstructorInstallationWizardForm_FormClosing);
			Load += new EventHandler(ConstructorInstallationWizardForm_Load);
			((ISupportInitialize)chkUseForAllInstances.Properties).EndInit();
			((ISupportInitialize)optionsList).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Each value is an index into arr_QuestionLabelText, so both must keep the same count.
		/// </summary>
		internal enum QuestionKind
		{
			FirstQuestion = 0,
			SecondQuestion = 1
		}
	}
	public static class CopyPaste<T>
	{
		private const string CopyFailedMessage = "Can't copy, clipboard or serialization error";
		private const string PasteFailedMessage = "Can't paste (clipboard contain incorrect data)";
		private const string ClipboardEmptyMessage = "Clipboard contain no data";

		/// <summary>
		/// Serializes into memory, turns the bytes into a UTF-8 string and stores it under
		/// dataFormatName; if serialization fails, the clipboard is not touched.
		/// </summary>
		public static void Copy(T obj, string dataFormatName)
		{
			try
			{
				MemoryStream memoryStream = new MemoryStream();
				try
				{
					new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(obj, (Stream)memoryStream);
					Clipboard.SetDataObject(new DataObject(dataFormatName, Encoding.UTF8.GetString(memoryStream.ToArray())));
				}
				finally
				{
					if (memoryStream != null)
					{
						((IDisposable)memoryStream).Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError(StringResolver.Decode("Can't copy, clipboard or serialization error", 57626), ex);
			}
		}

		/// <summary>
		/// Returns default(T) when the format is absent, the data object is null, or the text is
		/// not a string or fails to deserialize or cast; each case is logged.
		/// </summary>
		public static T Paste(string dataFormatName)
		{
			T result;
			if (!Clipboard.ContainsData(dataFormatName))
			{
				GlobalSettings.LogWarn(StringResolver.Decode("Clipboard contain no data", 60202));
				result = default(T);
			}
			else
			{
				try
				{
					IDataObject dataObject = Clipboard.GetDataObject();
					if (dataObject == null)
					{
						GlobalSettings.LogWarn(StringResolver.Decode("Clipboard contain no data", 60202));
						result = default(T);
					}
					else
					{
						string text = (string)dataObject.GetData(dataFormatName);
						MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(text));
						try
						{
							result = (T)new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize((Stream)memoryStream);
						}
						finally
						{
							if (memoryStream != null)
							{
								((IDisposable)memoryStream).Dispose();
							}
						}
					}
				}
				catch (Exception ex)
				{
					GlobalSettings.LogError(StringResolver.Decode("Can't paste (clipboard contain incorrect data)", 58077), ex);
					result = default(T);
				}
			}
			return result;
		}

		public static bool CheckDataFormat(string dataFormatName)
		{
			return Clipboard.ContainsData(dataFormatName);
		}

		/// <summary>
		/// This uses the same UTF-8 text as Copy, so PasteFromStreamString can reverse it; it
		/// returns an empty string on failure.
		/// </summary>
		public static string CopyToStreamString(T obj)
		{
			try
			{
				MemoryStream memoryStream = new MemoryStream();
				try
				{
					new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(obj, (Stream)memoryStream);
					return Encoding.UTF8.GetString(memoryStream.ToArray());
				}
				finally
				{
					if (memoryStream != null)
					{
						((IDisposable)memoryStream).Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError(StringResolver.Decode("Can't copy, clipboard or serialization error", 62197), ex);
			}
			return string.Empty;
		}

		public static T PasteFromStreamString(string streamStr)
		{
			T result;
			try
			{
				// A null streamStr makes GetBytes throw, which the catch turns into default(T).
				MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(streamStr));
				try
				{
					result = (T)new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize((Stream)memoryStream);
				}
				finally
				{
					if (memoryStream != null)
					{
						((IDisposable)memoryStream).Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError(StringResolver.Decode("Can't paste (clipboard contain incorrect data)", 63634), ex);
				result = default(T);
			}
			return result;
		}
	}
}
