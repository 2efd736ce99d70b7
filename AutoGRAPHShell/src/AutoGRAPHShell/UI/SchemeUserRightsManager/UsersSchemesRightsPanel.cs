/*
 * A panel that shows the access rights of the selected object to the selected scheme or scheme
 * section. Assigning CurrentUgoObject or CurrentScheme updates a group or band caption and then
 * calls RefreshRights. RefreshRights asks RightsSource for the reading and writing rights, prunes
 * them, and turns them into sorted rows bound to rightsGrid. ShowUsers re-filters the primary
 * tree, and ShowingRightsState repaints both trees without rebuilding the grid. RightsSource must
 * be assigned before an object and a scheme are both selected, because RefreshRights calls it
 * without a null check.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Properties;
using AGInterfaces;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        private const int StateColumnIndex = 3;
        private static readonly StringFormat CaptionStringFormat;
        private const int ButtonWidth = 30;
        private const int PanelMinimumWidth = 300;
        private TreeListColumn[] RightColumns;
        private const bool AutoExpandNodes = true;
        private const int ColumnWidth = 120;
        private const int InitialRowIndex = 0;
        private static readonly Color ReadAllowedColor;
        private static readonly Color ForbiddenColor;
        private static readonly Color InheritedColor;
        private static readonly Color SelectedColor;
        private static readonly Color BackgroundColor;
        private static readonly Color HeaderColor;
        private static readonly Color BorderColor;
        private static readonly Color TextColor;
        private static readonly Color LinkColor;
        private static readonly Color DisabledColor;

        /// <summary>
        /// Public Translatable text fields; each format string expects exactly the arguments its
        /// string.Format call passes, for example one name for {0} in
        /// str_SchemeRightsCaptionFormat.
        /// </summary>
        [Translatable]
        public string str_SchemeFileName = "Ugo Object: {0}";
        [Translatable]
        public string str_SecurityFileName = "Security: {0}";
        [Translatable]
        public string str_InfoFileName = "Info: {0}";
        [Translatable]
        public string str_TypePrefixUnknown = "неизвестен";
        [Translatable]
        public string str_TypePrefixDevices = "Устройства";
        [Translatable]
        public string str_TypePrefixGeofences = "Контрольные зоны";
        [Translatable]
        public string str_TypePrefixDrivers = "Водители";
        [Translatable]
        public string str_TypePrefixImplements = "Навесное оборудование";
        [Translatable]
        public string str_TypePrefixTasks = "Задания";
        /// <summary>
        /// Заголовок раздела управления правами по умолчанию
        /// </summary>
        [Translatable]
        public string str_SchemeRightsCaptionDefault = "Управление правами доступа";
        /// <summary>
        /// Формат заголовка раздела управления правами
        /// </summary>
        [Translatable]
        public string str_SchemeRightsCaptionFormat = "Управление правами доступа ({0})";
        /// <summary>
        /// Формат заголовка колонки пользователей
        /// </summary>
        [Translatable]
        public string str_UserRightsCaptionFormat = "Права доступа к {0} {1}";
        /// <summary>
        /// Тип элемента: "Схема"
        /// </summary>
        [Translatable]
        public string str_ItemTypeScheme = "схеме";
        /// <summary>
        /// Тип элемента: "Раздел схемы"
        /// </summary>
        [Translatable]
        public string str_ItemTypeSection = "разделу схемы";

        [Translatable]
        public string str_RightAddingSchemes = "Добавление схем наблюдения";
        [Translatable]
        public string str_RightRemovingSchemes = "Удаление схем наблюдения";
        [Translatable]
        public string str_RightManageSchemes = "Управление правами доступа к схемам";
        [Translatable]
        public string str_RightReadingSchemes = "Чтение схемы / рабочего пространства";
        [Translatable]
        public string str_RightWritingSchemes = "Изменение схемы / рабочего пространства";
        [Translatable]
        public string str_RightReading = "Чтение";
        [Translatable]
        public string str_RightWriting = "Запись";
        /// <summary>
        /// Takes two arguments; formatting it with "Чтение" and "Запрещено" gives "Чтение:
        /// Запрещено".
        /// </summary>
        [Translatable]
        public string str_RightStateFormat = "{0}: {1}";
        [Translatable]
        public string str_RightStateInherited = "Наследованное разрешение";
        [Translatable]
        public string str_RightStateAllowed = "Разрешитено";
        [Translatable]
        public string str_RightStateForbidden = "Запрещено";
        [Translatable]
        public string str_AnotherOrganization = "Не в этой организации!";

        /// <summary>
        /// Caption put on SecondaryBand when CurrentScheme is set to null.
        /// </summary>
        private string DefaultUserCaption;
        private readonly ReadOnlyCollection<TreeListColumn> ReadOnlyColumns;
        /// <summary>
        /// Per right type, the list of button editors produced by CloneButtonEditForRights;
        /// SecondaryRightEditors has the same shape.
        /// </summary>
        private readonly Dictionary<RightType, IList<RepositoryItemButtonEdit>> PrimaryRightEditors;
        private readonly Dictionary<RightType, IList<RepositoryItemButtonEdit>> SecondaryRightEditors;
        private TreeUgoObjectAdvBase rootUgoObject;
        private InheritedUserRight[] InheritedRights;
        private bool isRefreshing;
        private bool isFiltering;
        private RightStateAdvanced RightState;
        private List<TreeUgoObjectAdvBase> SelectedUgoObjects;
        private List<SchemeRevisionInfo> SchemeRightEntries;
        private TreeUgoObjectAdvBase currentUgoObject;
        private ITreelikeSchemeExp currentScheme;
        private readonly Timer FocusedNodeTimer;
        private readonly Timer FocusedRowTimer;
        private bool showUsersValue;
        private ShowingRightsState showingRightsState;
        private Color GridLineColor;
        private Color FocusedForeColor;
        private Font captionFont;
        private RightStateResolverBase rightsResolver;

        private IContainer components;
        private TreeList RightsTreeList;
        private TreeListColumn NameColumn;
        private TreeListColumn schemeStateColumn;
        private RepositoryItemButtonEdit rightButtonEdit;
        private TreeListColumn userNameColumn;
        private TreeListColumn rightsColumn;
        private SplitterControl mainSplitter;
        private TreeListColumn rightTypeColumn;
        private TreeListColumn rightStateColumn;
        private TreeList secondaryTreeList;
        private GroupControl schemeGroup;
        private GroupControl userGroup;
        private SplitterControl groupSplitter;
        private GridControl rightsGrid;
        private GridView rightsGridView;
        private GridColumn gridNameColumn;
        private GridColumn gridTypeColumn;
        private GridColumn gridStateColumn;
        private GridColumn gridRightColumn;
        private ToolTipController toolTipController;
        private TreeListColumn treeNameColumn;
        private TreeListColumn treeTypeColumn;
        private TreeListColumn treeStateColumn;
        private TreeListBand readBand;
        private TreeListBand writeBand;
        private TreeListColumn readColumn;
        private TreeListColumn writeColumn;
        private TreeListBand schemeBand;
        private TreeListBand userBand;
        private TreeListBand PrimaryBand;
        private TreeListBand forbiddenBand;
        private TreeListBand SecondaryBand;
        private TreeListColumn StatusColumn;
        private SvgImageCollection rightsImages;

        /// <summary>
        /// Stores the flag and then calls FilterNodes, so the tree's node filter is re-applied with
        /// the new value; assigning the same value again still re-filters.
        /// </summary>
        public bool ShowUsers
        {
            get
            {
                return showUsersValue;
            }
            set
            {
                showUsersValue = value;
                RightsTreeList.FilterNodes();
            }
        }

        /// <summary>
        /// Only repaints both trees so cells redraw for the new state; grid rows are not rebuilt
        /// here.
        /// </summary>
        public ShowingRightsState ShowingRightsState
        {
            get
            {
                return showingRightsState;
            }
            set
            {
                showingRightsState = value;
                RightsTreeList.Refresh();
                secondaryTreeList.Refresh();
            }
        }

        /// <summary>
        /// Plain stored reference with no validation; RefreshRights dereferences it whenever an
        /// object and a scheme are both selected.
        /// </summary>
        internal RightStateResolverBase RightsSource
        {
            get
            {
                return rightsResolver;
            }
            set
            {
                rightsResolver = value;
            }
        }

        /// <summary>
        /// The setter always refreshes, even when the same object is assigned again. With an object
        /// named "A" the caption becomes "Управление правами доступа (A)"; with null it falls back
        /// to the default caption, and the grid gets rows built from two empty lists.
        /// </summary>
        private TreeUgoObjectAdvBase CurrentUgoObject
        {
            get
            {
                return currentUgoObject;
            }
            set
            {
                currentUgoObject = value;

                // Paired with EndUpdate below, so the caption change and the rebinding cause a
                // single redraw of the secondary tree instead of one per change.
                secondaryTreeList.BeginUpdate();

                // обновление заголовка прав
                schemeGroup.Text = (currentUgoObject != null) ? string.Format(str_SchemeRightsCaptionFormat, currentUgoObject.Name) : str_SchemeRightsCaptionDefault;
                // Runs after the field is assigned, because RefreshRights reads the new value
                // through CurrentUgoObject.
                RefreshRights();

                secondaryTreeList.EndUpdate();
            }
        }

        // выбранный раздел из категории (используется для обновления заголовка)
        private ITreelikeSchemeExp CurrentScheme
        {
            get
            {
                return currentScheme;
            }
            // This setter wraps its work in RightsTreeList updates rather than secondaryTreeList,
            // mirroring CurrentUgoObject the other way round.
            set
            {
                RightsTreeList.BeginUpdate();

                // Assigned before the caption and RefreshRights, since both read the new scheme.
                currentScheme = value;

                // A TreelikeSchemeSectionExp gets the section wording and any other non-null
                // scheme gets the scheme wording; for a section whose display name is "X" this
                // gives "Права доступа к разделу схемы X". A null scheme restores
                // DefaultUserCaption.
                SecondaryBand.Caption = (currentScheme != null) ? string.Format(str_UserRightsCaptionFormat, currentScheme is TreelikeSchemeSectionExp ? str_ItemTypeSection : str_ItemTypeScheme, GetSchemeDisplayName(currentScheme)) : DefaultUserCaption;
                RefreshRights();

                RightsTreeList.EndUpdate();
            }
        }

        // обновление изображений

        private void RebuildUgoImages()
        {
            // Each collection is cleared first, so repeated calls rebuild it rather than append to
            // it; images are added under keys in the listed order.
            imageCollection_Ugo.Clear();
            imageCollection_Ugo.Add(StringDecoder.DecodeString("", 62996), Resources.SvgResource119);
            imageCollection_Ugo.Add(StringDecoder.DecodeString("", 61896), Resources.SvgResource117);
            imageCollection_Ugo.Add(StringDecoder.DecodeString("", 59102), Resources.SvgResource112);
            imageCollection_Ugo.Add(StringDecoder.DecodeString("", 63257), Resources.SvgResource120);
            imageCollection_Ugo.Add(StringDecoder.DecodeString("", 57809), Resources.SvgResource118);
            imageCollection_Ugo.Add(StringDecoder.DecodeString("", 63714), Resources.SvgResource113);
            // The second collection is rebuilt the same way, independently of the first.
            imageCollection_Mod.Clear();
            imageCollection_Mod.Add(StringDecoder.DecodeString("", 59640), Resources.SvgResource116);
            imageCollection_Mod.Add(StringDecoder.DecodeString("", 63666), Resources.SvgResource114);
            imageCollection_Mod.Add(StringDecoder.DecodeString("", 63413), Resources.SvgResource115);
        }


        private void RebuildSvgImages()
        {
            // Same clear-then-fill pattern as RebuildUgoImages, applied to the rights image
            // collection.
            rightsImages.Clear();
            rightsImages.Add(StringDecoder.DecodeString("", 59195), Resources.SvgResource144);
            rightsImages.Add(StringDecoder.DecodeString("", 57348), Resources.SvgResource160);
            rightsImages.Add(StringDecoder.DecodeString("", 57627), Resources.SvgResource157);
            rightsImages.Add(StringDecoder.DecodeString("", 59102), Resources.SvgResource158);
            rightsImages.Add(StringDecoder.DecodeString("", 58746), Resources.SvgResource146);
            rightsImages.Add(StringDecoder.DecodeString("", 59278), Resources.SvgResource131);
            rightsImages.Add(StringDecoder.DecodeString("", 62351), Resources.SvgResource143);
            rightsImages.Add(StringDecoder.DecodeString("", 59543), Resources.SvgResource132);
            rightsImages.Add(StringDecoder.DecodeString("", 61149), Resources.SvgResource145);
            rightsImages.Add(StringDecoder.DecodeString("", 58714), Resources.SvgResource159);
            rightsImages.Add(StringDecoder.DecodeString("", 58055), Resources.SvgResource164);
            rightsImages.Add(StringDecoder.DecodeString("", 57886), Resources.SvgResource170);
            rightsImages.Add(StringDecoder.DecodeString("", 59855), Resources.SvgResource167);
            rightsImages.Add(StringDecoder.DecodeString("", 62597), Resources.SvgResource168);
            rightsImages.Add(StringDecoder.DecodeString("", 60207), Resources.SvgResource166);
            rightsImages.Add(StringDecoder.DecodeString("", 58193), Resources.SvgResource161);
            rightsImages.Add(StringDecoder.DecodeString("", 60297), Resources.SvgResource163);
            rightsImages.Add(StringDecoder.DecodeString("", 59391), Resources.SvgResource162);
            rightsImages.Add(StringDecoder.DecodeString("", 60762), Resources.SvgResource165);
            rightsImages.Add(StringDecoder.DecodeString("", 57848), Resources.SvgResource169);
            rightsImages.Add(StringDecoder.DecodeString("", 62863), Resources.SvgResource136);
            rightsImages.Add(StringDecoder.DecodeString("", 59085), Resources.SvgResource142);
            rightsImages.Add(StringDecoder.DecodeString("", 58214), Resources.SvgResource139);
            rightsImages.Add(StringDecoder.DecodeString("", 60303), Resources.SvgResource140);
            rightsImages.Add(StringDecoder.DecodeString("", 62965), Resources.SvgResource138);
            rightsImages.Add(StringDecoder.DecodeString("", 58878), Resources.SvgResource133);
            rightsImages.Add(StringDecoder.DecodeString("", 58196), Resources.SvgResource135);
            rightsImages.Add(StringDecoder.DecodeString("", 63576), Resources.SvgResource134);
            rightsImages.Add(StringDecoder.DecodeString("", 62623), Resources.SvgResource137);
            rightsImages.Add(StringDecoder.DecodeString("", 62179), Resources.SvgResource141);
            rightsImages.Add(StringDecoder.DecodeString("", 61824), Resources.SvgResource150);
            rightsImages.Add(StringDecoder.DecodeString("", 60234), Resources.SvgResource156);
            rightsImages.Add(StringDecoder.DecodeString("", 58661), Resources.SvgResource153);
            rightsImages.Add(StringDecoder.DecodeString("", 61629), Resources.SvgResource154);
            rightsImages.Add(StringDecoder.DecodeString("", 59457), Resources.SvgResource152);
            rightsImages.Add(StringDecoder.DecodeString("", 58040), Resources.SvgResource147);
            rightsImages.Add(StringDecoder.DecodeString("", 61885), Resources.SvgResource149);
            rightsImages.Add(StringDecoder.DecodeString("", 59904), Resources.SvgResource148);
            rightsImages.Add(StringDecoder.DecodeString("", 60958), Resources.SvgResource151);
            rightsImages.Add(StringDecoder.DecodeString("", 62197), Resources.SvgResource155);
        }

        #region Формирование дерева

        /// <summary>
        /// Builds one entry per requested right type, holding the editors that CreateButtons
        /// derives from the base editor. An empty type list gives an empty dictionary. A repeated
        /// right type makes Dictionary.Add throw an ArgumentException.
        /// </summary>
        protected Dictionary<RightType, IList<RepositoryItemButtonEdit>> CloneButtonEditForRights(
          RepositoryItemButtonEdit baseRepositoryItemButtonEdit,
          IList<RightType> rightTypes)
        {
            var dictionary = new Dictionary<RightType, IList<RepositoryItemButtonEdit>>();
            // ToList materializes CreateButtons' sequence at once, so the stored list does not
            // re-run it on each enumeration.
            foreach (RightType rightType in (IEnumerable<RightType>)rightTypes)
                dictionary.Add(rightType, (IList<RepositoryItemButtonEdit>)Enumerable.ToList<RepositoryItemButtonEdit>(this.CreateButtons(baseRepositoryItemButtonEdit, rightType)));
            return dictionary;
        }

        /// <summary>
        /// Collects reading and writing rights for the current object and scheme, drops unwanted
        /// entries, converts both lists into state rows, sorts them and rebinds the grid. Without a
        /// current object, or without a current scheme, both lists stay empty, but the grid is
        /// still rebound.
        /// </summary>
        private void RefreshRights()
        {
            var readRights = new List<RightTreeItem>();
            var writeRights = new List<RightTreeItem>();
            if (CurrentUgoObject != null)
            {
                // The section test must come first: the else branch accepts any non-null
                // CurrentScheme, so a section reaching it would be queried as a whole scheme by
                // its own Id.
                if (CurrentScheme is ITreelikeSection section)
                {
                    // для раздела схемы
                    readRights.AddRange(RightsSource.GetSchemeRights(CurrentUgoObject, RightType.SchemeReading, section.SchemeId, section.Id));
                    writeRights.AddRange(RightsSource.GetSchemeRights(CurrentUgoObject, RightType.SchemeWriting, section.SchemeId, section.Id));
                }
                else
                {
                    // The else branch also runs when CurrentScheme is null; the null check then
                    // skips the queries and leaves both lists empty.
                    ITreelikeScheme scheme = CurrentScheme;
                    if (scheme != null)
                    {
                        // для всей схемы целиком
                        readRights.AddRange(RightsSource.GetSchemeRights(CurrentUgoObject, RightType.SchemeReading, scheme.Id));
                        writeRights.AddRange(RightsSource.GetSchemeRights(CurrentUgoObject, RightType.SchemeWriting, scheme.Id));
                    }
                }
                // Pruning runs only when an object is selected; the empty-entry passes come
                // second, so they work on lists already stripped of unassigned rights.
                RemoveUnassignedRights(readRights);
                RemoveUnassignedRights(writeRights);
                RemoveEmptyEntries(readRights);
                RemoveEmptyEntries(writeRights);
            }
            // Reading rights come first in the array and writing rights second, and
            // BuildSchemeRights receives them in that order.
            List<RightStatesTreeItem> rows = BuildSchemeRights(new List<RightTreeItem>[] { readRights, writeRights });
            // List.Sort reorders in place with CompareRows and is not stable, so rows that compare
            // equal may end up in any order.
            rows.Sort(CompareRows);
            // Assigning a new list rebinds the grid to the fresh rows on each refresh.
            rightsGrid.DataSource = rows;
        }

        #endregion
    }
}
