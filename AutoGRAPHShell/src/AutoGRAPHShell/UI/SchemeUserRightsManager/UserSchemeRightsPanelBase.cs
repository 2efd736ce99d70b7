using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using AGInterfaces.UI.Dx;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using RepositoryItem = DevExpress.XtraEditors.Repository.RepositoryItem;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager {
    public class UserSchemeRightsPanelBase : XtraUserControl {
        /// <summary>
        /// The right icon name beginning for "Read" right.
        /// </summary>
        private const string rightIconNameBeginningForRead = "Read";

        /// <summary>
        /// The right icon name beginning for "Write" right.
        /// </summary>
        private const string rightIconNameBeginningForWrite = "Write";

        /// <summary>
        /// The right icon name beginning for "Add" right.
        /// </summary>
        private const string rightIconNameBeginningForAdd = "Add";

        /// <summary>
        /// The right icon name beginning for "Remove" right.
        /// </summary>
        private const string rightIconNameBeginningForRemove = "Remove";

        /// <summary>
        /// The right icon name beginning for "Manage" right.
        /// </summary>
        private const string rightIconNameBeginningForManage = "Manage";

        /// <summary>
        /// The right state to string: "Inherited".
        /// </summary>
        private const string rightStateToStringInherited = "Inherited";

        /// <summary>
        /// The right state to string: "Allowed".
        /// </summary>
        private const string rightStateToStringAllowed = "Allowed";

        /// <summary>
        /// The right state to string: "Forbidden".
        /// </summary>
        private const string rightStateToStringForbidden = "Forbidden";

        private const string rightIconNameReadAllowed = "ReadAllowed";

        private const string rightIconNameReadAllowedInherited = "ReadAllowedInherited";

        private const string rightIconNameReadForbidden = "ReadForbidden";

        private const string rightIconNameReadForbiddenInherited = "ReadForbiddenInherited";

        private const string rightIconNameWriteAllowed = "WriteAllowed";

        private const string rightIconNameWriteAllowedInherited = "WriteAllowedInherited";

        private const string rightIconNameWriteForbidden = "WriteForbidden";

        private const string rightIconNameWriteForbiddenInherited = "WriteForbiddenInherited";

        private const string rightIconNameAddAllowed = "AddAllowed";

        private const string rightIconNameAddAllowedInherited = "AddAllowedInherited";

        private const string rightIconNameAddForbidden = "AddForbidden";

        private const string rightIconNameAddForbiddenInherited = "AddForbiddenInherited";

        private const string rightIconNameRemoveAllowed = "RemoveAllowed";

        private const string rightIconNameRemoveAllowedInherited = "RemoveAllowedInherited";

        private const string rightIconNameRemoveForbidden = "RemoveForbidden";

        private const string rightIconNameRemoveForbiddenInherited = "RemoveForbiddenInherited";

        private const string rightIconNameManageAllowed = "ManageAllowed";

        private const string rightIconNameManageAllowedInherited = "ManageAllowedInherited";

        private const string rightIconNameManageForbidden = "ManageForbidden";

        private const string rightIconNameManageForbiddenInherited = "ManageForbiddenInherited";

        /// <summary>
        /// The svg palettes.
        /// </summary>
        private readonly SvgPalettes svgPalettes;

        protected SvgPalettes SvgPalettes { get { return this.svgPalettes; } }

        /// <summary>
        /// The container for the control.
        /// </summary>
        private IContainer componentContainer;

        /// <summary>
        /// The svg image collection for the control.
        /// </summary>
        protected SvgImageCollection imageCollection_Rights;

        /// <summary>
        /// The natural string comparer.
        /// </summary>
        protected static readonly NaturalStringComparer NaturalStringComparer = new NaturalStringComparer();

        /// <summary>
        /// The empty repository item.
        /// </summary>
        protected readonly RepositoryItem EmptyRepositoryItem = new RepositoryItem { AllowFocused = false };

        /// <summary>
        /// The svg image collection for user icons.
        /// </summary>
        protected SvgImageCollection imageCollection_Ugo;

        /// <summary>
        /// The svg image collection for the "Mod" icons.
        /// </summary>
        protected SvgImageCollection imageCollection_Mod;

        public UserSchemeRightsPanelBase() {
            this.InitializeComponent();
            this.svgPalettes = new SvgPalettes(this.LookAndFeel);
        }
        
        /// <summary>
        /// Sets the tool tips for buttons.
        /// </summary>
        /// <param name="buttonEdits">The buttons.</param>
        /// <param name="toolTipFormat">The tool tip format.</param>
        /// <param name="right">The right.</param>
        /// <param name="stateAllowed">State allowed string.</param>
        /// <param name="stateForbidden">State forbidden string.</param>
        /// <param name="stateInherited">State inherited string.</param>
        protected static void SetToolTipsForButtons(IList<RepositoryItemButtonEdit> buttonEdits,
            string toolTipFormat, string right,
            string stateAllowed, string stateForbidden, string stateInherited) {
            for (var i = 0; i < buttonEdits.Count; i++) {
                var edit = buttonEdits[i];
                var stateString = IsStateAllowed(i) ? stateAllowed : stateForbidden;
                var inheritedString = IsStateInherited(i) ? stateInherited : string.Empty;
                edit.Buttons[0].ToolTip = string.Format(toolTipFormat, right, stateString, inheritedString);
            }
        }

        /// <summary>
        /// Sets the buttons color.
        /// </summary>
        /// <param name="buttonEditsCollection">The buttons collection.</param>
        /// <param name="useDefaultButtonStyle">Use default button style if true, otherwise highlight buttons using appearance colors passed as arguments.</param>
        /// <param name="backColorAllowed">The back color allowed.</param>
        /// <param name="backColorForbidden">The back color forbidden.</param>
        /// <param name="backColorAllowedInherited">The back color allowed inherited.</param>
        /// <param name="backColorForbiddenInherited">The back color forbidden inherited.</param>
        /// <param name="borderColorAllowed">The border color allowed.</param>
        /// <param name="borderColorForbidden">The border color forbidden.</param>
        /// <param name="borderColorAllowedInherited">The border color allowed inherited.</param>
        /// <param name="borderColorForbiddenInherited">The border color forbidden inherited.</param>
        protected static void SetButtonsColor(IList<IList<RepositoryItemButtonEdit>> buttonEditsCollection,
            bool useDefaultButtonStyle,
            Color backColorAllowed, Color backColorForbidden, Color backColorAllowedInherited, Color backColorForbiddenInherited,
            Color borderColorAllowed, Color borderColorForbidden, Color borderColorAllowedInherited, Color borderColorForbiddenInherited) {
            foreach (var buttonEdits in buttonEditsCollection) {
                var i = 0; // index for button state, each button allowed/forbidden state is a separate item
                foreach (var edit in buttonEdits) {
                    if (useDefaultButtonStyle) {
                        edit.ButtonsStyle = BorderStyles.Default;
                    } else {
                        edit.ButtonsStyle = BorderStyles.UltraFlat;
                        var state = i % 4;
                        var stateAllowed = IsStateAllowed(state);
                        var stateInherited = IsStateInherited(state);
                        edit.Buttons[0].Appearance.Options.UseBorderColor = false;
                        edit.Buttons[0].Appearance.Options.UseBackColor = false;
                        edit.Buttons[0].Appearance.BackColor = stateInherited ? (stateAllowed ? backColorAllowedInherited : backColorForbiddenInherited) :
                                                                        (stateAllowed ? backColorAllowed : backColorForbidden);
                        edit.Buttons[0].Appearance.BorderColor = stateInherited ? (stateAllowed ? borderColorAllowedInherited : borderColorForbiddenInherited) :
                                                                          (stateAllowed ? borderColorAllowed : borderColorForbidden);
                    }
                    i++;
                }
            }
        }

        protected static bool IsStateAllowed(int i) {
            return (i & 2) == 0;
        }

        protected static bool IsStateInherited(int i) {
            return (i & 1) != 0;
        }

        /// <summary>
        /// Gets the image index in a svg image collection representing rights, whose icons are arranged in groups of four per right
        /// (read from 0, write from 4, add from 8, remove from 12, manage from 16) in the following order:
        /// allowed inherited, allowed, forbidden inherited, forbidden.
        /// </summary>
        /// <param name="rightType">The right.</param>
        /// <param name="rightState">State of the right.</param>
        /// <returns>The index.</returns>
        protected static int GetImageIndex(RightType rightType, RightStateAdvanced rightState) {
            var imageIndex = -1;
            switch (rightType) {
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
            if (imageIndex == -1) {
                return imageIndex;
            }
            if ((rightState & RightStateAdvanced.Allowed) == RightStateAdvanced.Allowed) {
                // just right index
            } else {
                imageIndex += 2;
            }
            if ((rightState & RightStateAdvanced.Inherited) == RightStateAdvanced.Inherited) {
                // just right index
            } else {
                imageIndex++;
            }
            return imageIndex;
        }

        /// <summary>
        /// Gets the next circled right sate.
        /// </summary>
        protected static RightStateAdvanced GetNextCircledRightState(RightStateAdvanced rightState) {
            switch (rightState) {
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

        protected static int GetRepositoryItemIndex(RightStateAdvanced rightState) {
            return ((rightState & RightStateAdvanced.Allowed) == RightStateAdvanced.Allowed ? 0 : 2) +
                   ((rightState & RightStateAdvanced.Inherited) == RightStateAdvanced.Inherited ? 1 : 0);
        }

        /// <summary>
        /// Sorts nodes by "Type" order: <code>PublicGroup, User, Group, UserGroup</code>.
        /// </summary>
        /// <param name="e">The <see cref="CustomColumnSortEventArgs"/> instance containing the event data.</param>
        /// <param name="ugo1">The first UGO</param>
        /// <param name="ugo2">The second UGO</param>
        protected static void SortByType(CustomColumnSortEventArgs e, IUgoObject ugo1, IUgoObject ugo2) {
            e.Result = (e.SortOrder == System.Windows.Forms.SortOrder.Descending ? -1 : 1) *
                (GetOrderByType(ugo1.Type) - GetOrderByType(ugo2.Type));
        }

        private static int GetOrderByType(ObjectType e) {
            switch (e) {
                case ObjectType.PublicGroup:
                    return 0;
                case ObjectType.User:
                    return 1;
                case ObjectType.Group:
                    return 2;
                case ObjectType.UserGroup:
                    return 4;
                default:
                    throw new ArgumentOutOfRangeException("Invalid right state", e, null);
            }
        }

        protected override void Dispose(bool disposing) { if (disposing && (componentContainer != null)) { componentContainer.Dispose(); } base.Dispose(disposing); }

        #region Component Designer generated code

        private void InitializeComponent() {
            componentContainer = new Container();
            this.imageCollection_Rights = new DevExpress.Utils.SvgImageCollection(this.componentContainer);
            this.imageCollection_Ugo = new DevExpress.Utils.SvgImageCollection(this.componentContainer);
            this.imageCollection_Mod = new DevExpress.Utils.SvgImageCollection(this.componentContainer);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Rights)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Ugo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Mod)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection_Rights
            // 
            this.imageCollection_Rights.ImageSize = new System.Drawing.Size(25, 16);
            // 
            // UserSchemeRightsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserSchemeRightsPanel";
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Rights)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Ugo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Mod)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
