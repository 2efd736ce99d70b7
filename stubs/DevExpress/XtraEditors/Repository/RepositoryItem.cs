// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; a bar edit item makes its editor from it.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        /// <summary>Whether editors of the item take input.</summary>
        public bool Enabled { get; set; } = true;

        /// <summary>Any object the code keeps with the item.</summary>
        public object Tag { get; set; }

        /// <summary>Lets a handler set the text shown for a value (the editors that show text raise their own).</summary>
        public event DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler CustomDisplayText;

        public string Name { get; set; }

        private bool readOnly;

        /// <summary>Raised when a setting that changes how the editor looks or behaves is set.</summary>
        public event EventHandler PropertiesChanged;

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                if (readOnly == value)
                    return;
                readOnly = value;
                OnPropertiesChanged();
            }
        }

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        protected void OnPropertiesChanged()
        {
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }
        public bool AutoHeight { get; set; } = true;
        /// <summary>Whether a cell with the editor can take focus.</summary>
        public bool AllowFocused { get; set; } = true;
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public int EditValueChangedDelay { get; set; }

        /// <summary>Raised (with the editor as sender) when an editor made from this item changes its value.</summary>
        public event EventHandler EditValueChanged;

        public void RaiseEditValueChanged(object editor)
        {
            EditValueChanged?.Invoke(editor, EventArgs.Empty);
        }

        /// <summary>Raised (with the editor as sender) before an editor made from this item changes its value; the handler may cancel.</summary>
        public event DevExpress.XtraEditors.Controls.ChangingEventHandler EditValueChanging;

        public void RaiseEditValueChanging(object editor, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(editor, e);
        }

        /// <summary>A new item of the same kind with this item's settings.</summary>
        public virtual object Clone()
        {
            var item = (RepositoryItem)Activator.CreateInstance(GetType());
            item.Assign(this);
            return item;
        }

        /// <summary>Raised (with the editor as sender) when an editor made from this item is double-clicked.</summary>
        public event EventHandler DoubleClick;

        public void RaiseDoubleClick(object editor)
        {
            DoubleClick?.Invoke(editor, EventArgs.Empty);
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        /// <summary>Name of the editor kind (the key of its registration in EditorRegistrationInfo).</summary>
        public virtual string EditorTypeName => GetType().Name.Replace("RepositoryItem", string.Empty);

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        /// <summary>Copies the settings of another item.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null)
                return;
            ReadOnly = item.ReadOnly;
            AutoHeight = item.AutoHeight;
        }

        /// <summary>Makes the editor control that shows this item (used by bar edit items).</summary>
        public virtual Control CreateEditorControl()
        {
            return new TextEdit();
        }

        /// <summary>The editor that shows this item (null where the item's editor is no BaseEdit).</summary>
        public virtual BaseEdit CreateEditor()
        {
            return CreateEditorControl() as BaseEdit;
        }
    }
}
