/*
 * Shows a confirmation notice with an Update button, a Continue button and an optional group of
 * three check boxes that share radio group index 1. Clicking either button stores that button's
 * DialogResult and raises Choise, so a host reads DialogResult and Mode after Choise fires.
 * Setting Caption or Description raises Changed. As an IXtraResizableControl it tells its layout
 * host a minimum size taken from the root layout group and a maximum height equal to that minimum.
 * Mouse entry on the Continue button is passed on to the parent when that parent is an
 * AgAlertForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace AutoGRAPHShell.UI.Controls
{
    public partial class SchemeUpdatedNotificationControl : XtraUserControl, IXtraResizableControl
    {
        #region Fields

        /// <summary>
        /// Holds the last value given to CanSync; the check boxes are changed directly by the
        /// setter, not derived from this field.
        /// </summary>
        private bool _canSync;
        /// <summary>
        /// Set only in OnButtonClick, so it keeps its default value until one of the buttons is
        /// clicked.
        /// </summary>
        private DialogResult _dialogResult;
        /// <summary>
        /// Backing delegates for the Changed and Choise events, built up by their custom add and
        /// remove accessors.
        /// </summary>
        private EventHandler _changed;
        private EventHandler _choise;

        #endregion

        #region Constructor

        public SchemeUpdatedNotificationControl()
        {
            // The designer-created controls must exist before the appearance and skin subscription
            // below touch them.
            InitializeComponent();
            Appearance.Options.UseBackColor = true;
            Appearance.BackColor = Color.Transparent;
            // Background is reapplied whenever the skin or style changes, and also once now for
            // the initial skin.
            LookAndFeel.StyleChanged += UpdateBackColor;
            UpdateBackColor();
        }

        #endregion

        #region Properties

        /// <summary>
        /// When the radio group is hidden, UpdateButtonState enables the Update button no matter
        /// what Mode returns.
        /// </summary>
        public bool RadioVisible
        {
            get { return LayoutVisibilityConvertor.ToBoolean(radioGroup.Visibility); }
            set { radioGroup.Visibility = LayoutVisibilityConvertor.FromBoolean(value); }
        }

        public string Caption
        {
            get { return captionItem.Text; }
            set
            {
                captionItem.Text = value;
                OnChanged();
            }
        }

        public string Description
        {
            get { return descriptionLabel.Text; }
            set
            {
                descriptionLabel.Text = value;
                OnChanged();
            }
        }


        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            private set
            {
                _dialogResult = value;
            }
        }

        /// <summary>
        /// The boxes are tested in a fixed order, so otherClasses wins over syncClasses, which wins
        /// over syncSchemes. With none checked the result is -1.
        /// </summary>
        public int Mode
        {
            get
            {
                if (otherClassesCheckEdit.Checked)
                {
                    return 0;
                }
                else if (syncClassesCheckEdit.Checked)
                {
                    return 1;
                }
                else if (syncSchemesCheckEdit.Checked)
                {
                    return 2;
                }
                else
                {
                    return -1;
                }
            }
        }

        public bool IsCaptionVisible
        {
            get { return false; }
        }

        public Size MinSize
        {
            get
            {
                return this.layoutControl.Root.MinSize;
            }
        }

        public Size MaxSize
        {
            get
            {
                 // The maximum height equals the minimum height, which fixes the height; the width
                 // is reported as 0.
                 return new Size(0, MinSize.Height);
            }
        }

        public bool CanSync
        {
            get { return _canSync; }
            // otherClasses is checked first, then syncClasses as well when value is true. For
            // example, CanSync = false leaves the two sync boxes disabled and otherClasses
            // checked, so Mode returns 0.
            set
            {
                _canSync = value;
                syncClassesCheckEdit.Enabled = value;
                syncSchemesCheckEdit.Enabled = value;
                otherClassesCheckEdit.Checked = true;
                if (value)
                {
                    syncClassesCheckEdit.Checked = true;
                }
            }
        }

        #endregion

        #region Events

        public event EventHandler Changed
        {
            add { _changed = (EventHandler) Delegate.Combine(_changed, value); }
            remove { _changed = (EventHandler) Delegate.Remove(_changed, value); }
        }


        public event EventHandler Choise
        {
            add { _choise = (EventHandler) Delegate.Combine(_choise, value); }
            remove { _choise = (EventHandler) Delegate.Remove(_choise, value); }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Uses the grid-row text colour from the current skin, but falls back to the skin's
        /// window-text colour when that colour is pure white.
        /// </summary>
        private Color CaptionColor()
        {
            Color color = GridSkins.GetSkin(LookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;
            if (color == Color.White)
            {
                color = CommonSkins.GetSkin(LookAndFeel).Colors[CommonColors.WindowText];
            }
            return color;
        }

        private void UpdateBackColor(object sender, EventArgs e)
        {
            UpdateBackColor();
        }

        private void OnRadioValueChanged(object sender, EventArgs e)
        {
            UpdateButtonState();
            OnChanged();
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            UpdateButtonState();
        }

        private void UpdateButtonState()
        {
            // Example: with the radio group visible and no box checked, Mode is -1 and the Update
            // button is disabled.
            updateButton.Enabled = !RadioVisible || Mode >= 0;
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            // The sender is cast to SimpleButton, so this handler must only be attached to
            // buttons. The result comes from each button's own DialogResult, which the designer
            // sets to Yes for Update and to Ignore for Continue.
            DialogResult = ((SimpleButton) sender).DialogResult;
            OnChoise();
        }

        protected virtual void OnChanged()
        {
            // Copying the delegate to a local first means an unsubscribe that happens between the
            // null check and the call cannot leave a null to invoke.
            var handler = _changed;
            if (handler == null) return;
            handler(this, EventArgs.Empty);
        }

        protected virtual void OnChoise()
        {
            var handler = _choise;
            if (handler == null) return;
            handler(this, EventArgs.Empty);
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            // Does nothing unless the control sits directly inside an AgAlertForm.
            var parent = Parent as AgAlertForm;
            if (parent == null) return;
            parent.RaiseMouseEnter();
        }

        private void OnButtonMouseEnter(object sender, EventArgs e)
        {
            var parent = Parent as AgAlertForm;
            if (parent == null) return;
            parent.RaiseMouseEnter();
        }
        #endregion
    }
}
