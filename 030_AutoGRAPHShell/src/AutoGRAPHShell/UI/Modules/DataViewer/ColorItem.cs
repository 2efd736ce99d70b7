/*
 * Holds one entry that pairs a group label and a description with a ModComSettings.ColorType value
 * and an integer color. The constructor sets the first three, and Color is set separately.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DataViewer;
using AGInterfaces;
using AGInterfaces;



namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public sealed class ColorItem
    {
        private string _group;
        public ModComSettings.ColorType Value;
        private string _Description;
        private int _Color;
        /// <summary>
        /// Group and Description carry the Translatable attribute. The accessors store and return
        /// the backing field unchanged, with no validation, so a null value is kept as given.
        /// </summary>
        [Translatable]
        public string Group
        {
        get
        {
            return _group;
        }
        set
        {
            _group = value;
        }
        }

        [Translatable]
        public string Description
        {
        get
        {
            return _Description;
        }
        set
        {
            _Description = value;
        }
        }

        /// <summary>
        /// The constructor does not assign this, so a new item reports 0 until a caller sets it.
        /// </summary>
        public int Color
        {
        get
        {
            return _Color;
        }
        set
        {
            _Color = value;
        }
        }

        public ColorItem(string Group, string Description, ModComSettings.ColorType Value)
        {
            // The parameters share names with the properties, so the this. prefix is needed to
            // assign the members rather than the arguments.
            this.Group = Group;
            this.Value = Value;
            this.Description = Description;
        }
    }
}
