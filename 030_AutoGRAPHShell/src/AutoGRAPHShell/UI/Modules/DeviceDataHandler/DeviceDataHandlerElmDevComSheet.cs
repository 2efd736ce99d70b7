/*
 * Holds a settings sheet that shows a stored target longitude and latitude as text, in one of
 * three coordinate notations chosen by three radio-style check edits. The host fills the sheet
 * through GetControlSettings, which runs InitControlSettings, and reads it back through
 * SetControlSettings, which runs SaveControlSettings; both work on an ElmDevComSettings object.
 * The doubles longitude and latitude are the shared state: typing only sets dirty flags, and the
 * text is parsed back into the doubles later, when the notation is switched or on save, using the
 * notation the text was shown in. Switching notation renders both fields again from the doubles
 * through the shell's formatters.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerElmDevComSheet : ModuleControl
    {
        /// <summary>
        /// Set once per process by the static constructor from the current UI culture; Point is the
        /// decimal mark passed to ScanNumber when parsing.
        /// </summary>
        static string DecimalSeparator;
        static char Point;

        /// <summary>
        /// Each notation has a part and a full mask for latitude and for longitude; InitFormat puts
        /// the full masks on the RegEx masks of the two text edits.
        /// </summary>
        static string latitudeDdDdPart;
        static string maskLatitudeDdDd;
        static string longitudeDdDdPart;
        static string maskLongitudeDdDd;

        static string latitudeDdmmPart;
        static string maskLatitudeDdmm;
        static string longitudeDdmmPart;
        static string maskLongitudeDdmm;

        static string latitudeDmsPart;
        static string maskLatitudeDms;
        static string longitudeDmsPart;
        static string maskLongitudeDms;

        /// <summary>
        /// The notation the text fields are currently shown in. Pending text must be parsed with
        /// this value before it changes, as InitFormat does.
        /// </summary>
        CrdFormat crdFormat;
        /// <summary>
        /// Set by EditValueChanged: the field holds user input not yet folded into the matching
        /// double. Cleared only in InitFormat.
        /// </summary>
        bool changedLongitude;
        bool changedLatitude;
        double longitude;
        double latitude;
        /// <summary>
        /// Set in InitControlSettings; RelodaCrd(CrdFormat, double) calls it, so formatting before
        /// settings are loaded would throw on the null reference.
        /// </summary>
        IAutoGRAPHShell provider;

        public DeviceDataHandlerElmDevComSheet()
        {
            InitializeComponent();
        }

        void SetChangedLongitude(object s, EventArgs e)
        {
            changedLongitude = true;
        }

        void SetChangedLatitude(object s, EventArgs e)
        {
            changedLatitude = true;
        }

        /// <summary>
        /// Both coordinate groups start disabled in the designer and are enabled only while the
        /// check box, bound to NoGotoTargetCrd, is checked.
        /// </summary>
        void SetBaseFormat(object s, EventArgs e)
        {
            layoutGroupTargetCrd.Enabled = layoutChangeCrd.Checked;
            layoutGroupSourceCrd.Enabled = layoutChangeCrd.Checked;
        }

        /// <summary>
        /// Wired to CheckedChanged of all three check edits. Because they share RadioGroupIndex 0,
        /// it can also run for the edit being unchecked; since the first run clears the dirty
        /// flags, a repeat run only renders the doubles again.
        /// </summary>
        void InitFormat(object e, EventArgs f)
        {
            // Parse before crdFormat changes, because the text is still in the old notation;
            // parsing it with the new one would read it wrongly.
            if (changedLongitude)
            {
                longitude = RelodaCrd(crdFormat, textEditLongitude.Text);               //convert the new or modified text field of longitude into a double value according to the crdFormat
                changedLongitude = false;
            }
            if (changedLatitude)
            {
                latitude = RelodaCrd(crdFormat, textEditLatitude.Text);                 //convert the new or modified text field of latitude into a double value according to the crdFormat
                changedLatitude = false;
            }

            // If no edit is checked, crdFormat and the masks stay as they were and the fields are
            // still rendered in the old notation.
            if (radiobuttonDdDd.Checked)                                                //set display type to DD.DD°
            {
                crdFormat = CrdFormat.DegreeDegree;

                textEditLongitude.Properties.Mask.EditMask = maskLongitudeDdDd;
                textEditLatitude.Properties.Mask.EditMask = maskLatitudeDdDd;
            }
            else
            if (radiobuttonDdmm.Checked)                                                //set display type to DD°MM.MM'
            {
                crdFormat = CrdFormat.DegreeMinute;

                textEditLongitude.Properties.Mask.EditMask = maskLongitudeDdmm;
                textEditLatitude.Properties.Mask.EditMask = maskLatitudeDdmm;
            }
            else
            if (radiobuttonDms.Checked)                                                 //set display type to DD°MM.SS"
            {
                crdFormat = CrdFormat.DegreeMinuteMinute;

                textEditLongitude.Properties.Mask.EditMask = maskLongitudeDms;
                textEditLatitude.Properties.Mask.EditMask = maskLatitudeDms;
            }

            // Handlers are detached while the code sets Text, so rendering does not mark the
            // fields dirty; otherwise the next switch or save would parse the rendered text
            // instead of keeping the stored double.
            textEditLongitude.EditValueChanged   -= SetChangedLongitude;
            textEditLongitude.Text               = RelodaCrd(crdFormat, longitude);         //set displayed value according to the crdFormat calling method RelodaCrd with the appropriate argument
            textEditLongitude.EditValueChanged   += SetChangedLongitude;
            textEditLatitude.EditValueChanged    -= SetChangedLatitude;
            textEditLatitude.Text                = RelodaCrd(crdFormat, latitude);          //set displayed value according to the crdFormat calling method RelodaCrd with the appropriate argument
            textEditLatitude.EditValueChanged    += SetChangedLatitude;
        }

        /// <summary>
        /// Fetches the formatter from the provider on each call; an unknown format gives null text.
        /// </summary>
        string RelodaCrd(CrdFormat format, double crd)                                          //convert given double value to a string containing the coordinates according to the given crdFromat
        {
            IDataViewerFormatters formatter = provider.GetFormatters();
            switch (format)
            {
                case CrdFormat.DegreeDegree:
                    return formatter.ToCustomString(crd, "");
                case CrdFormat.DegreeMinute:
                    return formatter.ToCustomString(crd, "");
                case CrdFormat.DegreeMinuteMinute:
                    return formatter.ToCustomString(crd, "");
                default:
                    return null;
            }
        }

        /// <summary>
        /// pos is a cursor that ScanNumber and PassChar move through the string. Each part starts
        /// at zero, and a later part is read only when the earlier number and its separator were
        /// found, so partial input gives a partial value.
        /// </summary>
        double RelodaCrd(CrdFormat format, string crd)                                          //convert given string containing the coordinates with the given crdFormat into a double value
        {
            int pos = 0;
            switch (format)
            {
                case CrdFormat.DegreeDegree:
                    {
                        double rv = 0;
                        crd.ScanNumber(ref pos, Point, ref rv);
                        return rv;
                    }
                case CrdFormat.DegreeMinute:
                    {
                        int dec = 0;
                        double min = 0;
                        if (crd.ScanNumber(ref pos, ref dec))
                        {
                            if (crd.PassChar('°', ref pos))
                                crd.ScanNumber(ref pos, Point, ref min);
                        }
                        // Minutes take the sign of the degrees: "-12°30.0" gives dec -12 and min
                        // 30, so -12 - 0.5 = -12.5, where adding would give -11.5.
                        if (dec < 0)
                            return dec - min / 60.0;
                        return dec + min / 60.0;
                    }
                case CrdFormat.DegreeMinuteMinute:
                    {
                        int dec = 0;
                        int min = 0;
                        double arc = 0;
                        // The && chain stops at the first failure; seconds are read only after
                        // degrees, '°', whole minutes and the apostrophe all match. Example:
                        // "10°15'36" gives 10 + 15/60 + 36/3600 = 10.26.
                        if (crd.ScanNumber(ref pos, ref dec)
                            && crd.PassChar('°', ref pos)
                            && crd.ScanNumber(ref pos, ref min)
                            && crd.PassChar('\'', ref pos))
                            crd.ScanNumber(ref pos, Point, ref arc);
                        // Same sign rule as above: minutes and seconds are subtracted when the
                        // degrees are negative.
                        if (dec < 0)
                            return dec - min / 60.0 - arc / 3600.0;
                        return dec + min / 60.0 + arc / 3600.0;
                    }
                default:
                    // An unknown format yields 0.
                    return 0;
            }
        }

        /// <summary>
        /// Ignores any settings object that is not ElmDevComSettings. The doubles are loaded before
        /// an edit is checked, so the InitFormat call that the check can trigger renders the loaded
        /// values.
        /// </summary>
        void InitControlSettings(object sender, ControlSettingsEventArgs e)                     //initialize control for settings
        {
            if (!(e.SettingsObject is ElmDevComSettings settings))
                return;
            // Must be assigned before the edits are checked below, because InitFormat formats
            // through the provider.
            provider = e.ShellProvider;

            longitude = settings.longitude;                                                     //initialize crd value of longitude with the value from register
            latitude = settings.latitude;                                                       //initialize crd value of latitude with the value from register
            // An unknown stored format leaves the edits as they are.
            switch (settings.crdFormat)                                                         //set read crdFormat to check
            {
                case CrdFormat.DegreeDegree:
                    radiobuttonDdDd.Checked = true;
                    break;
                case CrdFormat.DegreeMinute:
                    radiobuttonDdmm.Checked = true;
                    break;
                case CrdFormat.DegreeMinuteMinute:
                    radiobuttonDms.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Stores the notation chosen in the edits. The doubles are then taken from any dirty text,
        /// parsed with crdFormat, the notation the text is shown in. The flags are not cleared
        /// here, so a later save parses the same text again.
        /// </summary>
        void SaveControlSettings(object sender, ControlSettingsEventArgs e)                     //update register depending on the content of the object settings
        {
            if (!(e.SettingsObject is ElmDevComSettings settings))
                return;

            if (radiobuttonDdDd.Checked)                                                        //set crdFormat to display type DD.DD°
                settings.crdFormat = CrdFormat.DegreeDegree;
            else
            if (radiobuttonDdmm.Checked)                                                        //set crdFormat to display type DD°MM.MM'   
                settings.crdFormat = CrdFormat.DegreeMinute;
            else
            if (radiobuttonDms.Checked)                                                         //set crdFormat to display type DD°MM.SS"   
                settings.crdFormat = CrdFormat.DegreeMinuteMinute;
            if (changedLongitude)
                longitude = RelodaCrd(crdFormat, textEditLongitude.Text);                       //convert the new or modified text field of longitude into a double value according to the crdFormat
            if (changedLatitude)                                                                //convert the new or modified text field of latitude into a double value according to the crdFormat
                latitude = RelodaCrd(crdFormat, textEditLatitude.Text);
            settings.longitude = longitude;                                                     //update longitude in  register ElmDevComSettings
            settings.latitude = latitude;                                                       //update latitude in register ElmDevComSettings
        }

        /// <summary>
        /// Always accepts the input, so focus can always leave the text edits.
        /// </summary>
        void ValidateToDouble(object sender, CancelEventArgs e)
        {
            e.Cancel = false;
        }

        /// <summary>
        /// Runs once before the first instance, so the culture in effect at that moment fixes Point
        /// and every mask; later culture changes do not affect them.
        /// </summary>
        static DeviceDataHandlerElmDevComSheet()
        {
            DecimalSeparator = "" + CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            // Point is the separator's second character only when the separator is longer than one
            // character; otherwise it is '.'.
            Point = DecimalSeparator.Length > 1 ? DecimalSeparator[1] : '.';
            latitudeDdDdPart = string.Format("", DecimalSeparator);
            maskLatitudeDdDd = string.Format("", latitudeDdDdPart, DecimalSeparator);
            longitudeDdDdPart = string.Format("", DecimalSeparator);
            maskLongitudeDdDd = string.Format("", longitudeDdDdPart, DecimalSeparator);
            latitudeDdmmPart = string.Format("", DecimalSeparator);
            maskLatitudeDdmm = string.Format("", latitudeDdmmPart, DecimalSeparator);
            longitudeDdmmPart = string.Format("", DecimalSeparator);
            maskLongitudeDdmm = string.Format("", longitudeDdmmPart, DecimalSeparator);
            latitudeDmsPart = string.Format("", DecimalSeparator);
            maskLatitudeDms = string.Format("", latitudeDmsPart, DecimalSeparator);
            longitudeDmsPart = string.Format("", DecimalSeparator);
            maskLongitudeDms = string.Format("", longitudeDmsPart, DecimalSeparator);
        }     

        /// <summary>
        /// Disposes the designer's component container, if any, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)                                         //dispose components and invoke standard dispose
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutGroupTargetCrd = new DevExpress.XtraEditors.GroupControl();
            this.layoutDecDegLongitude = new DevExpress.XtraEditors.SpinEdit();
            this.layoutLabelMinuteLongitude = new DevExpress.XtraEditors.LabelControl();
            this.textEditLatitude = new DevExpress.XtraEditors.TextEdit();
            this.layoutLabelDegreeLongitude = new DevExpress.XtraEditors.LabelControl();
            this.textEditLongitude = new DevExpress.XtraEditors.TextEdit();
            this.layoutLabelLongitude = new DevExpress.XtraEditors.LabelControl();
            this.layoutChangeCrd = new DevExpress.XtraEditors.CheckEdit();
            this.layoutGroupSourceCrd = new DevExpress.XtraEditors.GroupControl();
            this.radiobuttonDms = new DevExpress.XtraEditors.CheckEdit();
            this.radiobuttonDdmm = new DevExpress.XtraEditors.CheckEdit();
            this.radiobuttonDdDd = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupTargetCrd)).BeginInit();
            this.layoutGroupTargetCrd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutDecDegLongitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLatitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLongitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutChangeCrd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupSourceCrd)).BeginInit();
            this.layoutGroupSourceCrd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radiobuttonDms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiobuttonDdmm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiobuttonDdDd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutGroupTargetCrd
            // 
            this.layoutGroupTargetCrd.Controls.Add(this.layoutDecDegLongitude);
            this.layoutGroupTargetCrd.Controls.Add(this.layoutLabelMinuteLongitude);
            this.layoutGroupTargetCrd.Controls.Add(this.textEditLatitude);
            this.layoutGroupTargetCrd.Controls.Add(this.layoutLabelDegreeLongitude);
            this.layoutGroupTargetCrd.Controls.Add(this.textEditLongitude);
            this.layoutGroupTargetCrd.Controls.Add(this.layoutLabelLongitude);
            this.layoutGroupTargetCrd.Enabled = false;
            this.layoutGroupTargetCrd.Location = new System.Drawing.Point(0, 27);
            this.layoutGroupTargetCrd.Name = "layoutGroupTargetCrd";
            this.layoutGroupTargetCrd.Padding = new System.Windows.Forms.Padding(8);
            this.layoutGroupTargetCrd.Size = new System.Drawing.Size(208, 110);
            this.layoutGroupTargetCrd.TabIndex = 1;
            this.layoutGroupTargetCrd.Text = "Ziel-Crd.";
            // 
            // layoutDecDegLongitude
            // 
            this.layoutDecDegLongitude.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "longitude", true));
            this.layoutDecDegLongitude.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.layoutDecDegLongitude.Location = new System.Drawing.Point(82, 77);
            this.layoutDecDegLongitude.Margin = new System.Windows.Forms.Padding(0);
            this.layoutDecDegLongitude.Name = "layoutDecDegLongitude";
            this.layoutDecDegLongitude.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.layoutDecDegLongitude.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.layoutDecDegLongitude.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.layoutDecDegLongitude.Size = new System.Drawing.Size(116, 20);
            this.layoutDecDegLongitude.TabIndex = 5;
            // 
            // layoutLabelMinuteLongitude
            // 
            this.layoutLabelMinuteLongitude.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.layoutLabelMinuteLongitude.Location = new System.Drawing.Point(10, 77);
            this.layoutLabelMinuteLongitude.Margin = new System.Windows.Forms.Padding(0);
            this.layoutLabelMinuteLongitude.Name = "layoutLabelMinuteLongitude";
            this.layoutLabelMinuteLongitude.Size = new System.Drawing.Size(72, 20);
            this.layoutLabelMinuteLongitude.TabIndex = 4;
            this.layoutLabelMinuteLongitude.Text = "&Minute:";
            // 
            // textEditLatitude
            // 
            this.textEditLatitude.Location = new System.Drawing.Point(82, 53);
            this.textEditLatitude.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.textEditLatitude.Name = "textEditLatitude";
            this.textEditLatitude.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditLatitude.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditLatitude.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            this.textEditLatitude.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.textEditLatitude.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEditLatitude.Size = new System.Drawing.Size(116, 20);
            this.textEditLatitude.TabIndex = 3;
            this.textEditLatitude.EditValueChanged += new System.EventHandler(this.SetChangedLatitude);
            this.textEditLatitude.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateToDouble);
            // 
            // layoutLabelDegreeLongitude
            // 
            this.layoutLabelDegreeLongitude.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.layoutLabelDegreeLongitude.Location = new System.Drawing.Point(10, 53);
            this.layoutLabelDegreeLongitude.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.layoutLabelDegreeLongitude.Name = "layoutLabelDegreeLongitude";
            this.layoutLabelDegreeLongitude.Size = new System.Drawing.Size(72, 20);
            this.layoutLabelDegreeLongitude.TabIndex = 2;
            this.layoutLabelDegreeLongitude.Text = "&Grad:";
            // 
            // textEditLongitude
            // 
            this.textEditLongitude.Location = new System.Drawing.Point(82, 29);
            this.textEditLongitude.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.textEditLongitude.Name = "textEditLongitude";
            this.textEditLongitude.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditLongitude.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditLongitude.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            this.textEditLongitude.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.textEditLongitude.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEditLongitude.Size = new System.Drawing.Size(116, 20);
            this.textEditLongitude.TabIndex = 1;
            this.textEditLongitude.EditValueChanged += new System.EventHandler(this.SetChangedLongitude);
            this.textEditLongitude.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateToDouble);
            // 
            // layoutLabelLongitude
            // 
            this.layoutLabelLongitude.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.layoutLabelLongitude.Location = new System.Drawing.Point(10, 29);
            this.layoutLabelLongitude.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.layoutLabelLongitude.Name = "layoutLabelLongitude";
            this.layoutLabelLongitude.Size = new System.Drawing.Size(72, 20);
            this.layoutLabelLongitude.TabIndex = 0;
            this.layoutLabelLongitude.Text = "&Laenge:";
            // 
            // layoutChangeCrd
            // 
            this.layoutChangeCrd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.layoutChangeCrd.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "NoGotoTargetCrd", true));
            this.layoutChangeCrd.Location = new System.Drawing.Point(0, 0);
            this.layoutChangeCrd.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.layoutChangeCrd.Name = "layoutChangeCrd";
            this.layoutChangeCrd.Properties.Caption = "Zielkoordinaten &aendern";
            this.layoutChangeCrd.Size = new System.Drawing.Size(408, 19);
            this.layoutChangeCrd.TabIndex = 0;
            this.layoutChangeCrd.CheckedChanged += new System.EventHandler(this.SetBaseFormat);
            // 
            // layoutGroupSourceCrd
            // 
            this.layoutGroupSourceCrd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.layoutGroupSourceCrd.Controls.Add(this.radiobuttonDms);
            this.layoutGroupSourceCrd.Controls.Add(this.radiobuttonDdmm);
            this.layoutGroupSourceCrd.Controls.Add(this.radiobuttonDdDd);
            this.layoutGroupSourceCrd.Enabled = false;
            this.layoutGroupSourceCrd.Location = new System.Drawing.Point(214, 27);
            this.layoutGroupSourceCrd.Name = "layoutGroupSourceCrd";
            this.layoutGroupSourceCrd.Padding = new System.Windows.Forms.Padding(8);
            this.layoutGroupSourceCrd.Size = new System.Drawing.Size(194, 110);
            this.layoutGroupSourceCrd.TabIndex = 2;
            this.layoutGroupSourceCrd.Text = "Quell-Crd.";
            // 
            // radiobuttonDms
            // 
            this.radiobuttonDms.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radiobuttonDms.Location = new System.Drawing.Point(10, 77);
            this.radiobuttonDms.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.radiobuttonDms.Name = "radiobuttonDms";
            this.radiobuttonDms.Properties.Caption = "DD&";
            this.radiobuttonDms.Properties.CheckStyle = CheckStyles.Radio;
            this.radiobuttonDms.Properties.RadioGroupIndex = 0;
            this.radiobuttonDms.Size = new System.Drawing.Size(174, 19);
            this.radiobuttonDms.TabIndex = 2;
            this.radiobuttonDms.TabStop = false;
            this.radiobuttonDms.CheckedChanged += new System.EventHandler(this.InitFormat);
            // 
            // radiobuttonDdmm
            // 
            this.radiobuttonDdmm.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radiobuttonDdmm.Location = new System.Drawing.Point(10, 53);
            this.radiobuttonDdmm.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.radiobuttonDdmm.Name = "radiobuttonDdmm";
            this.radiobuttonDdmm.Properties.Caption = "DD°MM.M&M\'";
            this.radiobuttonDdmm.Properties.CheckStyle = CheckStyles.Radio;
            this.radiobuttonDdmm.Properties.RadioGroupIndex = 0;
            this.radiobuttonDdmm.Size = new System.Drawing.Size(174, 19);
            this.radiobuttonDdmm.TabIndex = 1;
            this.radiobuttonDdmm.TabStop = false;
            this.radiobuttonDdmm.CheckedChanged += new System.EventHandler(this.InitFormat);
            // 
            // radiobuttonDdDd
            // 
            this.radiobuttonDdDd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radiobuttonDdDd.Location = new System.Drawing.Point(10, 29);
            this.radiobuttonDdDd.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.radiobuttonDdDd.Name = "radiobuttonDdDd";
            this.radiobuttonDdDd.Properties.Caption = "DD.D&D°";
            this.radiobuttonDdDd.Properties.CheckStyle = CheckStyles.Radio;
            this.radiobuttonDdDd.Properties.RadioGroupIndex = 0;
            this.radiobuttonDdDd.Size = new System.Drawing.Size(174, 19);
            this.radiobuttonDdDd.TabIndex = 0;
            this.radiobuttonDdDd.TabStop = false;
            this.radiobuttonDdDd.CheckedChanged += new System.EventHandler(this.InitFormat);
            // 
            // DeviceDataHandlerElmDevComSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.layoutGroupSourceCrd);
            this.Controls.Add(this.layoutGroupTargetCrd);
            this.Controls.Add(this.layoutChangeCrd);
            this.Name = "DeviceDataHandlerElmDevComSheet";
            this.SettingsGroupIndex = 3;
            this.Size = new System.Drawing.Size(408, 151);
            this.Text = "Geraet";
            this.SetControlSettings += new ControlSettingsEventHandler(this.SaveControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.InitControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupTargetCrd)).EndInit();
            this.layoutGroupTargetCrd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutDecDegLongitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLatitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLongitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutChangeCrd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupSourceCrd)).EndInit();
            this.layoutGroupSourceCrd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radiobuttonDms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiobuttonDdmm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiobuttonDdDd.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Designer-created controls: the two text edits hold the coordinate text, the three check
        /// edits act as one radio group, and the check box enables both groups.
        /// </summary>
        private IContainer components;
        private GroupControl layoutGroupTargetCrd;
        private CheckEdit layoutChangeCrd;
        private LabelControl layoutLabelDegreeLongitude;
        private LabelControl layoutLabelLongitude;
        private LabelControl layoutLabelMinuteLongitude;
        private SpinEdit layoutDecDegLongitude;
        private GroupControl layoutGroupSourceCrd;
        private CheckEdit radiobuttonDdDd;
        private CheckEdit radiobuttonDms;
        private CheckEdit radiobuttonDdmm;
        private TextEdit textEditLongitude;
        private TextEdit textEditLatitude;

    }
}
