/*
 * Lets the user pick a language by its two-letter ISO code and, on OK, switches to it by opening
 * its XML file in the languages folder, creating a minimal file first if none exists. Load fills a
 * sorted dictionary from the neutral cultures and binds it to the lookup. FormClosed reads the
 * selected code, decides whether a switch is needed, and calls createXmlFile when the file is
 * missing. Only when a switch is needed does it store the code in the settings, mark a reboot as
 * pending and ask the user to confirm it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using AGInterfaces;

using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;

using DryIoc;

namespace AutoGRAPHShell.UI
{
  public class AddLanguageForm : XtraForm
  {
    #region Forms Designer managed

    private IContainer              components;

    #endregion Fomrs Designer managed

    private LookUpEdit              lkp_languages;
    private SimpleButton            btn_ok;
    private SimpleButton            btn_cancel;
    private LabelControl            lbl_Label;

    [Translatable]
    public string                   str_CreateOrOpenLanguagesFolderError = @"Il n'est pas possible de créer ou d'accéder au répertoire du programme"; 

    [Translatable]
    public string                   str_CreateLanguageFileError          = @"Impossible de créer un fichier de langage";

    /// <summary>
    /// Keyed by the uppercase code, such as "FR", with the display text as the value; sorting keeps
    /// the list in code order.
    /// </summary>
    private readonly SortedDictionary<string, string> languages = new SortedDictionary<string, string>();

    public AddLanguageForm()
    {
      InitializeComponent();

      lkp_languages.Properties.DataSource = languages;
    }

  #region events

    private void OnAddLanguageForm_Load   (Object e, EventArgs      f)
    {
      if (DesignMode) return;

      // Obtenir toutes les informations sur les langues/régions actuelles
      CultureInfo[] CulInfo      = CultureInfo.GetCultures(CultureTypes.NeutralCultures);

      // Only two-letter codes are kept, so a neutral culture whose code is three letters long
      // never appears.
      foreach (CultureInfo c in from c in CulInfo
                                where c.TwoLetterISOLanguageName.Length == 2
                                select c)
      {
        string n = c.TwoLetterISOLanguageName.ToUpper();

        // "IV" is the invariant culture's code. The key check matters because several neutral
        // cultures can share one code, and Add would throw on a duplicate; the first culture met
        // wins.
        if (n == @"IV" || languages.ContainsKey(n)) 
          continue;

        // For French this gives "FR | Français", the native name in title case.
        languages.Add(n, n + @" | " + c.TextInfo.ToTitleCase(c.NativeName));
      }

      lkp_languages.Properties.DataSource = from entry in languages
                                            select new KeyValuePair<string, string>(entry.Key, entry.Value);
      
      // Preselects the current locale, matched against the Key column set as ValueMember.
      lkp_languages.EditValue = GlobalSettings.Container.Resolve<ILocale>().Locale;
    }

    private void OnAddLanguageForm_FormClosed (Object e, FormClosedEventArgs f)
    {
      // Acts only when the dialog was accepted and was not closed because its owner was closing.
      if (f.CloseReason != CloseReason.FormOwnerClosing && DialogResult == DialogResult.OK)
      {
        // EditValue holds the Key, so it is null when nothing was picked, and then nothing
        // happens.
        string lang      = lkp_languages.EditValue as string;
        bool   open_lang = false;

        if (lang != null)
        {
          // The file name uses the lowercase code, so "FR" becomes "fr.xml" in the languages
          // folder.
          string fileName = GlobalSettings.intLanguagesFolder + @"\" + lang.ToLower() + @".xml";
          
          if (File.Exists(fileName))
          {
            // Si le langage n'est pas le langage courant
            if (lang != GlobalSettings.Container.Resolve<ILocale>().Locale)
            {
              // Alors on ouvre le langage
              open_lang = true;
            }
          }
          else if (createXmlFile(lang, fileName))
          {
            open_lang = true;
          }
        }

        if (open_lang)
        {
          // The language is stored before the reboot prompt, so the prompt sees the new choice.
          AppStartup.AppSettings.SelectedLang = lang;
          AppStartup.RebootPending            = true;

          AppStartup.ConfirmReboot(null);
        }
      }
    }

    /// <summary>
    /// Crée le fichier XML initial pour la langue sélectionnée.
    /// </summary>
    private bool createXmlFile(string newLang, string filename)
    {
      // A code that gives no culture makes the method return false, so no reboot follows.
      CultureInfo culture = newLang.getCultureInfoByTwoLetter();

      if (culture == null)
        return false;

      try
      {
        // The folder is created on demand; if that fails, the error is shown and the file is never
        // written.
        DirectoryInfo f = new DirectoryInfo(GlobalSettings.intLanguagesFolder);

        if (!f.Exists)
          f.Create();
      }
      catch (Exception ex)
      {
        XtraMessageBox.Show(str_CreateOrOpenLanguagesFolderError + Environment.NewLine + ex.Message, Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      try
      {
        System.Xml.XmlDocument d = new System.Xml.XmlDocument();
        AssemblyName           n = Assembly.GetExecutingAssembly().GetName();

        // The header comment records the assembly name, its formatted version and the culture's
        // English name.
        d.AppendChild(d.CreateComment(string.Format(@"
******************************
**                          **
**  Fichier XML niveau un.  **
**                          **
******************************

Etabli par    : {0}
Version       : {1}
Langage       : {2}
", n.Name, n.Version.Format(), culture.EnglishName)));

        var languageElement = d.CreateElement(@"language");
        var infoElement     = d.CreateElement(@"info");

        infoElement.SetAttribute(@"name", culture.TextInfo.ToTitleCase(culture.NativeName));
        // Written as the enum name, "Yes" or "No".
        infoElement.SetAttribute(@"rtl",  ((culture.TextInfo.IsRightToLeft) ? RightToLeft.Yes : RightToLeft.No).ToString());

        // Définir les chaînes de police par défaut

        var str = d.CreateElement(@"str");

        // Maps both default UI font names to the configured default font string.
        str.SetAttribute(@"id",    @"Arial");
        str.SetAttribute(@"str",   AppStartup.AppSettings.default_font_str);

        infoElement.AppendChild(str);

        var ctl = d.CreateElement(@"str");

        ctl.SetAttribute(@"id",    @"Microsoft Sans Serif");
        ctl.SetAttribute(@"str",   AppStartup.AppSettings.default_font_str);

        infoElement.AppendChild(ctl);

        languageElement.AppendChild(infoElement);
        d.AppendChild(languageElement);

        // The saved file holds the header comment, then one language element containing an info
        // element with two str children.
        d.Save(filename);
      }
      catch (Exception ex)
      {
        // Save failures are both logged and shown, and false stops the language switch.
        GlobalSettings.LogError("Impossible d'exporter les informations de langage dans le fichier " + filename + ":\r\n" +
                                ex.Message, ex);
        XtraMessageBox.Show(str_CreateLanguageFileError + Environment.NewLine + ex.Message, Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      return true;
    }
  #endregion events

  #region Forms Designer generated code

    /// <summary>
    /// Releases the designer container's components before the base form cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lkp_languages = new DevExpress.XtraEditors.LookUpEdit();
      this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
      this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
      this.lbl_Label = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.lkp_languages.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // lkp_languages
      // 
      this.lkp_languages.Location = new System.Drawing.Point(9, 30);
      this.lkp_languages.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
      this.lkp_languages.Name = "lkp_languages";
      this.lkp_languages.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkp_languages.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", 80, "Value")});
      this.lkp_languages.Properties.DisplayMember = "Value";
      this.lkp_languages.Properties.NullText = "";
      this.lkp_languages.Properties.ShowFooter = false;
      this.lkp_languages.Properties.ShowHeader = false;
      this.lkp_languages.Properties.ShowLines = false;
      this.lkp_languages.Properties.ValueMember = "Key";
      this.lkp_languages.Size = new System.Drawing.Size(215, 20);
      this.lkp_languages.TabIndex = 1;
      // 
      // btn_ok
      // 
      this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btn_ok.Location = new System.Drawing.Point(60, 59);
      this.btn_ok.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
      this.btn_ok.Name = "btn_ok";
      this.btn_ok.Size = new System.Drawing.Size(80, 23);
      this.btn_ok.TabIndex = 2;
      this.btn_ok.Text = "OK";
      this.btn_ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      // 
      // btn_cancel
      // 
      this.btn_cancel.Location = new System.Drawing.Point(144, 59);
      this.btn_cancel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
      this.btn_cancel.Name = "btn_cancel";
      this.btn_cancel.Size = new System.Drawing.Size(80, 23);
      this.btn_cancel.TabIndex = 3;
      this.btn_cancel.Text = "Annuler";
      this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btn_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      // 
      // lbl_Label
      // 
      this.lbl_Label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lbl_Label.Location = new System.Drawing.Point(9, 9);
      this.lbl_Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
      this.lbl_Label.Name = "lbl_Label";
      this.lbl_Label.Size = new System.Drawing.Size(215, 21);
      this.lbl_Label.TabIndex = 0;
      this.lbl_Label.Text = "New language";
      // 
      // AddLanguageForm
      // 
      this.AcceptButton = this.btn_ok;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btn_cancel;
      this.ClientSize = new System.Drawing.Size(233, 91);
      this.Controls.Add(this.btn_cancel);
      this.Controls.Add(this.btn_ok);
      this.Controls.Add(this.lkp_languages);
      this.Controls.Add(this.lbl_Label);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddLanguageForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Créer un dictionnaire";
      this.Load += new System.EventHandler(OnAddLanguageForm_Load);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(OnAddLanguageForm_FormClosed);
      ((System.ComponentModel.ISupportInitialize)(this.lkp_languages.Properties)).EndInit();
      this.ResumeLayout(false);
    }

  #endregion Forms Designer generated code
  }
}
