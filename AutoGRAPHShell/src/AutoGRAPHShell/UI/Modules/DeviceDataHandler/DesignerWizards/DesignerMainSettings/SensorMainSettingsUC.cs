/*
 * A settings panel for a sensor in the designer wizard, with a normal state and an optional
 * triggered state. Each state has a caption, an image and a color. The constructor fills both
 * image lists and the normal color. RestoreSettings loads saved values into the controls and keeps
 * the settings object in _globalSettings. GetSettings builds a new SensorMainSettings from the
 * controls plus the description stores and captions held in _globalSettings. The two description
 * buttons open a modal caption editor and write its result back to _globalSettings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DryIoc;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public partial class SensorMainSettingsUC : BasicMainSettingsUC
    {
        /// <summary>
        /// Holds Description and OffDescription, which are edited only through the caption dialog,
        /// and their caption texts. GetSettings copies all four from here rather than from the
        /// controls.
        /// </summary>
        private SensorMainSettings _globalSettings = new SensorMainSettings();
        public SensorMainSettingsUC()
        {
            InitializeComponent();

            // The color editors store colors as integers, and GetSettings casts EditValue to int,
            // so both start as integer 0 instead of Color.Empty.
            ColorColor.EditValue = 0;
            OffColorColor.EditValue = 0;
        }

        public SensorMainSettingsUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList,
            DesignerParamExpression currParam)
            : base(_baseShellProvider, _CurrGuid, _ParamsList)
        {
            InitializeComponent();

            var images = DesignerPanel.SmallImages;

            ImageCb.Properties.SmallImages = DesignerPanel.SmallImages;
            OffImageCb.Properties.SmallImages = DesignerPanel.SmallImages;

            ColorColor.EditValue = 0;
            OffColorColor.EditValue = 0;

            // One item per image in DesignerPanel.SmallImages: the text is the key without its
            // extension, the value is the full key, and the image index is i. For example, key
            // "door.png" at index 3 shows "door" and stores "door.png".
            var items = new ImageComboBoxItem[images.Images.Count];
            for (var i = 0; i < images.Images.Count; i++)
                items[i] = new ImageComboBoxItem(Path.ChangeExtension(images.Images.Keys[i], null),
                    images.Images.Keys[i], i);
            // The same item array is added to both combos, so they offer identical choices.
            ImageCb.Properties.Items.AddRange(items);
            OffImageCb.Properties.Items.AddRange(items);

            // The normal color starts as the parameter's GraphColor, read as an ARGB integer.
            // RestoreSettings may later overwrite it.
            ColorColor.Color =
                Color.FromArgb(((DesignerParam)currParam).GraphColor);
        }

        private void TranslateLabels(object sender, EventArgs e)
        {
        }

        public override BasicMainSettings GetSettings()
        {
            // FixEd is read by unboxing its EditValue as decimal. Image values are null when
            // nothing is selected.
            return new SensorMainSettings
            {
                FixationTime = (int)(decimal)FixEd.EditValue,
                Description = _globalSettings.Description,
                DescriptionCaption = _globalSettings.DescriptionCaption,

                Image = ImageCb.EditValue != null ? ImageCb.EditValue.ToString() : null,

                Color = (int)ColorColor.EditValue,

                EnableOffStatus = OffStatusCb.Checked,
                OffDescription = _globalSettings.OffDescription,
                OffDescriptionCaption = _globalSettings.OffDescriptionCaption,
                OffImage = OffImageCb.EditValue != null ? OffImageCb.EditValue.ToString() : null,
                OffColor = (int)OffColorColor.EditValue
            };
        }

        public override void RestoreSettings(BasicMainSettings settings)
        {
            var tmp = settings as SensorMainSettings;
            // If the argument is null or not a SensorMainSettings, a fresh object replaces the
            // held state and the controls keep their current values.
            _globalSettings = tmp ?? new SensorMainSettings();

            if (tmp == null)
                return;

            FixEd.EditValue = tmp.FixationTime;

            DescriptionButton.EditValue = tmp.DescriptionCaption;

            ImageCb.EditValue = tmp.Image;

            ColorColor.EditValue = tmp.Color;

            OffStatusCb.Checked = tmp.EnableOffStatus;
            // Called directly because setting Checked to its current value raises no event, and
            // the enabled state of the triggered-state controls must still match the checkbox.
            OffStatusCb_CheckedChanged(OffStatusCb, EventArgs.Empty);
            OffDescriptionButton.EditValue = tmp.OffDescriptionCaption;
            OffImageCb.EditValue = tmp.OffImage;
            OffColorColor.EditValue = tmp.OffColor;
        }

        private void OffStatusCb_CheckedChanged(object sender, EventArgs e)
        {
            var enable = OffStatusCb.Checked;

            // The checkbox enables or disables all six triggered-state labels and editors
            // together.
            OffColorLabel.Enabled = OffColorColor.Enabled =
                OffImageCb.Enabled = OffImageLabel.Enabled =
                    (OffDescriptionLabel.Enabled = OffDescriptionButton.Enabled = enable);
        }

        private void DescriptionButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var mc = new DeviceMultiCaption(string.Empty);

            mc.LoadMultiCaption(_globalSettings.Description);

            var UIform = new ConstructorEditCaptionForm
            {
                RightToLeft = RightToLeft
            };
            TranslateExtendersUi.TranslateForm(UIform);

            UIform.multiCaption = mc;

            UIform.ShowDialog(this);
            // Nothing changes if the dialog closes without modifications.
            if (UIform.modified)
            {
                _globalSettings.Description = mc.CreateStore();

                // The handler is detached so the localized text shown in the button is not copied
                // into DescriptionCaption. The stored caption keeps its previous value.
                DescriptionButton.EditValueChanged -= DescriptionButton_EditValueChanged;
                DescriptionButton.EditValue =
                    MultiCaptionExtenders.get(_globalSettings.Description, string.Empty, GlobalSettings.Container.Resolve<ILocale>().Locale);
                DescriptionButton.EditValueChanged += DescriptionButton_EditValueChanged;
            }
        }

        private void DescriptionButton_EditValueChanged(object sender, EventArgs e)
        {
            // Text typed into the button becomes the caption. A null value leaves the previous
            // caption in place.
            if (DescriptionButton.EditValue != null)
                _globalSettings.DescriptionCaption = DescriptionButton.EditValue.ToString();
        }

        private void OffDescriptionButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var mc = new DeviceMultiCaption(string.Empty);

            mc.LoadMultiCaption(_globalSettings.OffDescription);

            var UIform = new ConstructorEditCaptionForm
            {
                RightToLeft = RightToLeft
            };
            TranslateExtendersUi.TranslateForm(UIform);

            UIform.multiCaption = mc;

            UIform.ShowDialog(this);
            if (UIform.modified)
            {
                _globalSettings.OffDescription = mc.CreateStore();

                // This mirrors the normal description: the handler is detached so
                // OffDescriptionCaption is not overwritten by the displayed text.
                OffDescriptionButton.EditValueChanged -= OffDescriptionButton_EditValueChanged;
                OffDescriptionButton.EditValue =
                    MultiCaptionExtenders.get(_globalSettings.OffDescription, string.Empty, GlobalSettings.Container.Resolve<ILocale>().Locale);
                OffDescriptionButton.EditValueChanged += OffDescriptionButton_EditValueChanged;
            }
        }

        private void OffDescriptionButton_EditValueChanged(object sender, EventArgs e)
        {
            if (OffDescriptionButton.EditValue != null)
                _globalSettings.OffDescriptionCaption = OffDescriptionButton.EditValue.ToString();
        }
    }
}
