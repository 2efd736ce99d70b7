// Stand-in for DevExpress.XtraEditors.PopupContainerEdit: a drop-down editor whose window is a
// PopupBaseForm given by the editor (custom editors override PopupForm).
using System;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : PopupBaseEdit
    {
        private PopupContainerForm popupForm;

        public override string EditorTypeName => "PopupContainerEdit";

        /// <summary>The settings class registered under the editor's name, else the plain one.</summary>
        protected override RepositoryItemTextEdit CreateProperties()
        {
            var info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (info != null && typeof(RepositoryItemPopupContainerEdit).IsAssignableFrom(info.PropertiesType))
                return (RepositoryItemTextEdit)Activator.CreateInstance(info.PropertiesType);
            return new RepositoryItemPopupContainerEdit();
        }

        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;

        protected new virtual PopupBaseForm PopupForm
        {
            get
            {
                if (popupForm == null || popupForm.IsDisposed)
                {
                    popupForm = new PopupContainerForm(this);
                    if (Properties.PopupControl != null)
                    {
                        popupForm.Controls.Add(Properties.PopupControl);
                        Properties.PopupControl.OwnerEdit = this;
                    }
                }
                return popupForm;
            }
        }

        public override void ShowPopup()
        {
            if (Properties.ReadOnly && Properties.AllowDropDownWhenReadOnly != DevExpress.Utils.DefaultBoolean.True)
                return;
            var form = PopupForm;
            if (form == null)
                return;
            if (!Properties.PopupFormSize.IsEmpty)
                form.Size = Properties.PopupFormSize;
            form.Location = PointToScreen(new Point(0, Height));
            form.Show();
        }

        /// <summary>Asks for the value the editor takes when its window closes.</summary>
        public event QueryResultValueEventHandler QueryResultValue;

        /// <summary>Closes the window; the value a QueryResultValue handler gives becomes EditValue.</summary>
        public new void ClosePopup()
        {
            var form = PopupForm;
            if (form != null && form.Visible)
            {
                form.HidePopupForm();
                object current = EditValue;
                var args = new QueryResultValueEventArgs(current);
                QueryResultValue?.Invoke(this, args);
                if (!Equals(args.Value, current))
                    EditValue = args.Value;
            }
            base.ClosePopup();
        }
    }
}
