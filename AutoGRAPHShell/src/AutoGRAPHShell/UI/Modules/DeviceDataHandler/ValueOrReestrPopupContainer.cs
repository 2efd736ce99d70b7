/*
 * Builds a DevExpress popup-container editor whose dropdown hosts a ValueOrReestrUC control for
 * editing a ValueOrReestrParam. The repository item holds the number type and the optional limits,
 * and it registers the editor, view info and painter under one editor name. The editor keeps the
 * current parameter, a shell provider, a Guid and a PropType, and it builds its popup form the
 * first time PopupForm is read. Each later read pushes those settings into the hosted control
 * again, and a default set by setDefaultValue is pushed once on the next read. New values enter
 * through the EditValue setter, which copies the parameter and refreshes the popup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using System.Drawing;
using DevExpress.XtraEditors.Registrator;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    #region RepositoryItem

    [UserRepositoryItem("RegisterValueOrReestrPopupContainer")]
    public sealed class RepositoryItemValueOrReestrPopupContainer : RepositoryItemPopupContainerEdit
    {
        /// <summary>
        /// Runs before the first instance is created or a static method is called, so the editor
        /// name is registered before any item of this type exists.
        /// </summary>
        static RepositoryItemValueOrReestrPopupContainer()
        {
            RegisterValueOrReestrPopupContainer();
        }

        public const string CustomEditName = "ValueOrReestrPopupContainer";

        public RepositoryItemValueOrReestrPopupContainer()
        {
            // Gives the base container edit a non-null popup control; the visible content comes
            // from the custom popup form that the editor builds.
            PopupControl = new PopupContainerControl();
        }

        // Read-only properties are used internally to identify your editor when it is required to perform specific actions.
        // Do not remove them.

        public override string EditorTypeName
        {
            get
            {
                return CustomEditName;
            }
        }

        #region Utility methods

        // Registers the ValueOrReestrPopupContainer editor.
        public static void RegisterValueOrReestrPopupContainer()
        {
            // Maps the editor name to the editor type, this repository item, the view info and one
            // painter instance created here; the editor's static constructor also calls this
            // method.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName, typeof(ValueOrReestrPopupContainer),
                typeof(RepositoryItemValueOrReestrPopupContainer), typeof(ValueOrReestrPopupContainerViewInfo), new ValueOrReestrPopupContainerPainter(), true, null));
        }

        public override void Assign(RepositoryItem item)
        {
            // BeginUpdate and EndUpdate batch the property changes made by base.Assign, and
            // finally keeps the update calls paired even if Assign throws.
            BeginUpdate();
            try
            {
                base.Assign(item);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Passed to the hosted control, together with MinValue and MaxValue, on each read of
        /// PopupForm.
        /// </summary>
        bool isFloat;
        public bool IsFloat
        {
            get
            {
                return isFloat;
            }
            set { isFloat = value; }
        }


        /// <summary>
        /// A null limit is passed to the control as null.
        /// </summary>
        double? min;
        public double? MinValue
        {
            get
            {
                return min;
            }
            set { min = value; }
        }


        double? max;
        public double? MaxValue
        {
            get
            {
                return max;
            }
            set { max = value; }
        }

        public override TextEditStyles TextEditStyle
        {
            // The getter ignores what the setter stored, so the text box is always hidden and the
            // value is seen only through the editor's Text.
            get
            {
                return TextEditStyles.HideTextEditor;
            }
            set
            {
                base.TextEditStyle = value;
            }
        }

        public override bool ShowPopupCloseButton
        {
            // Always false, whatever the setter was given, so the popup has no close button.
            get { return false; }
            set
            {
                base.ShowPopupCloseButton = value;
            }
        }

        public override Size PopupFormSize
        {
            // Fixed at 170 by 180; values given to the setter reach the base but are never
            // returned here.
            get { return new Size(170, 180); }
            set
            {
                base.PopupFormSize = value;
            }
        }

        #endregion
    }

    #endregion

    #region Editor

    [ToolboxItem(true)]
    public class ValueOrReestrPopupContainer : PopupContainerEdit
    {
        static ValueOrReestrPopupContainer()
        {
            RepositoryItemValueOrReestrPopupContainer.RegisterValueOrReestrPopupContainer();
        }

        public ValueOrReestrPopupContainer() : base()
        {

        }

        protected override PopupBaseForm PopupForm
        {
            
            get
            {
                

                // Returns no form in the designer, so a design-time host never builds the user
                // control.
                if (DesignMode) return null;
                if (popupForm == null)
                {
                    // The first read builds the form from the current EditValue and the stored
                    // shell settings; later reads reuse that form.
                    popupForm = new ValueOrReestrPopupContainerPopupForm(this, EditValue as ValueOrReestrParam, shellProvider, CurrGuid, propType);
                    popupForm.valueControl.setTypeAndLimits(this.Properties.IsFloat, this.Properties.MinValue, this.Properties.MaxValue);
                }
                else
                {
                    // A reused form gets the current shell provider, Guid, PropType and limits,
                    // and is translated again, so changes made after it was built still reach the
                    // control.
                    popupForm.valueControl.setAGParams(shellProvider, CurrGuid, propType);
                    popupForm.valueControl.setTypeAndLimits(this.Properties.IsFloat, this.Properties.MinValue, this.Properties.MaxValue);
                    if (shellProvider != null)
                        shellProvider.TranslateForm(popupForm.valueControl);
                }
                // setDefaultValue clears this flag. For example, setDefaultValue(5) sets it to
                // false, the next read here calls setDefaultValue(5) on the control and sets it to
                // true, and later reads do not push the value again.
                if (!isshellProviderLocalized)
                {
                    isshellProviderLocalized = true;
                    
                    popupForm.valueControl.setDefaultValue(_value);
                }
                return popupForm;
            }
        }
        ValueOrReestrPopupContainerPopupForm popupForm = null;
        IAutoGRAPHShell shellProvider;
        Guid CurrGuid;
        PropType propType;
        bool isshellProviderLocalized;
        /// <summary>
        /// Backing value for EditValue; setDefaultValue creates it when it is absent, and the
        /// EditValue setter replaces it with a copy.
        /// </summary>
        internal ValueOrReestrParam currentParam;

        /// <summary>
        /// Stores the shell settings and then reads PopupForm, which builds the form on the first
        /// call, so the AllowNullInput setting reaches the hosted control at once.
        /// </summary>
        public void setAGParams(IAutoGRAPHShell _shellProvider, Guid _CurrGuid, PropType _propType)
        {
            shellProvider = _shellProvider;
            CurrGuid = _CurrGuid;
            propType = _propType;

          
            ((ValueOrReestrPopupContainerPopupForm)PopupForm).valueControl.SetAllowNullInput(this.Properties.AllowNullInput);

        }
        /// <summary>
        /// Only stores the values in Properties; they reach the control on the next read of
        /// PopupForm. For example, setTypeAndLimits(true, 0, 100) gives a float control limited to
        /// 0 through 100.
        /// </summary>
        public void setTypeAndLimits(bool _isFloat,double? _min = null,double? _max =null)
        {
            this.Properties.IsFloat = _isFloat;
            this.Properties.MinValue = _min;
            this.Properties.MaxValue = _max;
        }

        ValueType _value;
        public void setDefaultValue(ValueType value)
        {
            // Creating the parameter here lets a default be set before any EditValue is assigned.
            if (currentParam == null)
            {
                currentParam = new ValueOrReestrParam();
            }
            currentParam.value = value;

            _value = value;
            // Text carries the value's string form because the text editor is hidden.
            this.Text = value.ToString();

            // Marks the default as pending for the control; see the flag check in PopupForm.
            isshellProviderLocalized = false;
   
          
            this.Refresh();
        }
       

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemValueOrReestrPopupContainer Properties { get { return base.Properties as RepositoryItemValueOrReestrPopupContainer; } }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemValueOrReestrPopupContainer.CustomEditName;
            }
        }

        public override object EditValue
        {
            get
            {
                return currentParam;
            }
            set
            {
                // Values that are not a ValueOrReestrParam, null included, are ignored: nothing
                // changes and no event is raised.
                ValueOrReestrParam newvalue = value as ValueOrReestrParam;

                if (newvalue != null)
                {
                    // A different instance is copied through the copy constructor, so the editor
                    // does not share the caller's object; the same instance is kept as it is.
                    if ((object)currentParam != value)
                    {
                        currentParam = new ValueOrReestrParam(value as ValueOrReestrParam);
                    }
                    // Reading PopupForm here builds the form if needed, and then the new value is
                    // pushed into the control.
                    ValueOrReestrPopupContainerPopupForm form = PopupForm as ValueOrReestrPopupContainerPopupForm;
                    if (form != null)
                        form.RefreshValue(currentParam);
                    // Raised even when the same instance was assigned again.
                    FireEditValueChanged();
                }
            }
        }

        public void FireEditValueChanged()
        {
            // Raises the edit-value-changed notification first, then a lost-focus notification
            // with empty arguments.
            OnEditValueChanged();
            OnLostFocus(EventArgs.Empty);

        }
    }
    #endregion

    #region ViewInfo
    public class ValueOrReestrPopupContainerViewInfo : PopupContainerEditViewInfo
    {
        /// <summary>
        /// This constructor binds the view info to a new plain RepositoryItem rather than to the
        /// custom item.
        /// </summary>
        public ValueOrReestrPopupContainerViewInfo() : base(new RepositoryItem()) { }
        public ValueOrReestrPopupContainerViewInfo(RepositoryItem item) : base(item) { }
    }
    #endregion

    #region Painter
    /// <summary>
    /// Adds nothing to ButtonEditPainter.
    /// </summary>
    public class ValueOrReestrPopupContainerPainter : ButtonEditPainter
    {
        public ValueOrReestrPopupContainerPainter() : base() { }
    }
    #endregion

    #region PopUpForm
    public class ValueOrReestrPopupContainerPopupForm : PopupContainerForm
    {
        /// <summary>
        /// Set by the main constructor; the editor uses it to push settings, default values and new
        /// values into the popup content.
        /// </summary>
        internal readonly ValueOrReestrUC valueControl;

        public ValueOrReestrPopupContainerPopupForm(ValueOrReestrPopupContainer ownerEdit, ValueOrReestrParam editValue, IAutoGRAPHShell _shellProvider, Guid _CurrGuid, PropType _propType) : base(ownerEdit)
        {
            // Fills the whole popup, and the shell provider translates it when one is given.
            valueControl = new ValueOrReestrUC(editValue, _shellProvider, _CurrGuid, _propType) { Dock = DockStyle.Fill };
            if (_shellProvider != null)
                _shellProvider.TranslateForm(valueControl);
            // Add popup content
            Controls.Add(valueControl);

        }

        public ValueOrReestrPopupContainerPopupForm() : base(null) { }

        public override object ResultValue
        {
            // The popup's result is the control's current parameter, not the value the form was
            // built with.
            get { return valueControl.CurrentParam; }
        }

        internal void RefreshValue(ValueOrReestrParam e)
        {
            // Forwards a value from the editor's EditValue setter to the hosted control.
            valueControl.RefreshValue(e);
        }
    }
    #endregion
}
