/*
 * Builds one banded grid column per visible parameter and provides the grid's drawing, visibility
 * and color helpers. AddParameterColumn is called once per parameter in sequence. The row counter,
 * last add-value type, previous parameter name, current band and status image size are passed by
 * ref and carry over between calls. Because of this, consecutive entries for the same parameter
 * can share one band across two rows. ApplyColorScheme runs on look-and-feel changes and rebuilds
 * the pens and colors from the saved tabular settings blended with the active skin. It also sets
 * ActiveFilter, which AddParameterColumn places into merged band captions.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DataViewer;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DryIoc;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.DataViewer {
    public partial class DataViewerPanel : ModuleControl {
        #region Вспомогательные медоды

        /// <summary>
        /// Метод обработки одного параметра для отрисовки в таблице.
        /// </summary>
        /// <param name="e">Параметр.</param>
        /// <param name="f">Коллекция-родитель колонок таблицы.</param>
        /// <param name="g">Коллекция колонок.</param>
        /// <param name="i">Номер строки колонки.</param>
        /// <param name="n">Флаг: по относительному значению параметра будет вычислено относительное значение другого параметра.</param>
        /// <param name="p">Имя предыдущего параметра.</param>
        /// <param name="r">Группа колонок. Может быть пустой ссылкой.</param>
        /// <param name="s">Размер элементов карты статусов.</param>
        void AddParameterColumn(DevPrmInfo e, GridBandCollection f, BandedGridColumnCollection g, ref Int32 i, ref AddValueType n, ref String p, ref GridBand r, ref Size s) {
            // Hidden parameters return before any ref state changes, so the next parameter is
            // compared with the last visible one.
            if (e.row == ValueRow.Hide) return;
            DevSwitchPrmStatusInfo[] onStatusesInfo = null;
            BandedGridColumn column = g.AddField(e.name);
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            switch (e.hAlignment)
            {
                case HAlignment.Default:
                    // Because && binds tighter than ||, translatedSC is centered. Strings,
                    // locations and formats both starting with '[' and ending with ']' go left
                    // (Near). Everything else goes right (Far). First() and Last() run only after
                    // the IsNullOrEmpty check.
                    column.AppearanceCell.TextOptions.HAlignment = e.returnType == ReturnType.translatedSC ? HorzAlignment.Center
                        : e.returnType == ReturnType.String || e.returnType == ReturnType.location || !string.IsNullOrEmpty(e.format) && e.format.First() == '[' && e.format.Last() == ']' ? HorzAlignment.Near : HorzAlignment.Far;
                    break;
                case HAlignment.Left:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    break;
                case HAlignment.Center:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    break;
                case HAlignment.Right:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    break;
            }
            // The suffix is looked up by the enum's integer value, so arr_columnNameAdd needs an
            // entry for every AddValueType value that can occur.
            column.Caption = e.caption + arr_columnNameAdd[(Int32)e.addValueType];
            // A Custom summary type makes the grid leave the computation to custom summary
            // handling instead of computing a built-in aggregate.
            if (e.addValueType != AddValueType.none || e.totalValueType != TotalValueType.none)
                column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            column.Width = e.columnWidth;
            ValueRow currentRow = ValueRow.topicalValue;
            // bothValues is kept only when the previous parameter had a different name. The merge
            // and default branches below overwrite currentRow with e.row anyway, so this matters
            // only for absolute and percentage.
            if (e.row == ValueRow.bothValues && p != e.name) currentRow = e.row;
            // n tracks a chain per parameter name. Absolute always starts it. Percentage continues
            // it only right after absolute for the same name, and merge only right after
            // percentage. Any break resets n to none. Example: X absolute gives n=absolute; X
            // percentage then gives n=percentage; a following Y percentage gives none.
            switch (e.addValueType) {
                case AddValueType.absolute:
                    n = e.addValueType;
                    break;
                case AddValueType.percentage:
                    n = n == AddValueType.absolute && p == e.name ? e.addValueType : AddValueType.none;
                    break;
                case AddValueType.merge:
                    n = n == AddValueType.percentage && p == e.name ? e.addValueType : AddValueType.none;
                    currentRow = e.row;
                    break;
                default:
                    n = AddValueType.none;
                    currentRow = e.row;
                    break;
            }
            Boolean @break = false;
            // A chained percentage reuses band r from the absolute call. It renames the band to
            // the bare caption, puts the column in row 1, sets i to 2 and skips creating a band. A
            // chained merge only spans two rows and still gets its own band below.
            switch (n) {
                case AddValueType.percentage:
                    r.Caption = e.caption;
                    column.RowIndex = 1;
                    i = 2;
                    @break = true;
                    break;
                case AddValueType.merge:
                    column.RowCount = 2;
                    break;
            }
            if (!@break) {
                switch (currentRow) {
                    case ValueRow.percentValue:
                        column.RowCount = 2;
                        break;
                    case ValueRow.bothValues:
                        if (r != null) {
                            // Every band made below receives its column before the method returns,
                            // so a band left in r by an earlier call has at least one column.
                            BandedGridColumn c = r.Columns[r.Columns.Count - 1];
                            // The new column is stacked under the last one only if that column
                            // sits alone in row 0. Otherwise @break stays false and a new band is
                            // created.
                            if (c.RowIndex == 0 && c.RowCount == 1) {
                                // Column tags are always set to their DevPrmInfo further down in
                                // this method, which makes this cast hold for columns added here.
                                DevPrmInfo se = (DevPrmInfo)c.Tag;
                                r.Caption = String.Format(StringResolver.Decode("", 59541), se.caption + arr_columnNameAdd[(Int32)se.addValueType], ActiveFilter, e.caption + arr_columnNameAdd[(Int32)e.addValueType]);
                                column.RowIndex = 1;
                                i = 2;
                                @break = true;
                                // The first explicit tooltip sets the band tooltip and image index
                                // 0. Later ones are appended after a separator and a line break.
                                if (e.toolTip != null) {
                                    if (String.IsNullOrEmpty(r.ToolTip)) {
                                        r.ToolTip = e.toolTip;
                                        r.ImageIndex = 0;
                                    } else {
                                        r.ToolTip += String.Format(StringResolver.Decode("", 59541), StringResolver.Decode("", 60109), Environment.NewLine, e.toolTip);
                                    }
                                } else if (String.IsNullOrEmpty(r.ToolTip)) {
                                    // With no explicit tooltip, the band gets a description line
                                    // (localized via CurrentLocale, empty fallback) and a
                                    // parameter name line, unless it already has a tooltip.
                                    r.ToolTip = String.Format(StringResolver.Decode("", 61728), str_DescriptionOfParameter, MultiCaptionExtenders.get(e.description, String.Empty, CurrentLocale)) + Environment.NewLine + String.Format(StringResolver.Decode("", 61728), str_NameOfParameter, e.name);
                                }
                            }
                        }
                        break;
                }
            }
            if (!@break) {
                // r now points at the new band, so the next call's percentage or bothValues
                // handling attaches to it.
                r = f.AddBand(column.Caption);
                r.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                r.ImageAlignment = StringAlignment.Far;
                switch (e.toolTip) {
                    case null:
                        if (String.IsNullOrEmpty(r.ToolTip)) { r.ToolTip = String.Format(StringResolver.Decode("", 61728), str_DescriptionOfParameter, MultiCaptionExtenders.get(e.description, String.Empty, CurrentLocale)) + Environment.NewLine + String.Format(StringResolver.Decode("", 61728), str_NameOfParameter, e.name); }
                        break;
                    default:
                        r.ToolTip = e.toolTip;
                        r.ImageIndex = 0; break;
                }
            }
            // p is updated only after placement, so the checks above always compare against the
            // previous parameter.
            p = e.name;
            column.Visible = true;
            column.Tag = e;
            r.Columns.Add(column);
            r.Tag = e.name;
            // Static statuses come from the parameter itself. Dynamic ones depend on
            // onStatusesDefined: none leaves null, onOff and van use shared sets, and anything
            // else looks up the name in StatusesByName. A missing key or a null dictionary leaves
            // null.
            if (!e.hasDynamicStatuses) onStatusesInfo = e.onStatusesInfo;
            else switch (e.onStatusesDefined)
            {
                case StatusesDefinedType.none: break;
                case StatusesDefinedType.onOff: onStatusesInfo = StatusesSetOne; break;
                case StatusesDefinedType.van: onStatusesInfo = PendingSwitchStatuses; break;
                default:
                    if (StatusesByName != null) StatusesByName.TryGetValue(e.name, out onStatusesInfo); break;
            }
            // Both on and off status info update the same ref size s, so s carries over across all
            // parameters of one build.
            DevSwitchPrmStatusInfoExtender.updateImageSize(onStatusesInfo, ref s);
            DevSwitchPrmStatusInfoExtender.updateImageSize(e.offStatusInfo, ref s);
        }
        /// <summary>
        /// A scope is opened and ILocale resolved on every read; the value is not cached.
        /// </summary>
        string CurrentLocale { get => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale; }
        void UpdateBarVisibility(object sender, EventArgs e) {
            var c = BarItemVisibility.Always;
            // Filter and entry-limit items show only when the selected mode is a Collection
            // source; a null selection hides them. The thread is recreated after every change.
            if (ModeEditor.EditValue == null || ((SourceModuleInfo)ModeEditor.EditValue).type != SourceModuleInfo.Type.Collection) c = BarItemVisibility.Never;
            FilterItem.Visibility = c;
            EntriesMaxItem.Visibility = c;
            recreateThread(Shell, false);
        }
        void DrawDataCell(object sender, RowCellCustomDrawEventArgs e) { GetCellText(sender, e, DrawCache); }
        /// <summary>
        /// Row cells and data cells both go through customCell but pass different arrays,
        /// parameter, selection flags and size sets.
        /// </summary>
        void DrawRowCell(object sender, RowCellCustomDrawEventArgs e) { customCell(sender, e, DataArrays, PendingParameter, ParameterSelection, HeaderSize, DrawCache); }
        void OnLookAndFeelChanged(Object sebnd, EventArgs e) { ApplyColorScheme((UserLookAndFeel)sebnd, Shell); }
        void ApplyColorScheme(UserLookAndFeel e, AGInterfaces.IAutoGRAPHShell f) {
            // Only the first Tabular settings element is used, and its colors array needs at least
            // seven entries. Index 2 feeds the border and overlay pens, and indexes 3 to 6 feed
            // the axis, dashed, guide and accent pens.
            var g = (ModComSettings)f.GetMySettings(SettingsType.Tabular, ElementType.rbsm)[0];
            var i = Color.FromArgb(g.colors[0]);
            var n = Color.FromArgb(g.colors[1]);
            var p = Color.FromArgb(g.colors[3]);
            var r = Color.FromArgb(g.colors[4]);
            var s = Color.FromArgb(g.colors[5]);
            var x = Color.FromArgb(g.colors[6]);
            var y = Color.FromArgb(g.colors[2]);
            Skin commonSkin = CommonSkins.GetSkin(e);
            // Each settings color is mixed with the skin's highlight text color at ratio 40. Grid
            // and border pens additionally get alpha 96 out of 255.
            Color by = commonSkin.Colors[CommonColors.HighlightText];
            GridPen = new Pen(Color.FromArgb(96, by));
            BlendedTopColor = ColorExtenders.mixedColor(by, i, 40);
            BlendedSecondColor = ColorExtenders.mixedColor(by, n, 40);
            AxisPen = new Pen(ColorExtenders.mixedColor(by, p, 40)) { DashStyle = DashStyle.Dot };
            DashedPen = new Pen(ColorExtenders.mixedColor(by, r, 40)) { DashStyle = DashStyle.Custom, DashPattern = new[] { 6f, 6f } };
            GuidePen = new Pen(ColorExtenders.mixedColor(by, s, 40));
            AccentPen = new Pen(ColorExtenders.mixedColor(by, x, 40));
            BorderPen = new Pen(Color.FromArgb(96, ColorExtenders.mixedColor(by, y, 40)));
            ColoringColumns = g.coloringColumns;
            SourceName = g.tabularColorPrmName;
            FinalColorParamName = g.finalColorPrmName;
            Skin skin = GridSkins.GetSkin(e);
            Color @do = skin[GridSkins.SkinGridRow].Color.ForeColor;
            Color dt;
            // Any grid row foreground other than white is replaced by the common window text
            // color, so the second pen set is based on white or window text.
            if (@do != Color.White) @do = commonSkin.Colors[CommonColors.WindowText];
            HeaderPen = new Pen(Color.FromArgb(96, @do));
            TextColor = ColorExtenders.mixedColor(@do, i, 40);
            ShadowColor = ColorExtenders.mixedColor(@do, n, 40);
            CursorPen = new Pen(ColorExtenders.mixedColor(@do, p, 40)) { DashStyle = DashStyle.Dot };
            FramePen = new Pen(ColorExtenders.mixedColor(@do, r, 40)) { DashStyle = DashStyle.Custom, DashPattern = new[] { 6f, 6f } };
            TrackPen = new Pen(ColorExtenders.mixedColor(@do, s, 40));
            WindowAccentPen = new Pen(ColorExtenders.mixedColor(@do, x, 40));
            OverlayPen = new Pen(Color.FromArgb(96, ColorExtenders.mixedColor(@do, y, 40)));
            // BorderPen2 takes the grid line back color unmixed.
            dt = skin[GridSkins.SkinGridLine].Color.BackColor;
            ActiveFilter = StringResolver.Decode("", 60726);
            BorderPen2 = new Pen(dt);
        }
        /// <summary>
        /// Присоединение рисователя грида по обработчику, определенному в вызывающем методе
        /// </summary>
        /// <param name="e">Объект грида</param>
        /// <param name="f">Объект, по которому отрисовывают.</param>
        /// <param name="g">Сессия.</param>
        string GetCellText(object e, RowCellCustomDrawEventArgs f, IDisposable g) { return customCell(e, f, ColumnValueArrays, ColumnParameter, ColumnFlags, CellSize, g); }
        /// <summary>
        /// When the int array g is given, the value is g[i] and counts as non-empty if non-zero; f
        /// is then ignored. Otherwise f is cast to the typed array matching returnType. A wrong
        /// array type throws InvalidCastException.
        /// </summary>
        Boolean IsNonEmptyValue(DevPrmInfo e, Array f, int[] g, int i, out Object n) {
            if (g != null) {
                n = g[i];
                return (int)n != 0;
            }
            switch (e.returnType) {
                case ReturnType.Boolean: n = ((bool[])f)[i]; return (Boolean)n;
                case ReturnType.TimeSpan: n = ((TimeSpan[])f)[i]; return (TimeSpan)n != TimeSpan.Zero;
                case ReturnType.Guid: n = ((Guid[])f)[i]; return (Guid)n != Guid.Empty;
                case ReturnType.DevAddress: n = ((Quadro<Guid>[])f)[i]; return (Quadro<Guid>)n != Quadro<Guid>.Empty;
                case ReturnType.String: { String k = ((string[])f)[i]; n = k; return !string.IsNullOrEmpty(k); }
                case ReturnType.Coordinates: n = ((Coordinates[])f)[i]; return (Coordinates)n != Coordinates.Empty;
                // Locations always count as non-empty, whatever their content.
                case ReturnType.location: n = ((Location[])f)[i]; return true;
                // Other types are boxed and passed to Convert.ToBoolean, so a double 0.0 is empty
                // and 2.5 is not.
                default: n = f.GetValue(i); return Convert.ToBoolean(n);
            }
        }
        #endregion
    }
}
