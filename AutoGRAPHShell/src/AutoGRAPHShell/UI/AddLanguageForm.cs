/*
 * Lets the user pick a language from the two-letter neutral cultures known to .NET and makes it
 * the shell's selected language. On load, the form builds a sorted table of codes and labels,
 * binds it to the lookup and preselects the current locale. When the form is closed with OK, it
 * looks for a language file named after the chosen code and writes a skeleton XML file if none
 * exists. If the file is present or was just written, the choice is stored in the app settings and
 * the shell is asked to restart.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using DevExpress.XtraEditors;
using DryIoc;
using static AutoGRAPHShell.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI
{
    public class AddLanguageForm : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private LookUpEdit luedLanguages;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private LabelControl lblLanguage;

        [Translatable]
        public string str_CreateOrOpenLanguagesFolderError = "Unable to create or open the languages folder.";

        [Translatable]
        public string str_CreateLanguageFileError = "Unable to create a new language file.";

        /// <summary>
        /// Keyed by the upper-case two-letter code, so the list comes out in alphabetical code
        /// order and each code appears only once.
        /// </summary>
        private readonly SortedDictionary<string, string> sdictLanguages = new SortedDictionary<string, string>();

        public AddLanguageForm()
        {
            this.InitializeComponent();

            // Bound here too so the editor has a source before Load, which later replaces it with
            // a projection of the same entries.
            this.luedLanguages.Properties.DataSource = this.sdictLanguages;
        }

        private void AddLanguageForm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            // Only cultures whose ISO code has exactly two letters are kept, so cultures with
            // three-letter codes drop out.
            foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.NeutralCultures).Where(c => c.TwoLetterISOLanguageName.Length == 2))
            {
                string twoLetterISOLanguageName = ci.TwoLetterISOLanguageName.ToUpper();

                // IV is the invariant culture's code. When several cultures share a code, the
                // first one found keeps the entry. For example, German gives the key DE and the
                // label DE - Deutsch.
                if (twoLetterISOLanguageName == "IV" || sdictLanguages.ContainsKey(twoLetterISOLanguageName))
                    continue;

                sdictLanguages.Add(twoLetterISOLanguageName, twoLetterISOLanguageName + " - " + ci.TextInfo.ToTitleCase(ci.NativeName));
            }

            this.luedLanguages.Properties.DataSource = sdictLanguages.Select(p => new KeyValuePair<string, string>(p.Key, p.Value));

            // The current locale is compared against the upper-case keys, so it is preselected
            // only when it uses the same form.
            this.luedLanguages.EditValue = Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).Locale;
        }

        private void AddLanguageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Nothing happens when the owner is closing, when the dialog was not confirmed with
            // OK, or when nothing is selected.
            if (e.CloseReason == CloseReason.FormOwnerClosing) return;

            if (this.DialogResult != DialogResult.OK) return;

            if (this.luedLanguages.EditValue == null) return;

            bool generateLanguageFileOK = false;
            string strNewLang = this.luedLanguages.EditValue as string;

            if (strNewLang != null)
            {
                // For example, DE maps to language.de.xml inside the languages folder.
                string langFilename = intLanguagesFolder + @"\language." + strNewLang.ToLower() + ".xml";
                if (File.Exists(langFilename))
                {
                    // An existing file counts as a change only when it differs from the current
                    // locale, so re-picking the active language triggers no restart.
                    if (strNewLang != Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).Locale)
                        generateLanguageFileOK = true;
                }
                else if (this.GenerateLanguageFile(strNewLang, langFilename)) generateLanguageFileOK = true;
            }

            if (generateLanguageFileOK)
            {
                AppState.AppSettings.SelectedLang = strNewLang;
                AppState.IsReadOnly = true;
                AppState.PromptRebootShell(null);
            }
        }

        /// <summary>
        /// Returns true only when the code maps to a culture, the folder exists or could be
        /// created, and the XML was saved. Each failure shows a message box, and a failed save is
        /// also logged.
        /// </summary>
        private bool GenerateLanguageFile(string strLanguage, string strLanguageFile)
        {
            CultureInfo newLang = strLanguage.getCultureInfoByTwoLetter();

            if (newLang == null) return false;

            try
            {
                DirectoryInfo langsCatalog = new DirectoryInfo(intLanguagesFolder);
                if (!langsCatalog.Exists) langsCatalog.Create();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this.str_CreateOrOpenLanguagesFolderError + Environment.NewLine + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            try
            {
                XmlDocument newLangXMLFile = new XmlDocument();

                AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
                // The header comment records the assembly name, its version and the culture's
                // English name.
                newLangXMLFile.AppendChild(newLangXMLFile.CreateComment($" {assemblyName.Name} {assemblyName.Version.Format()} language file: {newLang.EnglishName} "));

                XmlElement xmlElement = newLangXMLFile.CreateElement("Translations");

                XmlElement xmlElement1 = newLangXMLFile.CreateElement("Application");
                xmlElement1.SetAttribute("lang", newLang.TextInfo.ToTitleCase(newLang.NativeName));
                // The direction is stored as the RightToLeft enum name, Yes or No.
                xmlElement1.SetAttribute("d_lang_rtl", (newLang.TextInfo.IsRightToLeft ? RightToLeft.Yes : RightToLeft.No).ToString());
                // Both font entries, default and activity_report, start from the same default font
                // string in the app settings.
                XmlElement xmlElement2 = newLangXMLFile.CreateElement("Font");
                xmlElement2.SetAttribute("prop", "default");
                xmlElement2.SetAttribute("Font", AppState.AppSettings.default_font_str);
                xmlElement1.AppendChild(xmlElement2);
                XmlElement xmlElement3 = newLangXMLFile.CreateElement("Font");
                xmlElement3.SetAttribute("prop", "activity_report");
                xmlElement3.SetAttribute("Font", AppState.AppSettings.default_font_str);
                xmlElement1.AppendChild(xmlElement3);
                xmlElement.AppendChild(xmlElement1);
                newLangXMLFile.AppendChild(xmlElement);

                newLangXMLFile.Save(strLanguageFile);
            }
            catch (Exception ex1)
            {
                LogError("Unhandled exception while generating new language file: " + strLanguageFile + Environment.NewLine + ex1.Message, ex1);
                XtraMessageBox.Show(this.str_CreateLanguageFileError + Environment.NewLine + ex1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with a label, the lookup and OK and Cancel buttons; their DialogResult
        /// values drive the OK check in the close handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.luedLanguages = new DevExpress.XtraEditors.LookUpEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblLanguage = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.luedLanguages.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // luedLanguages
            // 
            this.luedLanguages.Location = new System.Drawing.Point(9, 30);
            this.luedLanguages.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.luedLanguages.Name = StringDecoder.DecodeString("", 62475);
            this.luedLanguages.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luedLanguages.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringDecoder.DecodeString("", 60626), 80, StringDecoder.DecodeString("", 60626))});
            this.luedLanguages.Properties.DisplayMember = StringDecoder.DecodeString("", 60626);
            this.luedLanguages.Properties.NullText = "";
            this.luedLanguages.Properties.ShowFooter = false;
            this.luedLanguages.Properties.ShowHeader = false;
            this.luedLanguages.Properties.ShowLines = false;
            this.luedLanguages.Properties.ValueMember = StringDecoder.DecodeString("", 60117);
            this.luedLanguages.Size = new System.Drawing.Size(215, 20);
            this.luedLanguages.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(60, 59);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnOK.Name = StringDecoder.DecodeString("", 60135);
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = StringDecoder.DecodeString("", 59449);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(144, 59);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = StringDecoder.DecodeString("", 58646);
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = StringDecoder.DecodeString("", 61077);
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblLanguage.Location = new System.Drawing.Point(9, 9);
            this.lblLanguage.Margin = new System.Windows.Forms.Padding(0);
            this.lblLanguage.Name = StringDecoder.DecodeString("", 62655);
            this.lblLanguage.Size = new System.Drawing.Size(215, 21);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = StringDecoder.DecodeString("", 59082);
            // 
            // AddLanguageForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(233, 91);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.luedLanguages);
            this.Controls.Add(this.lblLanguage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringDecoder.DecodeString("", 58286);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringDecoder.DecodeString("", 59265);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AddLanguageForm_FormClosed);
            this.Load += new System.EventHandler(this.AddLanguageForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.luedLanguages.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
