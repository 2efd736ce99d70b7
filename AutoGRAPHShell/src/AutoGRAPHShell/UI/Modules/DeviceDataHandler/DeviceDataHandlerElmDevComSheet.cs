/*
 * A settings page that edits a longitude/latitude pair in one of three display formats: decimal
 * degrees, degrees-minutes, or degrees-minutes-seconds. Each coordinate is kept as a double in
 * decimal degrees. The edit boxes only show text built from that double by FormatCoordinate, and
 * ParseCoordinate turns edited text back into a double. Loading settings needs the shell, both
 * values and then a format check, in that order, because checking a format radio reformats the
 * boxes. Saving re-parses any text edited since the last parse and writes the doubles back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler {
	public class DeviceDataHandlerElmDevComSheet : ModuleControl {
		/// <summary>
		/// Built in the static constructor from a prefix plus the current UI culture's decimal
		/// separator, then inserted into each regex pattern and mask below.
		/// </summary>
		private static readonly string separatorPattern;
		private static readonly char decimalSeparator;
		private static readonly string latitudeDegreePattern;
		private static readonly string latitudeDegreeMask;
		private static readonly string longitudeDegreePattern;
		private static readonly string longitudeDegreeMask;
		private static readonly string latitudeMinutesPattern;
		private static readonly string latitudeMinutesMask;
		private static readonly string longitudeMinutesPattern;
		private static readonly string longitudeMinutesMask;
		private static readonly string latitudeSecondsPattern;
		private static readonly string latitudeSecondsMask;
		private static readonly string longitudeSecondsPattern;
		private static readonly string longitudeSecondsMask;
		/// <summary>
		/// The format the boxes currently show. ParseCoordinate must read their text in this
		/// format, not in a newly chosen one.
		/// </summary>
		private CrdFormat coordinateFormat;
		/// <summary>
		/// Set by the EditValueChanged handlers when the user types. It means the box text is newer
		/// than the stored double and must be parsed before it is used.
		/// </summary>
		private bool longitudeChanged;
		private bool latitudeChanged;
		private double longitude;
		private double latitude;
		private IAutoGRAPHShell shell;
		private IContainer components;
		private GroupControl coordinatesGroup;
		private CheckEdit enabledCheck;
		private LabelControl latitudeLabel;
		private LabelControl longitudeLabel;
		private LabelControl parameterLabel;
		private SpinEdit parameterSpin;
		private GroupControl formatGroup;
		private CheckEdit degreeCheck;
		private CheckEdit degreeMinutesSecondsCheck;
		private CheckEdit degreeMinutesCheck;
		private TextEdit longitudeEdit;
		private TextEdit latitudeEdit;

		public DeviceDataHandlerElmDevComSheet()
		{
			InitializeComponent();
		}

		private void OnLongitudeEditValueChanged(object sender, EventArgs e)
		{
			longitudeChanged = true;
		}

		private void OnLatitudeEditValueChanged(object sender, EventArgs e)
		{
			latitudeChanged = true;
		}

		private void OnEnabledCheckedChanged(object sender, EventArgs e)
		{
			coordinatesGroup.Enabled = enabledCheck.Checked;
			formatGroup.Enabled = enabledCheck.Checked;
		}

		/// <summary>
		/// The boxes are parsed in the old coordinateFormat before it is switched, because their
		/// text is still in the old format. The new mask is then applied and both values are
		/// reformatted. The value-changed handlers are detached while Text is set, so the flags are
		/// not raised again by code.
		/// </summary>
		private void OnFormatCheckedChanged(object sender, EventArgs e)
		{
			if (longitudeChanged)
			{
				longitude = ParseCoordinate(coordinateFormat, longitudeEdit.Text);
				longitudeChanged = false;
			}
			if (latitudeChanged)
			{
				latitude = ParseCoordinate(coordinateFormat, latitudeEdit.Text);
				latitudeChanged = false;
			}
			if (degreeCheck.Checked)
			{
				coordinateFormat = CrdFormat.Degree;
				longitudeEdit.Properties.Mask.EditMask = longitudeDegreeMask;
				latitudeEdit.Properties.Mask.EditMask = latitudeDegreeMask;
			}
			else if (degreeMinutesCheck.Checked)
			{
				coordinateFormat = CrdFormat.DegreeMinutes;
				longitudeEdit.Properties.Mask.EditMask = longitudeMinutesMask;
				latitudeEdit.Properties.Mask.EditMask = latitudeMinutesMask;
			}
			else if (degreeMinutesSecondsCheck.Checked)
			{
				coordinateFormat = CrdFormat.DegreeMinutesSeconds;
				longitudeEdit.Properties.Mask.EditMask = longitudeSecondsMask;
				latitudeEdit.Properties.Mask.EditMask = latitudeSecondsMask;
			}
			longitudeEdit.EditValueChanged -= OnLongitudeEditValueChanged;
			longitudeEdit.Text = FormatCoordinate(coordinateFormat, longitude);
			longitudeEdit.EditValueChanged += OnLongitudeEditValueChanged;
			latitudeEdit.EditValueChanged -= OnLatitudeEditValueChanged;
			latitudeEdit.Text = FormatCoordinate(coordinateFormat, latitude);
			latitudeEdit.EditValueChanged += OnLatitudeEditValueChanged;
		}

		/// <summary>
		/// Uses the shell's formatters, so shell must be set first; OnGetControlSettings does this
		/// before it checks a format radio. An unknown format returns null.
		/// </summary>
		private string FormatCoordinate(CrdFormat format, double value)
		{
			IDataViewerFormatters formatters = shell.GetFormatters();
			switch (format) {
			case CrdFormat.Degree:
				return formatters.ToCustomString((object)value, StringDecoder.DecodeString("", 61876));
			case CrdFormat.DegreeMinutes:
				return formatters.ToCustomString((object)value, StringDecoder.DecodeString("", 62653));
			case CrdFormat.DegreeMinutesSeconds:
				return formatters.ToCustomString((object)value, StringDecoder.DecodeString("", 62250));
			default:
				return null;
			}
		}

		/// <summary>
		/// Parsing stops at the first part that fails, and any later parts stay 0. Minutes and
		/// seconds take the sign of the degrees. For example, "-37°30" in degrees-minutes gives -37
		/// - 30/60 = -37.5. In degrees-minutes-seconds, 55°45'36 gives 55 + 45/60 + 36/3600 =
		/// 55.76. In decimal-degrees format, the scanned number is returned as is.
		/// </summary>
		private double ParseCoordinate(CrdFormat format, string text)
		{
			int position = 0;
			switch (format) {
			case CrdFormat.Degree: {
				double degrees = 0.0;
				text.ScanNumber(ref position, decimalSeparator, ref degrees);
				return degrees;
			}
			case CrdFormat.DegreeMinutes: {
				int degrees = 0;
				double minutes = 0.0;
				if (text.ScanNumber(ref position, ref degrees) && text.PassChar('°', ref position))
				{
					text.ScanNumber(ref position, decimalSeparator, ref minutes);
				}
				return (degrees < 0) ? ((double)degrees - minutes / 60.0) : ((double)degrees + minutes / 60.0);
			}
			case CrdFormat.DegreeMinutesSeconds: {
				int degrees = 0;
				int minutes = 0;
				double seconds = 0.0;
				if (text.ScanNumber(ref position, ref degrees) && text.PassChar('°', ref position) && text.ScanNumber(ref position, ref minutes) && text.PassChar('\'', ref position))
				{
					text.ScanNumber(ref position, decimalSeparator, ref seconds);
				}
				if (degrees < 0)
				{
					return (double)degrees - minutes / 60.0 - seconds / 3600.0;
				}
				return (double)degrees + minutes / 60.0 + seconds / 3600.0;
			}
			default:
				return 0.0;
			}
		}

		private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			ElmDevComSettings settings = e.SettingsObject as ElmDevComSettings;
			if (settings == null)
			{
				return;
			}
			// shell and both coordinates are set before the radio is checked. Checking it runs
			// OnFormatCheckedChanged, which formats these values through the shell.
			shell = e.ShellProvider;
			longitude = settings.longitude;
			latitude = settings.latitude;
			switch (settings.crdFormat) {
			case CrdFormat.Degree:
				degreeCheck.Checked = true;
				break;
			case CrdFormat.DegreeMinutes:
				degreeMinutesCheck.Checked = true;
				break;
			case CrdFormat.DegreeMinutesSeconds:
				degreeMinutesSecondsCheck.Checked = true;
				break;
			}
		}

		/// <summary>
		/// The format change has already parsed the boxes into the doubles, so only text edited
		/// since then is parsed here. That text is read in the format the boxes currently show. The
		/// flags are not cleared, so a later save parses the same text again.
		/// </summary>
		private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			ElmDevComSettings settings = e.SettingsObject as ElmDevComSettings;
			if (settings == null)
			{
				return;
			}
			if (degreeCheck.Checked)
			{
				settings.crdFormat = CrdFormat.Degree;
			}
			else if (degreeMinutesCheck.Checked)
			{
				settings.crdFormat = CrdFormat.DegreeMinutes;
			}
			else if (degreeMinutesSecondsCheck.Checked)
			{
				settings.crdFormat = CrdFormat.DegreeMinutesSeconds;
			}
			if (longitudeChanged)
			{
				longitude = ParseCoordinate(coordinateFormat, longitudeEdit.Text);
			}
			if (latitudeChanged)
			{
				latitude = ParseCoordinate(coordinateFormat, latitudeEdit.Text);
			}
			settings.longitude = longitude;
			settings.latitude = latitude;
		}

		private void OnCoordinateValidating(object sender, CancelEventArgs e)
		{
			// Leaving Cancel false lets focus move on even when the text is incomplete; the value
			// is parsed later on a format change or save.
			e.Cancel = false;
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
		/// Both groups start disabled; OnEnabledCheckedChanged enables them to match the enable
		/// check. The three format checks share radio group 0, so checking one unchecks the others,
		/// and each change runs OnFormatCheckedChanged. The coordinate boxes use regex masks, which
		/// OnFormatCheckedChanged swaps for each format.
		/// </summary>
		private void InitializeComponent()
		{
			coordinatesGroup = new GroupControl();
			parameterSpin = new SpinEdit();
			parameterLabel = new LabelControl();
			latitudeEdit = new TextEdit();
			latitudeLabel = new LabelControl();
			longitudeEdit = new TextEdit();
			longitudeLabel = new LabelControl();
			enabledCheck = new CheckEdit();
			formatGroup = new GroupControl();
			degreeMinutesSecondsCheck = new CheckEdit();
			degreeMinutesCheck = new CheckEdit();
			degreeCheck = new CheckEdit();
			((ISupportInitialize)bs).BeginInit();
			((ISupportInitialize)coordinatesGroup).BeginInit();
			coordinatesGroup.SuspendLayout();
			((ISupportInitialize)parameterSpin.Properties).BeginInit();
			((ISupportInitialize)latitudeEdit.Properties).BeginInit();
			((ISupportInitialize)longitudeEdit.Properties).BeginInit();
			((ISupportInitialize)enabledCheck.Properties).BeginInit();
			((ISupportInitialize)formatGroup).BeginInit();
			formatGroup.SuspendLayout();
			((ISupportInitialize)degreeMinutesSecondsCheck.Properties).BeginInit();
			((ISupportInitialize)degreeMinutesCheck.Properties).BeginInit();
			((ISupportInitialize)degreeCheck.Properties).BeginInit();
			SuspendLayout();
			coordinatesGroup.Controls.Add(parameterSpin);
			coordinatesGroup.Controls.Add(parameterLabel);
			coordinatesGroup.Controls.Add(latitudeEdit);
			coordinatesGroup.Controls.Add(latitudeLabel);
			coordinatesGroup.Controls.Add(longitudeEdit);
			coordinatesGroup.Controls.Add(longitudeLabel);
			coordinatesGroup.Enabled = false;
			coordinatesGroup.Location = new Point(0, 27);
			coordinatesGroup.Name = StringDecoder.DecodeString("", 62751);
			coordinatesGroup.Padding = new Padding(8);
			coordinatesGroup.Size = new Size(208, 110);
			coordinatesGroup.TabIndex = 1;
			coordinatesGroup.Text = StringDecoder.DecodeString("", 62637);
			parameterSpin.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 59031), bs, StringDecoder.DecodeString("", 60959), true));
			parameterSpin.EditValue = new decimal(new int[4]);
			parameterSpin.Location = new Point(82, 77);
			parameterSpin.Margin = new Padding(0);
			parameterSpin.Name = StringDecoder.DecodeString("", 61048);
			parameterSpin.Properties.Buttons.AddRange(new EditorButton[1] {
				new EditorButton(ButtonPredefines.Combo)
			});
			parameterSpin.Properties.EditFormat.FormatType = FormatType.Numeric;
			parameterSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
			parameterSpin.Size = new Size(116, 20);
			parameterSpin.TabIndex = 5;
			parameterLabel.AutoSizeMode = LabelAutoSizeMode.None;
			parameterLabel.Location = new Point(10, 77);
			parameterLabel.Margin = new Padding(0);
			parameterLabel.Name = StringDecoder.DecodeString("", 61915);
			parameterLabel.Size = new Size(72, 20);
			parameterLabel.TabIndex = 4;
			parameterLabel.Text = StringDecoder.DecodeString("", 61200);
			latitudeEdit.Location = new Point(82, 53);
			latitudeEdit.Margin = new Padding(0, 0, 0, 4);
			latitudeEdit.Name = StringDecoder.DecodeString("", 61142);
			latitudeEdit.Properties.Appearance.Options.UseTextOptions = true;
			latitudeEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			latitudeEdit.Properties.Mask.AutoComplete = AutoCompleteType.Optimistic;
			latitudeEdit.Properties.Mask.MaskType = MaskType.RegEx;
			latitudeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			latitudeEdit.Size = new Size(116, 20);
			latitudeEdit.TabIndex = 3;
			latitudeEdit.EditValueChanged += OnLatitudeEditValueChanged;
			latitudeEdit.Validating += OnCoordinateValidating;
			latitudeLabel.AutoSizeMode = LabelAutoSizeMode.None;
			latitudeLabel.Location = new Point(10, 53);
			latitudeLabel.Margin = new Padding(0, 0, 0, 4);
			latitudeLabel.Name = StringDecoder.DecodeString("", 60198);
			latitudeLabel.Size = new Size(72, 20);
			latitudeLabel.TabIndex = 2;
			latitudeLabel.Text = StringDecoder.DecodeString("", 62213);
			longitudeEdit.Location = new Point(82, 29);
			longitudeEdit.Margin = new Padding(0, 0, 0, 4);
			longitudeEdit.Name = StringDecoder.DecodeString("", 63709);
			longitudeEdit.Properties.Appearance.Options.UseTextOptions = true;
			longitudeEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			longitudeEdit.Properties.Mask.AutoComplete = AutoCompleteType.Optimistic;
			longitudeEdit.Properties.Mask.MaskType = MaskType.RegEx;
			longitudeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			longitudeEdit.Size = new Size(116, 20);
			longitudeEdit.TabIndex = 1;
			longitudeEdit.EditValueChanged += OnLongitudeEditValueChanged;
			longitudeEdit.Validating += OnCoordinateValidating;
			longitudeLabel.AutoSizeMode = LabelAutoSizeMode.None;
			longitudeLabel.Location = new Point(10, 29);
			longitudeLabel.Margin = new Padding(0, 0, 0, 4);
			longitudeLabel.Name = StringDecoder.DecodeString("", 62191);
			longitudeLabel.Size = new Size(72, 20);
			longitudeLabel.TabIndex = 0;
			longitudeLabel.Text = StringDecoder.DecodeString("", 62818);
			enabledCheck.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			enabledCheck.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 59031), bs, StringDecoder.DecodeString("", 58304), true));
			enabledCheck.Location = new Point(0, 0);
			enabledCheck.Margin = new Padding(0, 0, 0, 5);
			enabledCheck.Name = StringDecoder.DecodeString("", 58117);
			enabledCheck.Properties.Caption = StringDecoder.DecodeString("", 63005);
			enabledCheck.Size = new Size(408, 19);
			enabledCheck.TabIndex = 0;
			enabledCheck.CheckedChanged += OnEnabledCheckedChanged;
			formatGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			formatGroup.Controls.Add(degreeMinutesSecondsCheck);
			formatGroup.Controls.Add(degreeMinutesCheck);
			formatGroup.Controls.Add(degreeCheck);
			formatGroup.Enabled = false;
			formatGroup.Location = new Point(214, 27);
			formatGroup.Name = StringDecoder.DecodeString("", 57905);
			formatGroup.Padding = new Padding(8);
			formatGroup.Size = new Size(194, 110);
			formatGroup.TabIndex = 2;
			formatGroup.Text = StringDecoder.DecodeString("", 60356);
			degreeMinutesSecondsCheck.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			degreeMinutesSecondsCheck.Location = new Point(10, 77);
			degreeMinutesSecondsCheck.Margin = new Padding(0, 0, 0, 5);
			degreeMinutesSecondsCheck.Name = StringDecoder.DecodeString("", 59037);
			degreeMinutesSecondsCheck.Properties.Caption = StringDecoder.DecodeString("", 61926);
			degreeMinutesSecondsCheck.Properties.CheckStyle = CheckStyles.Radio;
			degreeMinutesSecondsCheck.Properties.RadioGroupIndex = 0;
			degreeMinutesSecondsCheck.Size = new Size(174, 19);
			degreeMinutesSecondsCheck.TabIndex = 2;
			degreeMinutesSecondsCheck.TabStop = false;
			degreeMinutesSecondsCheck.CheckedChanged += OnFormatCheckedChanged;
			degreeMinutesCheck.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			degreeMinutesCheck.Location = new Point(10, 53);
			degreeMinutesCheck.Margin = new Padding(0, 0, 0, 5);
			degreeMinutesCheck.Name = StringDecoder.DecodeString("", 59038);
			degreeMinutesCheck.Properties.Caption = StringDecoder.DecodeString("", 60869);
			degreeMinutesCheck.Properties.CheckStyle = CheckStyles.Radio;
			degreeMinutesCheck.Properties.RadioGroupIndex = 0;
			degreeMinutesCheck.Size = new Size(174, 19);
			degreeMinutesCheck.TabIndex = 1;
			degreeMinutesCheck.TabStop = false;
			degreeMinutesCheck.CheckedChanged += OnFormatCheckedChanged;
			degreeCheck.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			degreeCheck.Location = new Point(10, 29);
			degreeCheck.Margin = new Padding(0, 0, 0, 5);
			degreeCheck.Name = StringDecoder.DecodeString("", 58098);
			degreeCheck.Properties.Caption = StringDecoder.DecodeString("", 58000);
			degreeCheck.Properties.CheckStyle = CheckStyles.Radio;
			degreeCheck.Properties.RadioGroupIndex = 0;
			degreeCheck.Size = new Size(174, 19);
			degreeCheck.TabIndex = 0;
			degreeCheck.TabStop = false;
			degreeCheck.CheckedChanged += OnFormatCheckedChanged;
			AutoScaleDimensions = new SizeF(6f, 13f);
			base.Controls.Add(formatGroup);
			base.Controls.Add(coordinatesGroup);
			base.Controls.Add(enabledCheck);
			base.Name = StringDecoder.DecodeString("", 59253);
			base.SettingsGroupIndex = 3;
			base.Size = new Size(408, 151);
			Text = StringDecoder.DecodeString("", 62024);
			base.SetControlSettings += OnSetControlSettings;
			base.GetControlSettings += OnGetControlSettings;
			((ISupportInitialize)bs).EndInit();
			((ISupportInitialize)coordinatesGroup).EndInit();
			coordinatesGroup.ResumeLayout(false);
			((ISupportInitialize)parameterSpin.Properties).EndInit();
			((ISupportInitialize)latitudeEdit.Properties).EndInit();
			((ISupportInitialize)longitudeEdit.Properties).EndInit();
			((ISupportInitialize)enabledCheck.Properties).EndInit();
			((ISupportInitialize)formatGroup).EndInit();
			formatGroup.ResumeLayout(false);
			((ISupportInitialize)degreeMinutesSecondsCheck.Properties).EndInit();
			((ISupportInitialize)degreeMinutesCheck.Properties).EndInit();
			((ISupportInitialize)degreeCheck.Properties).EndInit();
			base.ResumeLayout(false);
		}

		static DeviceDataHandlerElmDevComSheet()
		{
			separatorPattern = StringDecoder.DecodeString("", 61803) + CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
			// decimalSeparator takes the character at index 1 of separatorPattern. It falls back
			// to '.' when there is no such character. ParseCoordinate passes it to ScanNumber to
			// read the fractional part.
			if (separatorPattern.Length > 1)
			{
				decimalSeparator = separatorPattern[1];
			}
			else {
				decimalSeparator = '.';
			}
			// Each mask is formatted from its own pattern together with separatorPattern. The
			// latitude and longitude masks for each of the three formats are applied in
			// OnFormatCheckedChanged.
			latitudeDegreePattern = string.Format(StringDecoder.DecodeString("", 58956), separatorPattern);
			latitudeDegreeMask = string.Format(StringDecoder.DecodeString("", 61800), latitudeDegreePattern, separatorPattern);
			longitudeDegreePattern = string.Format(StringDecoder.DecodeString("", 62833), separatorPattern);
			longitudeDegreeMask = string.Format(StringDecoder.DecodeString("", 60566), longitudeDegreePattern, separatorPattern);
			latitudeMinutesPattern = string.Format(StringDecoder.DecodeString("", 62691), separatorPattern);
			latitudeMinutesMask = string.Format(StringDecoder.DecodeString("", 63251), latitudeMinutesPattern, separatorPattern);
			longitudeMinutesPattern = string.Format(StringDecoder.DecodeString("", 61164), separatorPattern);
			longitudeMinutesMask = string.Format(StringDecoder.DecodeString("", 62251), longitudeMinutesPattern, separatorPattern);
			latitudeSecondsPattern = string.Format(StringDecoder.DecodeString("", 60955), separatorPattern);
			latitudeSecondsMask = string.Format(StringDecoder.DecodeString("", 59340), latitudeSecondsPattern, separatorPattern);
			longitudeSecondsPattern = string.Format(StringDecoder.DecodeString("", 59139), separatorPattern);
			longitudeSecondsMask = string.Format(StringDecoder.DecodeString("", 61343), longitudeSecondsPattern, separatorPattern);
		}
	}
}
