// Stand-in for DevExpress.XtraEditors.BaseEdit: base of the value editors. Holds EditValue (raising
// EditValueChanging, which may cancel or alter the value, then EditValueChanged) and the Properties object.
// Editors that show a WinForms control inside host it with Host().
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : BaseControl, DevExpress.Utils.Controls.IXtraResizableControl
    {
        /// <summary>Validates the editor now (raises Validating); false when a handler cancelled.</summary>
        public bool DoValidate()
        {
            var e = new System.ComponentModel.CancelEventArgs();
            OnValidating(e);
            return !e.Cancel;
        }

        /// <summary>The size the editor needs to show its value.</summary>
        public virtual System.Drawing.Size CalcBestSize() => GetPreferredSize(System.Drawing.Size.Empty);

        System.Drawing.Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize => CalcBestSize();
        System.Drawing.Size DevExpress.Utils.Controls.IXtraResizableControl.MaxSize => System.Drawing.Size.Empty;
        bool DevExpress.Utils.Controls.IXtraResizableControl.IsCaptionVisible => false;
        event EventHandler DevExpress.Utils.Controls.IXtraResizableControl.Changed { add { } remove { } }

        /// <summary>Error shown for the editor's value; null when there is none.</summary>
        public string ErrorText { get; set; }
        private object editValue;
        private readonly RepositoryItem properties;
        private readonly ToolTip toolTipControl = new ToolTip();
        private string toolTip;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.PropertiesChanged += delegate { OnPropertiesChanged(); };
            // an empty editor hands null on to the property it is bound to (Mono's bindings would hand DBNull, which a
            // string property refuses, and then refuse to let the form close)
            DataBindings.CollectionChanged += (sender, e) => { if (e.Element is Binding binding) binding.DataSourceNullValue = null; };
        }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        public RepositoryItem Properties => properties;

        /// <summary>Name of the editor kind (the key of its registration in EditorRegistrationInfo).</summary>
        public virtual string EditorTypeName => properties.EditorTypeName;

        public bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; }
        }

        public object MenuManager { get; set; }

        public override string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                toolTipControl.SetToolTip(this, value);
                foreach (Control inner in Controls)
                    toolTipControl.SetToolTip(inner, value);
            }
        }

        private DevExpress.Utils.SuperToolTip superTip;

        /// <summary>Rich hint of the editor; shown as the editor's ToolTip text.</summary>
        public DevExpress.Utils.SuperToolTip SuperTip
        {
            get { return superTip; }
            set
            {
                superTip = value;
                ToolTip = value?.ToString();
            }
        }

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;

        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValueCore(value); }
        }

        /// <summary>Lets a handler set the text the editor gives for its value.</summary>
        public event CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>The text the editor shows for its value.</summary>
        public override string Text
        {
            get
            {
                string text = GetDisplayText();
                if (CustomDisplayText == null)
                    return text;
                var args = new CustomDisplayTextEventArgs(EditValue, text);
                CustomDisplayText(this, args);
                return args.DisplayText;
            }
            set { EditValue = value; }
        }

        /// <summary>Changes the value through EditValueChanging; returns false if a handler cancelled it.</summary>
        protected bool SetEditValueCore(object value)
        {
            value = NormalizeValue(value);
            if (Equals(editValue, value))
            {
                RefreshDisplay();
                return false;
            }
            var args = new ChangingEventArgs(editValue, value);
            EditValueChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                RefreshDisplay();
                return false;
            }
            editValue = NormalizeValue(args.NewValue);
            RefreshDisplay();
            OnEditValueChanged();
            OnTextChanged(EventArgs.Empty); // the text shown follows the value
            return true;
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Brings a value handed in from outside to the type the editor keeps.</summary>
        protected virtual object NormalizeValue(object value)
        {
            return value is DBNull ? null : value;
        }

        protected virtual string GetDisplayText()
        {
            return editValue == null ? string.Empty : editValue.ToString();
        }

        /// <summary>Shows the current value and settings in the hosted control.</summary>
        protected virtual void RefreshDisplay()
        {
            Invalidate();
        }

        protected virtual void OnPropertiesChanged()
        {
            RefreshDisplay();
        }

        /// <summary>Hosts a WinForms control that fills the editor; its keys and clicks count as the editor's.</summary>
        protected void Host(Control inner)
        {
            inner.Dock = DockStyle.Fill;
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseClick += (s, e) => OnMouseClick(e);
            inner.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(inner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTipControl.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The icon editors show next to an error.</summary>
        public static System.Drawing.Image DefaultErrorIcon => defaultErrorIcon ?? (defaultErrorIcon = System.Drawing.SystemIcons.Error.ToBitmap());

        private static System.Drawing.Image defaultErrorIcon;
    }
}
