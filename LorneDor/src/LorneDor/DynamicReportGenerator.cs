/*
 * Builds a FastReport report layout in code for one of three dynamic report types and then
 * prepares it once for each device id. SetAdditionalSettings must run first: it stores page size,
 * margins, the checked field names, the footer logos and the version text that the layout code
 * reads. CreateDynamicReport loads one data storage for all ids and registers it under "Dynamic".
 * For each id it asks CreateSpecialPRMS to rebuild the page's bands from that device's column
 * tree, then calls Prepare in append mode so each device's output follows the previous one.
 * CreateBand turns column descriptions into text or picture cells, and three empty virtual hooks
 * let a subclass adjust the form, docking and image sizing.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.ModuleProviders;
using AGInterfaces.ReportDynamicData;
using FastReport;
using FastReport.Data;
using FastReport.Format;
using FastReport.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;

namespace LorneDor
{
    /// <summary>
    /// Report generator whose layout depends on the report type and on column band infos fetched
    /// for each device; the viewer, styles, time span, cancellation token and progress sink it uses
    /// are handed to the base constructor.
    /// </summary>
    public class DynamicReportGenerator : BasicReportGenerator
    {
        #region Enums

        /// <summary>
        /// Image sizing choices passed to SetSizeMode; this class never applies them itself.
        /// </summary>
        public enum SizeModeEnum
        {
            AutoSize,
            CenterImage,
            Zoom,
            // The UI part's names (026).
            Normal,
            StretchImage
        }

        /// <summary>
        /// Docking choices passed to SetDockStyle; only Fill, Left, Right and Top are used in this
        /// class.
        /// </summary>
        public enum DockStyleEnum
        {
            Fill,
            Left,
            Right,
            Top
        }

        #endregion


        #region Private Fields

        /// <summary>
        /// Page geometry in centimetres. These fields are static, so every instance shares the last
        /// values given to SetAdditionalSettings; page sizes and band widths are the values times
        /// 10, in millimetres.
        /// </summary>
        private static float pageWidthFl, pageHeightFl, leftMarginFl, rightMarginFl, topMarginFl, bottomMarginFl;
        /// <summary>
        /// Field names used to build the data band filter on every pass after the first; null or
        /// empty adds no extra condition.
        /// </summary>
        private List<string> checkedList;
        /// <summary>
        /// Largest rowCount among the current device's top-level band infos, or 1 when there are
        /// none. It is static, written by CreateSpecialPRMS and read by CreateBand to decide the
        /// vertical alignment of cells.
        /// </summary>
        private static int maxRowCount;
        /// <summary>
        /// Footer logos, put at the left and right of every page footer.
        /// </summary>
        private Image imageL;
        private Image imageR;
        private string productVersion;

        #endregion


        #region Translated Strings

        /// <summary>
        /// Localized texts used in report names, headers and band expressions. They are public
        /// statics set from outside; one left null becomes an empty piece in the string
        /// concatenations below.
        /// </summary>
        public static string str_DynamicTripReport,                         //"Произвольный отчёт времени стадий поведения";
                    str_DynamicTabularReport,                               //"Произвольный стандартный табличный отчёт";
                    str_DynamicFinalReport,                                 //"Произвольный графический отчёт";
                    str_Filter,                                             //"Фильтр";
                    str_SelectAll,                                          //"Выделить все";
                    str_ClearAll,                                           //"Снять все";
                    str_Cancel,                                             //"Отменить";
                    str_Trip,                                               //"Поездка";
                    str_NoData,                                             //"Нет данных";
                    str_TripInfo,                                           //"Заезд";
                    str_Model,                                              //"МОДЕЛЬ";
                    str_Created,                                            //"Создан";
                    str_Version,                                            //"Версия";
                    str_StageDesc,                                          //"Описание режима";
                    str_Status;                                             //"Статус";

        #endregion

        public DynamicReportGenerator(IAutoGRAPHShell baseShellProvider, AGStyleCollection styleCollection, ExportTrackSettings exportTrackSettings,
            ReportTimeSpan currTimeSpan = default(ReportTimeSpan), SourceInfo sourceInfo = null, IEnumerable<Guid> GUIDArray = null, IEnumerable<Guid> gfList = null,
            IEnumerable<Guid> mchpList = null, bool loadMaps = false, SourceType sourceType = SourceType.Man__Client, ReportProgress reportProgress = null, CancellationToken cancel = new CancellationToken())
            : base(baseShellProvider, styleCollection, exportTrackSettings, currTimeSpan, sourceInfo,
            GUIDArray, gfList, mchpList, loadMaps, sourceType, reportProgress, cancel)
        {
        }

        /// <summary>
        /// Stores the layout settings that CreateDynamicReport and CreateSpecialPRMS read later.
        /// Page and margin values are centimetres. Both logo arguments are cast to Image, so
        /// anything other than an Image or null makes this throw.
        /// </summary>
        public void SetAdditionalSettings(float pageWidth, float pageHeight, float leftMargin, float rightMargin, float topMargin, float bottomMargin,
            List<string> reportCheckedList, object logoLImage, object logoRImage, string productVersion)
        {
            // These assignments change the static fields, which affects every other generator
            // instance as well.
            pageWidthFl = pageWidth;
            pageHeightFl = pageHeight;
            leftMarginFl = leftMargin;
            rightMarginFl = rightMargin;
            topMarginFl = topMargin;
            bottomMarginFl = bottomMargin;

            // The list is kept by reference, so changes the caller makes later show up in the
            // filter built afterwards.
            checkedList = reportCheckedList;
            imageL = (Image)logoLImage;
            imageR = (Image)logoRImage;
            this.productVersion = productVersion;
        }

        /// <summary>
        /// Fills the report for every id in guidArray. The steps are: clear the report, copy
        /// styles, pick the special parameter type and the report name from reportItem.reportType,
        /// fetch one data storage, then for each id rebuild the layout and prepare it. The first id
        /// prepares from scratch and later ids append. Cancellation returns early before preparing,
        /// or stops the loop after a layout is built. A failed or aborted prepare is logged (unless
        /// cancelled) and rethrown.
        /// </summary>
        public void CreateDynamicReport(ReportItem reportItem, Report report, IEnumerable<Guid> guidArray, bool LoadMaps, int TripsSeparate,
            Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips = null)
        {
            // Clearing first makes the isFirstPage logic below correct, since CreateSpecialPRMS
            // creates page 0 only on the first pass.
            report.Clear();

            var dt = DateTime.Now;
            // Keeps nulls as nulls in expressions instead of converting them to default values.
            report.ConvertNulls = false;

            #region Styles

            // With no style collection nothing is copied, yet the layout code later looks up
            // styles by name, so those names must already be present in the report.
            if (styleCollection != null)
            {
                // Each lookup finds the style by its AGStyles name; a name missing from the
                // collection gives index -1 and the indexer call fails.
                Style dataCaption = styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Data_Caption.ToString())];
                Style data = styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Data.ToString())];
                Style evenData = styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Even_Data.ToString())];
                Style reportCaption = styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Report_Caption.ToString())];
                Style groupSmall = styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Group.ToString())];
                Style groupLarge = styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Group.ToString())];

                // The copied styles are added to the report so that bands and objects can refer to
                // them by name.
                report.Styles.AddRange(new Style[] {
                    dataCaption,
                    data,
                    evenData,
                    reportCaption,
                    groupLarge,
                    groupSmall});
            }

            #endregion

            // True only for the first device id; it decides whether the page and title are created
            // and whether Prepare appends.
            var isFirstPage = true;
            // Stays None for any report type outside the three cases below, and then the report
            // name is left unchanged.
            var def = DevPrmsType.None;

            // в зависимости от типа отчета выбираем значения спец. параметров
            switch (reportItem.reportType)
            {
                // Each case pairs a report type with its special parameter kind and sets the
                // report name, for example "<trip title>. <Created>: <timestamp>.".
                case ReportType.InnerTripReport:
                    def = DevPrmsType.DynamicTripReport;
                    report.ReportInfo.Name = str_DynamicTripReport + ". " + str_Created + ": " + dt.ToString() + ".";
                    break;
                case ReportType.InnerTabularReport:
                    def = DevPrmsType.DynamicTabularReport;
                    report.ReportInfo.Name = str_DynamicTabularReport + ". " + str_Created + ": " + dt.ToString() + ".";
                    break;
                case ReportType.InnerFinalReport:
                    def = DevPrmsType.DynamicFinalReport;
                    report.ReportInfo.Name = str_DynamicFinalReport + ". " + str_Created + ": " + dt.ToString() + ".";
                    break;
            }

            // Tells the shared export settings whether map images are wanted, before they are
            // passed to the data storage request.
            exportTrackSettings.NeedMaps = LoadMaps;

            //Формируем DataSet
            var dataStorage = baseShellProvider.Viewer.GetDataStorageForReport(new[] { def }, null, guidArray.ToArray(),
                sourceType, currTimeSpan, null, TripsSeparate, shareTrips, exportTrackSettings, ImagesSize.w100h72, ImagesSize.ml, null,
                null, null, null, cancel, reportProgress, true, false, null);

            // A cancelled request leaves the cleared report with only its styles and name set.
            if (cancel.IsCancellationRequested) return;

            // Only the first entry of the returned storage is used; its data list becomes the
            // "Dynamic" source for the whole report, covering all ids.
            var ds = dataStorage.FirstOrDefault();
            report.RegisterData(ds.Value.GetDataList(), "Dynamic");

            // Registered sources are not always enabled, so this one is switched on explicitly so
            // that it is loaded when the report is prepared.
            report.GetDataSource("Dynamic").Enabled = true;

            // Report parameters that carry the requested period bounds into expressions.
            report.SetParameterValue("periodBegin", currTimeSpan.startDateTime);
            report.SetParameterValue("periodEnd", currTimeSpan.endDateTime);

            //Формируем вспомогательные данные и заполняем отчет
            foreach (var guid in guidArray)
            {
                // Group info for this device and special parameter type; it is converted into band
                // infos that fit the printable width.
                var arr = baseShellProvider.Viewer.GetDevPrmsGroupInfoArray(guid, def, ImagesSize.ml);
                // The width argument is in millimetres: (page width minus both margins) in cm,
                // minus 6 cm for the trip report, times 10. For example, 29.7 wide with margins 2
                // and 1 gives 26.7 cm, or 207 mm for a trip report. The 6 cm matches the fixed 4
                // cm stage and 2 cm status columns that CreateSpecialPRMS adds.
                CreateSpecialPRMS(report, def, baseShellProvider.Viewer.GetDevPrmBands(arr, (pageWidthFl - leftMarginFl - rightMarginFl -
                    (reportItem.reportType == ReportType.InnerTripReport ? 6 : 0)) * 10), guid, reportItem, isFirstPage, dt);
                // Checked after the layout is built and before the costly prepare step, so a
                // cancel skips preparing this device and every later one.
                if (cancel.IsCancellationRequested) break;
                try
                {
                    // Runs before every prepare so that the report's script is compiled with the
                    // assembly references it needs.
                    AssembliesCorrection(report);
                    // Passing true from the second device on appends the new prepared pages to
                    // those already produced, rather than replacing them.
                    report.Prepare(!isFirstPage);

                    // Prepare can stop without an exception; that case is turned into an
                    // OperationCanceledException whose message tells a user cancel apart from a
                    // prepare error.
                    if (report.Aborted)
                    {
                        throw new OperationCanceledException(cancel.IsCancellationRequested
                            ? CodeResource.str_Canceled
                            : CodeResource.str_ReportPrepareError);
                    }
                }
                catch (Exception ex)
                {
                    // An exception after cancellation is expected, so only failures without a
                    // cancel are logged; in both cases it is rethrown to the caller.
                    if (!cancel.IsCancellationRequested)
                    {
                        baseShellProvider.Logger.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
                    }
                    throw;
                }
                // Set only after a successful prepare, so the next device reuses page 0 and
                // appends.
                isFirstPage = false;
            }
        }

        /// <summary>
        /// Rebuilds the whole band layout of page 0 for one device. It sets page geometry, the
        /// title (first pass only), page header and footer, and a group tree of main group, then
        /// trip group and sub group (or main group and sub group for the final report). It also
        /// sets a data band filtered to this device, a header row of column titles and a matching
        /// row of data cells placed left to right. Errors are logged and rethrown.
        /// </summary>
        private void CreateSpecialPRMS(Report report, DevPrmsType def, IEnumerable<AGBandInfo> prmBands, Guid guid, ReportItem reportItem,
            bool isFirstPage, DateTime dt)
        {
            try
            {
                List<AGBandInfo> bandInfoNames = prmBands.ToList();
                // Example: band infos with rowCount 1, 2 and 1 give 2; an empty list gives 1, so
                // CreateBand keeps centred alignment.
                maxRowCount = bandInfoNames.Any() ? bandInfoNames.Max(t => t.rowCount) : 1;

                #region Заполнение репортов

                GroupHeaderBand tripBand = null;

                report.ScriptLanguage = Language.CSharp;
                ReportPage page;
                // Page 0 is created once and then reused, because Prepare(true) keeps earlier
                // output and only the template is rebuilt.
                if (isFirstPage)
                {
                    page = new ReportPage() { Name = "Page" };
                    report.Pages.Add(page);
                }
                else
                {
                    page = (ReportPage)report.Pages[0];
                }

                #region Создание формы отчета
                // Subclass hook that runs before the page geometry and bands are set.
                CreateReportForm(report, reportItem, isFirstPage, checkedList);
                #endregion

                // Landscape whenever the width is greater than the height; equal sizes stay
                // portrait.
                page.Landscape = pageWidthFl > pageHeightFl;
                // Centimetre settings times 10 give millimetres, for example 21 becomes 210.
                page.PaperWidth = pageWidthFl * 10;
                page.PaperHeight = pageHeightFl * 10;
                page.LeftMargin = leftMarginFl * 10;
                page.RightMargin = rightMarginFl * 10;
                page.TopMargin = topMarginFl * 10;
                page.BottomMargin = bottomMarginFl * 10;
                // Drops the bands from the previous device so that groups and data bands are not
                // duplicated when this pass adds new ones.
                page.Bands.Clear();

                // Each appended device continues on the last prepared page instead of starting a
                // fresh one; the main group's StartNewPage still forces breaks for the trip and
                // tabular types.
                page.PrintOnPreviousPage = true;

                #region Заполнение заглавия

                // The title is built only on the first pass; on later passes the title created
                // then is hidden so that it prints only once.
                if (isFirstPage)
                {
                    page.ReportTitle = new ReportTitleBand();
                    page.ReportTitle.Name = "MyReportTitle";
                    page.ReportTitle.Height = Units.Centimeters * 2;
                    // Styles are looked up by name here and below ("ReportCaption",
                    // "ReportTitleStyle", "Picture", "TripNoData"); each must exist in the report
                    // or the index -1 lookup fails.
                    page.ReportTitle.ApplyStyle(report.Styles[report.Styles.IndexOf("ReportCaption")]);

                    TextObject reportTitle = new TextObject();
                    reportTitle.Name = "ReportCaption";
                    reportTitle.ApplyStyle(report.Styles[report.Styles.IndexOf("ReportTitleStyle")]);
                    reportTitle.Bounds = new RectangleF(0, 0, 0, Units.Centimeters * 2);
                    reportTitle.Text = reportItem.ReportName + "\r\n";
                    reportTitle.HorzAlign = HorzAlign.Center;
                    reportTitle.VertAlign = VertAlign.Center;
                    SetDockStyle(reportTitle, DockStyleEnum.Fill);
                    page.ReportTitle.Objects.Add(reportTitle);
                }
                else
                {
                    // Relies on the title object made on the first pass still being set on page 0.
                    page.ReportTitle.Visible = false;
                }

                #endregion

                #region Заполнение заголовка страницы

                // The header prints on odd pages, on even pages and also when a band is repeated,
                // so every page shows the report name and the creation and version line.
                page.PageHeader = new PageHeaderBand()
                {
                    Name = "myReportHeader",
                    Height = Units.Centimeters * 1,
                    PrintOn = PrintOn.OddPages | PrintOn.EvenPages | PrintOn.RepeatedBand
                };
                TextObject pHTitle = new TextObject()
                {
                    Name = "pHTitle",
                    Text = reportItem.ReportName + " "
                };
                SetDockStyle(pHTitle, DockStyleEnum.Left);
                pHTitle.HorzAlign = HorzAlign.Left;
                pHTitle.VertAlign = VertAlign.Center;
                pHTitle.Font = new Font("Arial", 7F);
                pHTitle.AutoWidth = true;
                page.PageHeader.Objects.Add(pHTitle);

                TextObject pHDate = new TextObject()
                {
                    Name = "dt",
                    Text = str_Created + ": " + dt.ToString() + ". " + str_Version + ": " + productVersion + ". " // Добавлен вывод версии продукта AutoGRAPH
                };
                SetDockStyle(pHDate, DockStyleEnum.Right);
                pHDate.HorzAlign = HorzAlign.Right;
                pHDate.VertAlign = VertAlign.Center;
                pHDate.Font = new Font("Arial", 7F);
                pHDate.TextColor = System.Drawing.Color.Gray;
                pHDate.AutoWidth = true;
                page.PageHeader.Objects.Add(pHDate);
                #endregion

                #region Создание подвала

                // The footer can grow to hold the logos at their natural size and stretches to the
                // bottom of the page.
                page.PageFooter = new PageFooterBand();
                page.PageFooter.Name = "pageFooter";
                page.PageFooter.CanGrow = true;
                page.PageFooter.CanShrink = true;
                page.PageFooter.GrowToBottom = true;
                page.PageFooter.Height = Units.Centimeters * 1f;

                PictureObject logoL = new PictureObject();
                logoL.Name = "logoL";
                SetDockStyle(logoL, DockStyleEnum.Left);
                logoL.Image = imageL;
                // SetSizeMode has no effect unless overridden, so the logo sizing here and below
                // depends on a subclass.
                SetSizeMode(logoL, SizeModeEnum.AutoSize);
                page.PageFooter.Objects.Add(logoL);

                PictureObject logoR = new PictureObject();
                logoR.Name = "logoR";
                SetDockStyle(logoR, DockStyleEnum.Right);
                logoR.Image = imageR;
                SetSizeMode(logoR, SizeModeEnum.AutoSize);
                page.PageFooter.Objects.Add(logoR);

                TextObject pageNT = new TextObject();
                pageNT.Name = "Page";
                // A FastReport system expression that prints the current page and the total page
                // count.
                pageNT.Text = "[PageNofM]";
                SetDockStyle(pageNT, DockStyleEnum.Fill);
                pageNT.HorzAlign = HorzAlign.Center;
                pageNT.VertAlign = VertAlign.Center;
                pageNT.Font = new Font("Arial", 10F);
                page.PageFooter.Objects.Add(pageNT);
                #endregion

                #region Создание бэндов

                DataBand dataBand;

                // Outer group that changes whenever the record's guid changes. It shows the device
                // picture and the model, and its outline entry reads "DisplayName - Model
                // (SerialNumber)".
                GroupHeaderBand mainBand = new GroupHeaderBand() { Name = "mainGroup" };
                mainBand.ApplyStyle(report.Styles[report.Styles.IndexOf("ReportCaption")]);
                mainBand.Height = Units.Centimeters * 2;
                // Group conditions and fields refer to the "NEW RECORD" source, not to the
                // "Dynamic" name registered in CreateDynamicReport.
                mainBand.Condition = "[NEW RECORD.guid]";
                mainBand.OutlineExpression = "[NEW RECORD.DisplayName] + \" - \" + [NEW RECORD.Model] + \" (\" + [NEW RECORD.SerialNumber] + \")\"";
                mainBand.SortOrder = FastReport.SortOrder.None;
                // Trip and tabular reports start each device on a new page; the final report lets
                // devices follow one another.
                mainBand.StartNewPage = !(reportItem.reportType == ReportType.InnerFinalReport);
                mainBand.CanGrow = true;
                mainBand.CanShrink = true;
                page.Bands.Add(mainBand);
                mainBand.GroupFooter = new GroupFooterBand();
                mainBand.GroupFooter.Name = "groupFooter";
                mainBand.GroupFooter.Height = Units.Centimeters * 0;

                GroupHeaderBand subGroupBand;
                // The final report has no trip level: the sub group sits directly under the main
                // group and grows with its contents. The other types add a trip group between
                // them.
                if (reportItem.reportType == ReportType.InnerFinalReport)
                {
                    subGroupBand = new GroupHeaderBand() { Name = "header" };
                    subGroupBand.ApplyStyle(report.Styles[report.Styles.IndexOf("ReportCaption")]);
                    subGroupBand.Height = Units.Centimeters * 1;
                    subGroupBand.Condition = "[NEW RECORD.guid]";
                    subGroupBand.CanGrow = true;
                    subGroupBand.CanShrink = true;
                    subGroupBand.SortOrder = FastReport.SortOrder.None;
                    mainBand.AddChild(subGroupBand);
                    subGroupBand.GroupFooter = new GroupFooterBand();
                    subGroupBand.GroupFooter.Name = "groupFooter";
                    subGroupBand.GroupFooter.Height = Units.Centimeters * 0.3f;
                }
                else
                {
                    // The trip level groups on guid as well. Its outline entry is the fixed "trip
                    // no data" text, and KeepWithData keeps the header on the same page as its
                    // first data row.
                    tripBand = new GroupHeaderBand() { Name = "group" };
                    tripBand.ApplyStyle(report.Styles[report.Styles.IndexOf("ReportCaption")]);
                    tripBand.Height = Units.Centimeters * 0.5f;
                    tripBand.Condition = "[NEW RECORD.guid]";
                    // Builds a quoted string literal, so the outline shows the two localized words
                    // rather than evaluating a field.
                    tripBand.OutlineExpression = "\"" + str_Trip + " " + str_NoData + "\"";
                    tripBand.SortOrder = FastReport.SortOrder.None;
                    tripBand.KeepWithData = true;
                    mainBand.AddChild(tripBand);
                    tripBand.GroupFooter = new GroupFooterBand();
                    tripBand.GroupFooter.Name = "tripGroupFooter";
                    tripBand.GroupFooter.Height = Units.Centimeters * 0;

                    subGroupBand = new GroupHeaderBand() { Name = "header" };
                    subGroupBand.ApplyStyle(report.Styles[report.Styles.IndexOf("ReportCaption")]);
                    // Column titles sit on the sub group header, so repeating it keeps them at the
                    // top of every page. The trip report makes it 2 cm tall to fit the trip number
                    // row above the titles.
                    subGroupBand.RepeatOnEveryPage = true;
                    subGroupBand.Height = reportItem.reportType == ReportType.InnerTripReport ? Units.Centimeters * 2 : Units.Centimeters * 1;
                    // For the trip report the sub group breaks whenever TotalCount() / MaxShare
                    // changes value, starting a new numbered trip block each time the running
                    // count passes a multiple of MaxShare.
                    if (def == DevPrmsType.DynamicTripReport)
                    {
                        // MaxShare is not defined in this class and has to be resolvable when the
                        // report expression is evaluated.
                        subGroupBand.Condition = "TotalCount() / MaxShare";
                        subGroupBand.OutlineExpression = "\"" + str_TripInfo + " N: \" + TotalCount() / MaxShare";
                    }
                    else
                    {
                        subGroupBand.Condition = "[NEW RECORD.guid]";
                    }
                    subGroupBand.CanGrow = true;
                    subGroupBand.CanShrink = true;
                    subGroupBand.SortOrder = FastReport.SortOrder.None;
                    tripBand.AddChild(subGroupBand);
                    subGroupBand.GroupFooter = new GroupFooterBand();
                    subGroupBand.GroupFooter.Name = "groupFooter";
                    subGroupBand.GroupFooter.Height = Units.Centimeters * 0.3f;
                }
                #region Создание бэнда данных

                dataBand = new DataBand();
                dataBand.Name = "data";
                dataBand.Height = Units.Centimeters * 2;
                // Binds the rows to the "NEW RECORD" data source; the same source name is used in
                // every expression below.
                dataBand.DataSource = report.GetDataSource("NEW RECORD");
                dataBand.CanGrow = true;
                dataBand.CanShrink = true;
                dataBand.GrowToBottom = true;
                dataBand.KeepChild = true;

                // Filter prefix, empty on the first pass and built from checkedList on later
                // passes.
                string filterSt = string.Empty;
                // Example with checkedList {"A","B"} on a later pass: "(Total(0, [NEW
                // RECORD.guid]) == 0 || ([NEW RECORD.A] == true || [NEW RECORD.B] == true)) && ",
                // followed by the guid test below.
                if (!isFirstPage)
                {
                    if (checkedList != null)
                    {
                        foreach (string str in checkedList)
                        {
                            if (!string.IsNullOrEmpty(filterSt))
                            {
                                filterSt += " || ";
                            }

                            filterSt = filterSt + "[NEW RECORD." + str + "] == true";
                        }

                        if (!string.IsNullOrEmpty(filterSt))
                        {
                            // The "Total(0, ...) == 0" alternative lets a row through when that
                            // total is zero, even if no checked field is true.
                            filterSt = "(Total(0, [NEW RECORD.guid]) == 0" + " || (" + filterSt + ")) && ";
                        }
                    }
                }

                // Every pass keeps only the rows of the current device, with the guid compared as
                // its string form.
                dataBand.Filter = filterSt + "[NEW RECORD.guid] == \"" + guid.ToString() + "\"";

                // Connects the data band to the innermost group header so that the group
                // conditions are evaluated over its rows.
                subGroupBand.Data = dataBand;

                #region Формирование графического отчета

                // The trip and final reports add a child band under each data row with a picture
                // taken from the PicConnectors field.
                if (def == DevPrmsType.DynamicTripReport || def == DevPrmsType.DynamicFinalReport)
                {
                    ChildBand eventBand = new ChildBand();
                    eventBand.Height = Units.Centimeters * 2;
                    eventBand.CanGrow = true;
                    eventBand.CanShrink = true;
                    dataBand.Child = eventBand;

                    PictureObject eventPicture = new PictureObject();
                    eventPicture.ApplyStyle(report.Styles[report.Styles.IndexOf("Picture")]);
                    eventPicture.Bounds = new RectangleF(0, 0, Units.Centimeters * 3, Units.Centimeters * 2);
                    eventPicture.DataColumn = "[NEW RECORD.PicConnectors]";
                    SetSizeMode(eventPicture, SizeModeEnum.AutoSize);
                    eventBand.Objects.Add(eventPicture);
                }

                #endregion

                // The device picture is docked at the left of the main group header and the model
                // text fills the rest; both read the current record's fields.
                PictureObject dictPicture = new PictureObject();
                dictPicture.ApplyStyle(report.Styles[report.Styles.IndexOf("ReportTitleStyle")]);
                dictPicture.Bounds = new RectangleF(0, 0, Units.Centimeters * 3, Units.Centimeters * 2);
                dictPicture.DataColumn = "[NEW RECORD.GuidDict]";
                SetDockStyle(dictPicture, DockStyleEnum.Left);
                SetSizeMode(dictPicture, SizeModeEnum.CenterImage);
                dictPicture.CanGrow = true;
                dictPicture.CanShrink = true;
                dictPicture.GrowToBottom = true;
                mainBand.Objects.Add(dictPicture);

                TextObject model = new TextObject();
                model.Name = "model";
                model.ApplyStyle(report.Styles[report.Styles.IndexOf("ReportTitleStyle")]);
                model.Bounds = new RectangleF(Units.Centimeters * 3, 0, Units.Centimeters * 5, Units.Centimeters * 2);
                model.Text = str_Model + ": [NEW RECORD.Model]";
                SetDockStyle(model, DockStyleEnum.Fill);
                model.HorzAlign = HorzAlign.Left;
                model.VertAlign = VertAlign.Center;
                model.Font = new Font("Arial", 14F, FontStyle.Bold);
                model.CanGrow = true;
                model.CanShrink = true;
                model.GrowToBottom = true;
                mainBand.Objects.Add(model);

                // Only the trip and tabular layouts have a trip group to hold this text.
                if (tripBand != null)
                {
                    TextObject noData = new TextObject();
                    noData.Name = "tripNoData";
                    noData.ApplyStyle(report.Styles[report.Styles.IndexOf("TripNoData")]);
                    noData.Bounds = new RectangleF(0, 0, Units.Centimeters * 5, Units.Centimeters * 1);
                    // The text is built from the NoData field and a quoted phrase made of the
                    // localized trip and no-data words.
                    noData.Text = "[NEW RECORD.NoData] ? \"" + str_Trip + " " + str_NoData + "\" : \"\"";
                    SetDockStyle(noData, DockStyleEnum.Fill);
                    noData.HorzAlign = HorzAlign.Left;
                    noData.VertAlign = VertAlign.Center;
                    tripBand.Objects.Add(noData);
                }

                // Only the trip report puts a trip number label, docked at the top, into the sub
                // group header. It uses the same expression as the group condition.
                if (def == DevPrmsType.DynamicTripReport)
                {
                    TextObject trip = new TextObject();
                    trip.Name = "tripNumber";
                    trip.ApplyStyle(report.Styles[report.Styles.IndexOf("TripNoData")]);
                    trip.Bounds = new RectangleF(0, 0, Units.Centimeters * 5, Units.Centimeters * 1);
                    trip.Text = "\"" + str_TripInfo + " N: \" + TotalCount() / MaxShare";
                    SetDockStyle(trip, DockStyleEnum.Top);
                    trip.HorzAlign = HorzAlign.Center;
                    trip.VertAlign = VertAlign.Center;
                    subGroupBand.Objects.Add(trip);
                }

                // at2 is the x of top-level header cells, at1 is the x of second-level header
                // cells and of data cells, and at3 is the y of header cells. For the trip report
                // at3 is 1 cm, which leaves room for the trip number label.
                float at1 = 0;
                float at2 = 0;
                float at3 = 0;
                if ((reportItem.reportType == ReportType.InnerTripReport))
                {
                    // Only the trip report shifts the column titles down.
                    at3 = Units.Centimeters * 1;
                }

                //Создаем заголовки граф
                if ((reportItem.reportType == ReportType.InnerTripReport))
                {
                    // Fixed stage description column for the trip report: a 4 cm title in the
                    // header and a 4 cm data cell bound to StageDesc.
                    subGroupBand.Objects.Add(
                        CreateBand(CellKind.Text, "expl", new RectangleF(at2, at3, Units.Centimeters * 4, Units.Centimeters * 1), str_StageDesc, true));
                    dataBand.Objects.Add(CreateBand(null, null,
                        CellKind.Column, "explData", new RectangleF(at2, 0, Units.Centimeters * 4, Units.Centimeters * 0.5f), "[NEW RECORD.StageDesc]", HAlignment.Center, true));
                    // Both cursors move together because this column has no second level.
                    at2 += Units.Centimeters * 4;
                    at1 += Units.Centimeters * 4;
                    subGroupBand.Objects.Add(CreateBand(CellKind.Text, "status", new RectangleF(at2, at3, Units.Centimeters * 2, Units.Centimeters * 1), str_Status, true));

                    // Status column: a 2 cm picture bound to the State field, using the "Picture"
                    // style on odd rows and "TranspPicture" on even rows.
                    PictureObject sPictureHeader = new PictureObject();
                    sPictureHeader.Name = "state";
                    sPictureHeader.DataColumn = "NEW RECORD.State";
                    SetSizeMode(sPictureHeader, SizeModeEnum.CenterImage);
                    sPictureHeader.CanGrow = true;
                    sPictureHeader.CanShrink = true;
                    sPictureHeader.GrowToBottom = true;

                    sPictureHeader.Style = "Picture";
                    sPictureHeader.EvenStyle = "TranspPicture";
                    sPictureHeader.Bounds = new RectangleF(at2, 0, Units.Centimeters * 2, Units.Centimeters * .5f);
                    dataBand.Objects.Add(sPictureHeader);

                    // After these two fixed columns both cursors stand at 6 cm, the same amount
                    // that was taken off the width passed to GetDevPrmBands.
                    at2 += Units.Centimeters * 2;
                    at1 += Units.Centimeters * 2;
                }

                // Places each top-level band info left to right. A parent with children gets a 0.5
                // cm title over 0.5 cm child titles; a band without children gets one 1 cm title
                // that fills both rows. Widths are in millimetres.
                foreach (AGBandInfo topLevelColumn in bandInfoNames)
                {
                    // The parent title spans its full width on the upper row, and at2 moves past
                    // it at once, while at1 then walks through the children.
                    if (topLevelColumn.children.Any())
                    {
                        subGroupBand.Objects.Add(
                            CreateBand(CellKind.Text, "Top_Column_" + topLevelColumn.name, new RectangleF(at2, at3, Units.Millimeters * topLevelColumn.width, Units.Centimeters * 0.5f), topLevelColumn.caption, false));
                        // at1 and at2 stay aligned only while a parent's width equals the sum of
                        // its children's widths; for example a 40 mm parent with children of 25
                        // and 15 mm moves both cursors by 40 mm.
                        at2 += Units.Millimeters * topLevelColumn.width;

                        foreach (AGBandInfo secondLevelColumn in topLevelColumn.children)
                        {
                            subGroupBand.Objects.Add(
                                CreateBand(CellKind.Text, "Top_Column_" + secondLevelColumn.name, new RectangleF(at1, at3 + Units.Centimeters * 0.5f, Units.Millimeters * secondLevelColumn.width, Units.Centimeters * 0.5f), secondLevelColumn.caption, true));
                            // One column gives a 1 cm data cell and two columns give a 0.5 cm cell
                            // showing both values. Other column counts get no data cell, but the
                            // cursor still moves past the width.
                            if (secondLevelColumn.columns.Count == 1)
                            {
                                AGColumnInfo ag0 = secondLevelColumn.columns[0];
                                dataBand.Objects.Add(CreateBand(ag0, null,
                                    CellKind.Column, "Column_" + ag0.prmInfo.name, new RectangleF(at1, 0, Units.Millimeters * secondLevelColumn.width, Units.Centimeters * 1), GetTextDataObjectExpression(ag0), ag0.hAlignment));
                            }
                            else if (secondLevelColumn.columns.Count == 2)
                            {
                                AGColumnInfo ag0 = secondLevelColumn.columns[0];
                                AGColumnInfo ag1 = secondLevelColumn.columns[1];
                                dataBand.Objects.Add(CreateBand(ag0, ag1,
                                    CellKind.Column, "Column_" + ag0.prmInfo.name, new RectangleF(at1, 0, Units.Millimeters * secondLevelColumn.width, Units.Centimeters * 0.5f), GetTextDataObjectExpression(ag0), ag0.hAlignment));
                            }
                            // Advances past this child whether or not a data cell was added.
                            at1 += Units.Millimeters * secondLevelColumn.width;
                        }
                        // A band with children is fully handled above, so the single-level code
                        // below is skipped.
                        continue;
                    }

                    // A band without children gets a title 1 cm tall, so it lines up with a parent
                    // title and child titles stacked above each other.
                    subGroupBand.Objects.Add(
                        CreateBand(CellKind.Text, "Top_Column_" + topLevelColumn.name, new RectangleF(at2, at3, Units.Millimeters * topLevelColumn.width, Units.Centimeters * 1), topLevelColumn.caption, true));
                    at2 += Units.Millimeters * topLevelColumn.width;
                    if (topLevelColumn.columns.Count == 1)
                    {
                        AGColumnInfo ag0 = topLevelColumn.columns[0];
                        dataBand.Objects.Add(CreateBand(ag0, null,
                            CellKind.Column, "Column_" + ag0.prmInfo.name, new RectangleF(at1, 0, Units.Millimeters * topLevelColumn.width, Units.Centimeters * 1), GetTextDataObjectExpression(ag0), ag0.hAlignment));
                    }
                    else if (topLevelColumn.columns.Count == 2)
                    {
                        AGColumnInfo ag0 = topLevelColumn.columns[0];
                        AGColumnInfo ag1 = topLevelColumn.columns[1];
                        dataBand.Objects.Add(CreateBand(ag0, ag1,
                            CellKind.Column, "Column_" + ag0.prmInfo.name,
                            new RectangleF(at1, 0, Units.Millimeters * topLevelColumn.width, Units.Centimeters * 0.5f), GetTextDataObjectExpression(ag0), ag0.hAlignment));
                    }
                    // Moves the data cursor by the same width as at2, so both stay in step for
                    // single-level columns.
                    at1 += Units.Millimeters * topLevelColumn.width;
                }

                #endregion

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                // Logs the full message and stack trace, then rethrows so that
                // CreateDynamicReport's caller sees the failure.
                baseShellProvider.Logger.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns the text expression for a column. For example, fieldName "Speed" gives
        /// "[Column_Speed]", or "[TextObject=Column_Speed]" when the column is a string whose
        /// format starts with "[TextObject=". Neither form carries the "NEW RECORD." prefix.
        /// </summary>
        private static string GetTextDataObjectExpression(AGColumnInfo column)
        {
            // The format is read before any null check, so a string column must have a non-null
            // format here.
            if (column.prmInfo.returnType == ReturnType.String && column.prmInfo.format.StartsWith("[TextObject="))
            {
                return "[TextObject=Column_" + column.fieldName + "]";
            }
            return "[" + "Column_" + column.fieldName + "]";
        }

        /// <summary>
        /// Makes one cell. A picture-typed first column gives a zoomed PictureObject. Anything else
        /// gives a TextObject whose text, alignment, number formats and style depend on the columns
        /// given and on cellKind: Text for header titles, Column for data cells.
        /// </summary>
        private Base CreateBand(AGColumnInfo column1, AGColumnInfo column2, CellKind cellKind, string columnName,
            RectangleF bounds, string text, HAlignment hAlignment, bool isNeedUnion = true)
        {
            Base resultBand = null;
            // если возвращаемый тип - картинка, то нужно создать PictureObject
            if (column1 != null && column1.prmInfo.returnType == ReturnType.PictureArrayTexture128x72)
            {
                // The picture reads its data column directly, with alternating Data and EvenData
                // styles.
                PictureObject obj = new PictureObject();
                obj.Bounds = bounds;
                obj.DataColumn = "NEW RECORD.Column_" + column1.fieldName;
                obj.Name = columnName;
                obj.GrowToBottom = true;
                obj.CanGrow = true;
                obj.CanShrink = true;
                obj.EvenStyle = "EvenData";
                SetSizeMode(obj, SizeModeEnum.Zoom);
                obj.Style = "Data";
                resultBand = obj;
            }
            else
            {
                // Text cells are always centred vertically unless the data cell rule below moves
                // them to the top.
                TextObject result = new TextObject();
                result.Name = columnName;
                result.Bounds = bounds;
                // With two columns the text joins their bracketed expressions with a plus sign
                // between them, for example "[Column_A]+[Column_B]"; otherwise the given text is
                // used.
                result.Text = column1 != null && column2 != null
                    ? GetTextDataObjectExpression(column1) + "+" + GetTextDataObjectExpression(column2)
                    : text;
                result.VertAlign = VertAlign.Center;
                switch (hAlignment)
                {
                    case HAlignment.Left:
                        result.HorzAlign = HorzAlign.Left;
                        break;
                    case HAlignment.Right:
                        result.HorzAlign = HorzAlign.Right;
                        break;
                    case HAlignment.Center:
                        result.HorzAlign = HorzAlign.Center;
                        break;
                }

                // A format is built only for a non-empty format string that does not start with
                // '['. Such strings are expression markers that GetTextDataObjectExpression
                // handles.
                CustomFormat format1 = null;
                CustomFormat format2 = null;
                if (column1 != null)
                {
                    // First() is safe here because IsNullOrEmpty has already excluded an empty
                    // format.
                    if (!string.IsNullOrEmpty(column1.prmInfo.format) && column1.prmInfo.format.First() != '[')
                    {
                        format1 = new CustomFormat() { Format = column1.prmInfo.format };
                    }
                }
                if (column2 != null)
                {
                    if (!string.IsNullOrEmpty(column2.prmInfo.format) && column2.prmInfo.format.First() != '[')
                    {
                        format2 = new CustomFormat() { Format = column2.prmInfo.format };
                    }
                }

                // Equal formats, including both null, are applied one per bracketed expression.
                // When only column1 exists its format is used. Two columns with different formats
                // get no custom format.
                if (CompareFormatStrings(format1, format2))
                {
                    if (format1 != null)
                    {
                        result.Formats[0] = format1;
                    }
                    if (format2 != null)
                    {
                        result.Formats.Add(format2);
                    }
                }
                else if (column2 == null)
                {
                    if (format1 != null)
                    {
                        result.Formats[0] = format1;
                    }
                }

                // Header titles use "ColumnNameHeader", and isNeedUnion decides whether they can
                // stretch to fill their band.
                if (cellKind == CellKind.Text)
                {
                    result.Style = "ColumnNameHeader";
                    result.CanGrow = isNeedUnion;
                    result.CanShrink = isNeedUnion;
                    result.GrowToBottom = isNeedUnion;
                }
                else if (cellKind == CellKind.Column)
                {
                    result.CanShrink = true;
                    result.CanGrow = true;
                    result.GrowToBottom = true;
                    result.Style = "Data";
                    result.EvenStyle = "EvenData";

                    // When another column has more rows, a single-row data cell aligns to the top
                    // so that it lines up with the first row of the taller cells, for example when
                    // maxRowCount is 2 and this column's rowCount is 1.
                    if (column1 != null && column2 == null &&
                        column1.rowCount == 1 && maxRowCount != 1)
                    {
                        result.VertAlign = VertAlign.Top;
                    }
                    // Null data prints as a space instead of being left empty.
                    result.NullValue = " ";
                }

                resultBand = result;
            }

            return resultBand;
        }

        /// <summary>
        /// Returns true when both formats are null or are the same object, false when only one is
        /// null, and otherwise compares their format strings.
        /// </summary>
        private static bool CompareFormatStrings(CustomFormat format1, CustomFormat format2)
        {
            if (ReferenceEquals(format1, format2)) return true;
            if (format1 == null || format2 == null) return false;
            return format1.Format == format2.Format;
        }

        /// <summary>
        /// Tells CreateBand whether it is building a header title or a data cell.
        /// </summary>
        private enum CellKind
        {
            Text,
            Column
        }

        /// <summary>
        /// Shortcut for header titles, with no columns and centred text.
        /// </summary>
        private Base CreateBand(CellKind cellKind, string columnName, RectangleF bounds, string text, bool isNeedUnion)
        {
            return CreateBand(null, null, cellKind, columnName, bounds, text, HAlignment.Center, isNeedUnion);
        }

        /// <summary>
        /// Empty here; a subclass can override it to add form elements before the page layout is
        /// built.
        /// </summary>
        protected virtual void CreateReportForm(Report report, ReportItem reportItem, bool isFirstPage, List<string> reportCheckedList)
        {
        }

        /// <summary>
        /// Does nothing in this class, so the dock choices passed in take effect only in an
        /// override.
        /// </summary>
        protected virtual void SetDockStyle(ReportComponentBase item, DockStyleEnum dockStyle)
        {
        }

        /// <summary>
        /// Does nothing in this class, so the image size modes passed in take effect only in an
        /// override.
        /// </summary>
        protected virtual void SetSizeMode(PictureObject item, SizeModeEnum sizeMode)
        {
        }
    }
}
