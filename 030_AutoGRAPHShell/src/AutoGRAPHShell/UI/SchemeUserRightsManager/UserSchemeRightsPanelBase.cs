/*
 * Supplies shared helpers for DevExpress panels that show rights on a scheme for users, groups and
 * organizations. Rights states use one two-bit encoding throughout: bit 1 set means forbidden and
 * bit 0 set means inherited, giving 0 allowed, 1 allowed inherited, 2 forbidden and 3 forbidden
 * inherited. Image indexes, repository item indexes, button tooltips and button colours all follow
 * this encoding, so lists of button editors must be ordered in it. Derived panels also get a
 * type-based tree list sort, a state cycler and three SVG image collections created by designer
 * code and released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces.UI;
using AGInterfaces.UI.Dx;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public class UserSchemeRightsPanelBase : XtraUserControl
    {
        #region Constants

        /// <summary>
        /// One comparer instance shared by every derived panel; it holds no per-panel state.
        /// </summary>
        protected static readonly NaturalStringComparer NaturalStringComparer = new NaturalStringComparer();

        /// <summary>
        /// Right names, state words and combined right-and-state keys, grouped by right in the
        /// order allowed, allowed inherited, forbidden, forbidden inherited.
        /// </summary>
        private const string Read = "Read";
        private const string Write = "Write";
        private const string Add = "Add";
        private const string Remove = "Remove";
        private const string Manage = "Manage";

        private const string Inherited = "Inherited";
        private const string Allowed = "Allowed";
        private const string Forbidden = "Forbidden";

        private const string ReadAllowed = "ReadAllowed";
        private const string ReadAllowedInherited = "ReadAllowedInherited";
        private const string ReadForbidden = "ReadForbidden";
        private const string ReadForbiddenInherited = "ReadForbiddenInherited";

        private const string WriteAllowed = "WriteAllowed";
        private const string WriteAllowedInherited = "WriteAllowedInherited";
        private const string WriteForbidden = "WriteForbidden";
        private const string WriteForbiddenInherited = "WriteForbiddenInherited";

        private const string AddAllowed = "AddAllowed";
        private const string AddAllowedInherited = "AddAllowedInherited";
        private const string AddForbidden = "AddForbidden";
        private const string AddForbiddenInherited = "AddForbiddenInherited";

        private const string RemoveAllowed = "RemoveAllowed";
        private const string RemoveAllowedInherited = "RemoveAllowedInherited";
        private const string RemoveForbidden = "RemoveForbidden";
        private const string RemoveForbiddenInherited = "RemoveForbiddenInherited";

        private const string ManageAllowed = "ManageAllowed";
        private const string ManageAllowedInherited = "ManageAllowedInherited";
        private const string ManageForbidden = "ManageForbidden";
        private const string ManageForbiddenInherited = "ManageForbiddenInherited";

        #endregion

        private readonly SvgPalettes _svgPalettes;

        protected SvgPalettes SvgPalettes
        {
            get { return _svgPalettes; }
        }

        /// <summary>
        /// Editor that cannot take focus, for derived panels to assign to cells that should show no
        /// editor.
        /// </summary>
        protected readonly RepositoryItem EmptyRepositoryItem = new RepositoryItem {AllowFocused = false};

        public UserSchemeRightsPanelBase()
        {
            InitializeComponent();

            // Built after InitializeComponent so the palettes read this control's LookAndFeel.
            _svgPalettes = new SvgPalettes(LookAndFeel);
        }

        /// <summary>
        /// Fills {0} of toolTipFormat with the right, {1} with the allowed or forbidden word and
        /// {2} with the inherited word or an empty string. The position i in the list picks the
        /// state, e.g. i = 3 gives forbidden plus inherited; only the first button of each editor
        /// is changed.
        /// </summary>
        protected static void SetToolTipsForButtons(IList<RepositoryItemButtonEdit> buttonEdits, string toolTipFormat, string right, string stateAllowed, string stateForbidden, string stateInherited)
        {
            for (int i = 0; i < buttonEdits.Count; i += 1)
            {
                buttonEdits[i].Buttons[0].ToolTip = String.Format(toolTipFormat, right, (IsStateAllowed(i) ? stateAllowed : stateForbidden), (IsStateInherited(i) ? stateInherited : String.Empty));
            }
        }

        /// <summary>
        /// Either resets every editor to default button borders, or makes them flat and colours the
        /// first button by state. The position restarts at 0 for each inner list and is taken
        /// modulo 4, so the fifth editor of a list is coloured like the first.
        /// </summary>
        protected static void SetButtonsColor(IList<IList<RepositoryItemButtonEdit>> buttonEditsCollection, bool useDefaultButtonStyle, Color backColorAllowed, Color backColorForbidden, Color backColorAllowedInherited, Color backColorForbiddenInherited, Color borderColorAllowed, Color borderColorForbidden, Color borderColorAllowedInherited, Color borderColorForbiddenInherited)
        {
            foreach (IList<RepositoryItemButtonEdit> buttonEdits in buttonEditsCollection)
            {
                int i = 0;
                foreach (RepositoryItemButtonEdit buttonEdit in buttonEdits)
                {
                    if (useDefaultButtonStyle)
                    {
                        buttonEdit.ButtonsStyle = BorderStyles.Default;
                    }
                    else
                    {
                        buttonEdit.ButtonsStyle = BorderStyles.UltraFlat;

                        int n = i % 4;
                        bool isAllowed = IsStateAllowed(n);
                        bool isInherited = IsStateInherited(n);

                        buttonEdit.Buttons[0].Appearance.Options.UseBackColor = false;
                        buttonEdit.Buttons[0].Appearance.Options.UseBorderColor = false;
                        buttonEdit.Buttons[0].Appearance.BackColor =
                            isInherited ? (isAllowed ? backColorAllowedInherited : backColorForbiddenInherited) : (isAllowed ? backColorAllowed : backColorForbidden);
                        buttonEdit.Buttons[0].Appearance.BorderColor =
                            isInherited ? (isAllowed ? borderColorAllowedInherited : borderColorForbiddenInherited) : (isAllowed ? borderColorAllowed : borderColorForbidden);
                    }

                    i += 1;
                }
            }
        }

        /// <summary>
        /// True for positions 0 and 1 and again for 4 and 5, since only bit 1 is tested.
        /// </summary>
        protected static bool IsStateAllowed(int i)
        {
            return (i & 0x2) == 0;
        }

        /// <summary>
        /// True for odd positions, the inherited variants.
        /// </summary>
        protected static bool IsStateInherited(int i)
        {
            return (i & 0x1) != 0;
        }

        /// <summary>
        /// Each right type owns a block of four images starting at a multiple of 4; the state adds
        /// 2 when the Allowed flag is absent and 1 when Inherited is present. Example: Write (4)
        /// with Inherited but without Allowed gives 4 + 2 + 1 = 7. An unknown right type returns -1
        /// with no state offset.
        /// </summary>
        protected static int GetImageIndex(RightType rightType, RightStateAdvanced rightState)
        {
            int imageIndex = -1;

            switch (rightType)
            {
                case RightType.Read:
                    imageIndex = 0;
                    break;
                case RightType.Write:
                    imageIndex = 4;
                    break;
                case RightType.Add:
                    imageIndex = 8;
                    break;
                case RightType.Remove:
                    imageIndex = 12;
                    break;
                case RightType.Manage:
                    imageIndex = 16;
                    break;
            }

            // The -1 result is returned unchanged so callers can tell it apart from a real index.
            if (imageIndex == -1)
            {
                return imageIndex;
            }
            if ((rightState & RightStateAdvanced.Allowed) == 0)
            {
                imageIndex += 2;
            }
            if ((rightState & RightStateAdvanced.Inherited) != 0)
            {
                imageIndex += 1;
            }

            return imageIndex;
        }

        /// <summary>
        /// Cycles the three plain states Inherited, Allowed, Forbidden and back. Any other value,
        /// such as a combination of flags, goes to Inherited.
        /// </summary>
        protected static RightStateAdvanced GetNextCircledRightState(RightStateAdvanced rightState)
        {
            switch (rightState)
            {
                case RightStateAdvanced.Inherited:
                    rightState = RightStateAdvanced.Allowed;
                    break;
                case RightStateAdvanced.Allowed:
                    rightState = RightStateAdvanced.Forbidden;
                    break;
                case RightStateAdvanced.Forbidden:
                    rightState = RightStateAdvanced.Inherited;
                    break;
                default:
                    rightState = RightStateAdvanced.Inherited;
                    break;
            }
            return rightState;
        }

        /// <summary>
        /// Uses the same encoding as the button lists, e.g. Forbidden with Inherited gives 2 + 1 =
        /// 3.
        /// </summary>
        protected static int GetRepositoryItemIndex(RightStateAdvanced rightState)
        {
            bool isAllowed = (rightState & RightStateAdvanced.Allowed) != 0;
            bool isInherited = (rightState & RightStateAdvanced.Inherited) != 0;

            return (isAllowed ? 0 : 2) + (isInherited ? 1 : 0);
        }

        /// <summary>
        /// Compares by a fixed type rank and reverses the sign for descending order, so users come
        /// before groups, then organizations, then all users when ascending.
        /// </summary>
        protected static void SortByType(CustomColumnSortEventArgs e, IUgoObject ugo1, IUgoObject ugo2)
        {
            e.Result = (e.SortOrder == SortOrder.Descending ? -1 : 1) * (GetUgoOrdinal(ugo1.Type) - GetUgoOrdinal(ugo2.Type));
        }

        /// <summary>
        /// Ranks used only for sorting; they need to be ordered but not consecutive, so the gap
        /// before ALL_USERS does not matter. Any other type throws and stops the sort.
        /// </summary>
        private static int GetUgoOrdinal(ObjectType type)
        {
            switch (type)
            {
                case ObjectType.USER:
                    return 0;
                case ObjectType.GROUP:
                    return 1;
                case ObjectType.ORGANIZATION:
                    return 2;
                case ObjectType.ALL_USERS:
                    return 4;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the three image collections, so disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageCollection_Rights = new DevExpress.Utils.SvgImageCollection(this.components);
            this.imageCollection_Ugo = new DevExpress.Utils.SvgImageCollection(this.components);
            this.imageCollection_Mod = new DevExpress.Utils.SvgImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Rights)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Ugo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Mod)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection_Rights
            // 
            this.imageCollection_Rights.ImageSize = new System.Drawing.Size(25, 16);
            // 
            // UserSchemeRightsPanelBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserSchemeRightsPanelBase";
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Rights)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Ugo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Mod)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created in InitializeComponent and filled and used by derived panels; the rights
        /// collection holds 25 by 16 images, laid out as GetImageIndex expects.
        /// </summary>
        protected DevExpress.Utils.SvgImageCollection imageCollection_Rights;
        protected DevExpress.Utils.SvgImageCollection imageCollection_Ugo;
        protected DevExpress.Utils.SvgImageCollection imageCollection_Mod;

        private System.ComponentModel.IContainer components;

        #endregion
    }
}
