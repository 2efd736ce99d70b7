/*
 * Shows a diagnostic text panel for the device or group currently selected in the shell's viewer,
 * drawn over a black background with grid lines. Drawing goes to an off-screen BufferedGraphics
 * buffer. The constructor allocates it, Redraw fills it through DrawInfo and then calls Refresh,
 * and the Paint handler copies it to the screen. DrawInfo reads all of its data from
 * autoGraphShell and its viewer provider on every redraw and keeps none between calls. Text lines
 * are stacked by a running y offset that grows by 12 pixels per line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using ImageProperties = AGInterfaces.ImageProperties;


namespace AutoGRAPHShell.UI.Modules.GraphsViewer
{
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;
public partial class GraphsViewerPanel : ModuleControl
{
/// <summary>
/// Shared application context from BufferedGraphicsManager.Current, so the MaximumBuffer value set
/// in AllocateBuffer applies to every user of that context.
/// </summary>
private BufferedGraphicsContext graphicsContext;
/// <summary>
/// Off-screen surface that DrawInfo writes into and the Paint handler renders; it stays null when
/// allocation fails or in design mode, and both paths then draw nothing.
/// </summary>
private BufferedGraphics graphicsBuffer;
/// <summary>
/// Font for all text lines at 8 points, paired with the fixed 12-pixel line step used throughout
/// DrawInfo.
/// </summary>
private Font infoFont = new Font(StringDecoder.DecodeString("", 62910), 8f, FontStyle.Regular);
/// <summary>
/// Single pen reused for every grid line; DrawInfo switches it to Dash for some lines and must set
/// it back to Solid, or the next redraw's solid lines would come out dashed.
/// </summary>
private Pen gridPen;
/// <summary>
/// Source of the selected element, online info, module info and formatters; it must be set before
/// Redraw, because DrawInfo dereferences it without a null check.
/// </summary>
internal IAutoGRAPHShell autoGraphShell;
private IContainer components;
/// <summary>
/// Sets up owner-drawn, double-buffered painting and allocates the first buffer at the control's
/// current size.
/// </summary>
public GraphsViewerPanel()
{
InitializeComponent();
// In the designer the method returns early, which leaves gridPen and graphicsBuffer null, so Paint
// renders nothing.
if (base.DesignMode)
{
return;
}
// UserPaint with AllPaintingInWmPaint lets the control paint itself without a separate background
// erase, so the full-surface copy from the buffer does not flicker.
base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
gridPen = new Pen(Color.Silver);
gridPen.StartCap = LineCap.Round;
gridPen.EndCap = LineCap.Round;
graphicsContext = BufferedGraphicsManager.Current;
AllocateBuffer();
}
/// <summary>
/// Fills the buffer, and Refresh then invalidates and repaints at once, so GraphsViewerPanel_Paint
/// copies the new content straight away.
/// </summary>
internal void Redraw(IAutoGRAPHShell shell)
{
DrawInfo(graphicsBuffer);
base.Refresh();
}
/// <summary>
/// Replaces the off-screen buffer with one that matches the control's current width and height,
/// disposing the old one first.
/// </summary>
private void AllocateBuffer()
{
// The context gives a retained in-memory buffer only when the requested size fits under
// MaximumBuffer, so the maximum is kept one pixel larger than the control.
graphicsContext.MaximumBuffer = new Size(base.Width + 1, base.Height + 1);
if (graphicsBuffer != null)
{
graphicsBuffer.Dispose();
}
try
{
graphicsBuffer = graphicsContext.Allocate(base.CreateGraphics(), new Rectangle(0, 0, base.Width, base.Height));
}
catch
{
graphicsBuffer = null;
}
}
/// <summary>
/// Copies the whole prepared buffer onto the screen; no drawing happens here.
/// </summary>
private void GraphsViewerPanel_Paint(object sender, PaintEventArgs args)
{
if (graphicsBuffer != null)
{
graphicsBuffer.Render(args.Graphics);
}
}
/// <summary>
/// Draws the grid, then the element's images, alias and work zone, then node info, and then one
/// block per OnlineInfo covering module, sources, entry counts, times, coordinates, routes and
/// parameters.
/// </summary>
private void DrawInfo(BufferedGraphics buffer)
{
// A zero-sized control has nothing to draw into, so drawing is skipped.
if (base.Width == 0 || base.Height == 0)
{
return;
}
BufferedGraphics bufferedGraphics = buffer;
if (bufferedGraphics != null)
{
Graphics graphics = bufferedGraphics.Graphics;
graphics.FillRectangle(Brushes.Black, 0, 0, base.Width, base.Height);
float width = base.Width;
float margin = 16f;
// Bottom grid line sits 16 pixels above the lower edge; the top line and the inner lines are added
// only when enough height remains.
float bottomY = (float)base.Height - margin;
graphics.DrawLine(gridPen, 0f, bottomY, width, bottomY);
if (bottomY > margin)
{
float topY = margin;
float plotHeight = bottomY - topY;
float upperQuarterY = bottomY - 0.75f * plotHeight;
float middleY = bottomY - 0.5f * plotHeight;
float lowerQuarterY = bottomY - 0.25f * plotHeight;
graphics.DrawLine(gridPen, 0f, topY, width, topY);
// Example: Height 100 gives bottomY 84 and plotHeight 68, which is at least 64, so a solid middle
// line at 50 and dashed quarter lines at 33 and 67 are drawn. Height 70 gives plotHeight 38, so
// only a dashed middle line is drawn. Height 60 gives plotHeight 28, so only the top and bottom
// lines are drawn.
if (plotHeight >= 4f * margin)
{
graphics.DrawLine(gridPen, 0f, middleY, width, middleY);
gridPen.DashStyle = DashStyle.Dash;
graphics.DrawLine(gridPen, 0f, upperQuarterY, width, upperQuarterY);
graphics.DrawLine(gridPen, 0f, lowerQuarterY, width, lowerQuarterY);
gridPen.DashStyle = DashStyle.Solid;
}
else if (plotHeight >= 2f * margin)
{
gridPen.DashStyle = DashStyle.Dash;
graphics.DrawLine(gridPen, 0f, middleY, width, middleY);
gridPen.DashStyle = DashStyle.Solid;
}
}
// Each text line first adds 12 to y and then draws at the new value, so every block begins with a
// pre-increment rather than a trailing one.
float y = 0f;
Guid currentDSGroupOrDevice = ((IViewerProvider)autoGraphShell.Viewer).GetCurrentDSGroupOrDevice();
OnlineInfo onlineInfo = null;
OnlineInfo[] onlineInfoArray = ((IViewerProvider)autoGraphShell.Viewer).GetOnlineInfoArray(currentDSGroupOrDevice);
if (onlineInfoArray != null)
{
OnlineInfo[] infos = onlineInfoArray;
// Picks the entry with the latest LastUDT; on ties, the ascending order on sourceType descending
// means the lowest sourceType wins, then the highest binFormatType. An empty array gives null.
onlineInfo = infos.OrderBy((OnlineInfo e) => e.finalFields.LastUDT).ThenByDescending((OnlineInfo e) => e.sourceType).ThenBy((OnlineInfo e) => e.binFormatType).LastOrDefault();
}
ViewProperties groupOrElementProps = ((IViewerProvider)autoGraphShell.Viewer).GetGroupOrElementProps(ElementType.Device, currentDSGroupOrDevice, onlineInfo);
if (groupOrElementProps != null)
{
int imageWidth = 0;
int imageHeight = 0;
ImageAttributes imageAttributes = new ImageAttributes();
ColorMatrix colorMatrix = new ColorMatrix();
ImageProperties[] images = groupOrElementProps.images;
// All images are stacked at (1,1), leaving a one-pixel border; the width and height kept
// afterwards are those of the last image.
for (int i = 0; i < images.Length; i++)
{
ImageProperties imageProperties = images[i];
Image image = imageProperties.image;
// Locks on the Image instance so that other code locking the same image cannot use it while it is
// drawn.
lock (image)
{
ColorMatrix matrix = ((imageProperties.hue == ColorExtenders.noHue) ? colorMatrix : imageProperties.hue.getColorMatrix());
// Matrix33 scales alpha, so opaque 50 draws the image at half opacity. The shared identity matrix
// is rewritten on each pass, so its value carries over between images.
matrix.Matrix33 = imageProperties.opaque / 100f;
imageAttributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
graphics.DrawImage(image, new Rectangle(1, 1, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
imageWidth = image.Width;
imageHeight = image.Height;
}
}
// Example: a 32-pixel-high image gets a border covering 34 pixels, imageHeight becomes 34, y
// becomes 22, and the first text line lands at 34, just under the border. With no images, y starts
// at -12 and the first line lands at 0.
if (imageHeight > 0)
{
graphics.DrawRectangle(new Pen(groupOrElementProps.cursorColor), 0, 0, imageWidth + 1, imageHeight + 1);
imageHeight += 2;
}
y += (float)(imageHeight - 12);
if (!string.IsNullOrWhiteSpace(groupOrElementProps.alias))
{
graphics.DrawString(StringDecoder.DecodeString("", 58362) + groupOrElementProps.alias, infoFont, Brushes.Wheat, 0f, y += 12f);
}
if (groupOrElementProps.workZone != 0.0)
{
graphics.DrawString(StringDecoder.DecodeString("", 60029) + groupOrElementProps.workZone.ToString(), infoFont, Brushes.Wheat, 0f, y += 12f);
}
}
GroupOrElementInfo elementNodeInfo = autoGraphShell.GetElementNodeInfo(ElementType.Device, currentDSGroupOrDevice);
int? serialNumber = autoGraphShell.GetSerialNumber(currentDSGroupOrDevice);
if (elementNodeInfo != null)
{
graphics.DrawString(StringDecoder.DecodeString("", 63302) + elementNodeInfo.Type.ToString(), infoFont, Brushes.Lime, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 61008) + elementNodeInfo.Name, infoFont, Brushes.Lime, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 62829) + serialNumber, infoFont, Brushes.Lime, 0f, y += 12f);
// For device nodes, counts the direct children that are devices and those that are sessions; with
// null Children both counts are shown as 0.
if (elementNodeInfo.Type == GroupNodeType.Device)
{
y += 12f;
int deviceCount = 0;
int sessionCount = 0;
if (elementNodeInfo.Children != null)
{
GroupOrElementInfo[] children = elementNodeInfo.Children;
deviceCount = children.Count((GroupOrElementInfo e) => e.Type == GroupNodeType.Device);
GroupOrElementInfo[] nodeChildren = elementNodeInfo.Children;
sessionCount = nodeChildren.Count((GroupOrElementInfo e) => e.Type == GroupNodeType.Session);
}
graphics.DrawString(StringDecoder.DecodeString("", 58460) + deviceCount, infoFont, Brushes.PowderBlue, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 62294) + sessionCount, infoFont, Brushes.PowderBlue, 0f, y += 12f);
}
}
IDataViewerFormatters formatters = autoGraphShell.GetFormatters();
// Each online info gets its own block, so with several data sources the panel lists them one after
// another in array order, not in the order used to pick onlineInfo.
if (onlineInfoArray != null)
{
OnlineInfo[] infoArray = onlineInfoArray;
for (int index = 0; index < infoArray.Length; index++)
{
OnlineInfo info = infoArray[index];
ModuleInfo moduleInfo = autoGraphShell.GetModuleInfo(info.dataBaseGuid);
if (moduleInfo != null)
{
y += 12f;
graphics.DrawString(StringDecoder.DecodeString("", 59197), infoFont, Brushes.PowderBlue, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 57537) + moduleInfo.ModuleName + StringDecoder.DecodeString("", 58569) + info.dataBaseGuid + StringDecoder.DecodeString("", 61533), infoFont, Brushes.PowderBlue, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 59857) + moduleInfo.GroupName, infoFont, Brushes.PowderBlue, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 63228) + moduleInfo.Description, infoFont, Brushes.PowderBlue, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 63390) + moduleInfo.Name, infoFont, Brushes.PowderBlue, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 63374) + moduleInfo.Caption, infoFont, Brushes.PowderBlue, 0f, y += 12f);
}
y += 12f;
graphics.DrawString(StringDecoder.DecodeString("", 60975) + info.sourceType, infoFont, Brushes.Moccasin, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 60861) + info.binFormatType, infoFont, Brushes.Moccasin, 0f, y += 12f);
// The source list header and entries appear only when the array is non-empty; sourceInfoArray
// itself is read without a null check.
if (info.sourceInfoArray.Length != 0)
{
graphics.DrawString(StringDecoder.DecodeString("", 60099), infoFont, Brushes.Pink, 0f, y += 12f);
SourceInfo[] sourceInfoArray = info.sourceInfoArray;
foreach (SourceInfo sourceInfo in sourceInfoArray)
{
graphics.DrawString(StringDecoder.DecodeString("", 58456) + sourceInfo.fileName + StringDecoder.DecodeString("", 63692) + sourceInfo.fileLength + StringDecoder.DecodeString("", 63692) + sourceInfo.fileWriteDateTime.ToString(StringDecoder.DecodeString("", 59339)), infoFont, Brushes.Pink, 0f, y += 12f);
}
y += 12f;
}
graphics.DrawString(StringDecoder.DecodeString("", 63730), infoFont, Brushes.Red, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 60089) + info.finalFields.EntriesNum, infoFont, Brushes.Aquamarine, 0f, y += 12f);
if (info.finalFields.TypifiedEntriesNumArray != null)
{
// The array index is shifted by -2 to give the record type: index 0 maps to type -2, and index 3
// with count 5 is listed as type 1 with 5 entries. Zero counts are skipped.
int typeOffset = -2;
List<TextEntry> recordTypeCounts = new List<TextEntry>();
for (int entryIndex = 0; entryIndex < info.finalFields.TypifiedEntriesNumArray.Length; entryIndex++)
{
int count = info.finalFields.TypifiedEntriesNumArray[entryIndex];
if (count != 0)
{
int recordType = entryIndex + typeOffset;
recordTypeCounts.Add(new TextEntry(formatters.ToCustomString(recordType, StringDecoder.DecodeString("", 63532)), formatters.ToCustomString(recordType, StringDecoder.DecodeString("", 57429)), count));
}
}
if (recordTypeCounts.Count > 0)
{
y += 12f;
graphics.DrawString(StringDecoder.DecodeString("", 62222), infoFont, Brushes.Red, 0f, y += 12f);
// GroupBy keeps the order in which each FirstText first appears, and entries within a group stay
// in record-type order.
foreach (IGrouping<string, TextEntry> group in from e in recordTypeCounts
group e by e.FirstText)
{
graphics.DrawString(StringDecoder.DecodeString("", 58456) + group.Key + StringDecoder.DecodeString("", 58676), infoFont, Brushes.LimeGreen, 0f, y += 12f);
foreach (TextEntry entry in group)
{
graphics.DrawString(StringDecoder.DecodeString("", 60061) + entry.SecondText + StringDecoder.DecodeString("", 62244) + entry.Number, infoFont, Brushes.Aquamarine, 0f, y += 12f);
}
}
y += 12f;
}
}
if (info.finalFields.IsTrueTime)
{
graphics.DrawString(StringDecoder.DecodeString("", 63485) + info.finalFields.FirstDT, infoFont, Brushes.Orange, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 60690) + info.finalFields.LastDT, infoFont, Brushes.Orange, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 63719) + info.finalFields.TrackingTime.ToString(StringDecoder.DecodeString("", 59339)), infoFont, Brushes.Orange, 0f, y += 12f);
if (info.finalFields.IsTrueCoords)
{
graphics.DrawString(StringDecoder.DecodeString("", 58280) + info.finalFields.FirstCrdDT, infoFont, Brushes.Yellow, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 63419) + info.finalFields.LastCrdDT, infoFont, Brushes.Yellow, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 60826) + info.finalFields.CrdTrackingTime.ToString(StringDecoder.DecodeString("", 59339)), infoFont, Brushes.Yellow, 0f, y += 12f);
// A negative Course leaves out the course and speed part and shows only the coordinates.
if (info.finalFields.Course >= 0.0)
{
graphics.DrawString(StringDecoder.DecodeString("", 58153) + info.finalFields.Coords + StringDecoder.DecodeString("", 58777) + info.finalFields.Course.ToString(StringDecoder.DecodeString("", 62931)) + StringDecoder.DecodeString("", 59763) + info.finalFields.Speed.ToString(StringDecoder.DecodeString("", 62931)), infoFont, Brushes.Orange, 0f, y += 12f);
}
else
{
graphics.DrawString(StringDecoder.DecodeString("", 58153) + info.finalFields.Coords, infoFont, Brushes.Orange, 0f, y += 12f);
}
if (info.finalFields.TrailCoords != null)
{
y += 12f;
graphics.DrawString(StringDecoder.DecodeString("", 57544), infoFont, Brushes.Red, 0f, y += 12f);
int trailLength = info.finalFields.TrailCoords.Length;
// TrailCourse is read at the same index as TrailCoords, so it must hold at least as many items.
for (int trailIndex = 0; trailIndex < trailLength; trailIndex++)
{
graphics.DrawString(StringDecoder.DecodeString("", 60982) + info.finalFields.TrailCoords[trailIndex] + StringDecoder.DecodeString("", 58777) + info.finalFields.TrailCourse[trailIndex].ToString(StringDecoder.DecodeString("", 62931)), infoFont, Brushes.Orange, 0f, y += 12f);
}
}
if (info.finalFields.ParkTime > TimeSpan.Zero)
{
y += 12f;
if (info.finalFields.ParkTimeGreater)
{
graphics.DrawString(StringDecoder.DecodeString("", 62943) + info.finalFields.ParkTime.ToString(), infoFont, Brushes.Orange, 0f, y += 12f);
}
else
{
graphics.DrawString(StringDecoder.DecodeString("", 59589) + info.finalFields.ParkTime.ToString(), infoFont, Brushes.Orange, 0f, y += 12f);
}
}
if (info.finalFields.FlightTime > TimeSpan.Zero)
{
y += 12f;
if (info.finalFields.FlightTimeGreater)
{
graphics.DrawString(StringDecoder.DecodeString("", 63051) + info.finalFields.FlightTime.ToString(), infoFont, Brushes.Orange, 0f, y += 12f);
}
else
{
graphics.DrawString(StringDecoder.DecodeString("", 58841) + info.finalFields.FlightTime.ToString(), infoFont, Brushes.Orange, 0f, y += 12f);
}
}
if (info.finalFields.OnlineTripInfo != null)
{
y += 12f;
graphics.DrawString(StringDecoder.DecodeString("", 61468), infoFont, Brushes.Red, 0f, y += 12f);
TripInfo onlineTripInfo = info.finalFields.OnlineTripInfo;
graphics.DrawString(StringDecoder.DecodeString("", 61951) + onlineTripInfo.trackPoints.Length, infoFont, Brushes.Orange, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 57587) + onlineTripInfo.minCoords, infoFont, Brushes.Orange, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 61573) + onlineTripInfo.maxCoords, infoFont, Brushes.Orange, 0f, y += 12f);
}
}
else
{
graphics.DrawString(StringDecoder.DecodeString("", 58972), infoFont, Brushes.Yellow, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 60939), infoFont, Brushes.Yellow, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 60826) + info.finalFields.CrdTrackingTime.ToString(StringDecoder.DecodeString("", 59339)), infoFont, Brushes.Yellow, 0f, y += 12f);
}
// The route list depends only on the selected element, not on info, so the same routes are drawn
// in every online info block.
DevPrmsRouteInfo[] devPrmsRouteInfoArray = ((IViewerProvider)autoGraphShell.Viewer).GetDevPrmsRouteInfoArray(currentDSGroupOrDevice);
if (devPrmsRouteInfoArray != null && devPrmsRouteInfoArray.Any())
{
y += 12f;
graphics.DrawString(StringDecoder.DecodeString("", 63239), infoFont, Brushes.Red, 0f, y += 12f);
DevPrmsRouteInfo[] routes = devPrmsRouteInfoArray;
for (int routeIndex = 0; routeIndex < routes.Length; routeIndex++)
{
DevPrmsRouteInfo routeInfo = routes[routeIndex];
graphics.DrawString(string.Format(StringDecoder.DecodeString("", 60484), routeInfo.caption, (routeInfo.geoFences != null) ? routeInfo.geoFences.Length : 0), infoFont, Brushes.LimeGreen, 0f, y += 12f);
}
}
// Without finalParams the rest of this info's block is skipped and the loop moves to the next
// online info.
if (info.finalParams == null)
{
continue;
}
y += 12f;
graphics.DrawString(StringDecoder.DecodeString("", 57694), infoFont, Brushes.Red, 0f, y += 12f);
DevPrmsGroupInfo[] devPrmsGroupInfoArray = autoGraphShell.Viewer.GetDevPrmsGroupInfoArray(currentDSGroupOrDevice, DevPrmsType.Value, ImagesSize.Middle);
if (devPrmsGroupInfoArray == null)
{
continue;
}
DevPrmsGroupInfo[] groups = devPrmsGroupInfoArray;
foreach (DevPrmsGroupInfo devPrmsGroupInfo in groups)
{
// A bare parameter in the top-level array is drawn as a single line; any other entry is a group
// whose caption is followed by its members.
if (devPrmsGroupInfo is DevPrmInfo devPrmInfo)
{
// Values are looked up by the parameter name joined with its addValueType; parameters absent from
// finalParams are skipped silently.
if (!info.finalParams.TryGetValue(devPrmInfo.name + StringDecoder.DecodeString("", 60882) + devPrmInfo.addValueType.ToString(), out var paramValue))
{
continue;
}
try
{
graphics.DrawString(string.Format(StringDecoder.DecodeString("", 62307), devPrmInfo.caption, formatters.ToCustomString(paramValue, devPrmInfo.format), devPrmInfo.unit), infoFont, Brushes.LimeGreen, 0f, y += 12f);
continue;
}
catch (Exception ex)
{
graphics.DrawString(devPrmInfo.caption + StringDecoder.DecodeString("", 61083) + ex.Message + StringDecoder.DecodeString("", 60915), infoFont, Brushes.LimeGreen, 0f, y += 12f);
continue;
}
}
graphics.DrawString(devPrmsGroupInfo.caption, infoFont, Brushes.Aquamarine, 0f, y += 12f);
DevPrmInfo[] devPrmInfoArray = devPrmsGroupInfo.devPrmInfoArray;
foreach (DevPrmInfo groupMemberInfo in devPrmInfoArray)
{
if (info.finalParams.TryGetValue(groupMemberInfo.name + StringDecoder.DecodeString("", 60882) + groupMemberInfo.addValueType.ToString(), out var groupMemberValue))
{
try
{
graphics.DrawString(string.Format(StringDecoder.DecodeString("", 58920), groupMemberInfo.caption, formatters.ToCustomString(groupMemberValue, groupMemberInfo.format), groupMemberInfo.unit), infoFont, Brushes.LimeGreen, 0f, y += 12f);
}
catch (Exception groupMemberError)
{
graphics.DrawString(StringDecoder.DecodeString("", 58456) + groupMemberInfo.caption + StringDecoder.DecodeString("", 61083) + groupMemberError.Message + StringDecoder.DecodeString("", 60915), infoFont, Brushes.LimeGreen, 0f, y += 12f);
}
}
}
}
}
else
{
graphics.DrawString(StringDecoder.DecodeString("", 58006), infoFont, Brushes.Orange, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 57519), infoFont, Brushes.Orange, 0f, y += 12f);
graphics.DrawString(StringDecoder.DecodeString("", 57845) + info.finalFields.TrackingTime.ToString(StringDecoder.DecodeString("", 59339)), infoFont, Brushes.Orange, 0f, y += 12f);
}
}
}
}
}
/// <summary>
/// Disposes the designer container when it exists; the buffer, pen and font are not released here.
/// </summary>
protected override void Dispose(bool disposing)
{
if (disposing && components != null)
{
components.Dispose();
}
base.Dispose(disposing);
}
/// <summary>
/// Hooks up the Paint and Resize handlers, so painting depends on this call running before the
/// constructor's own setup.
/// </summary>
private void InitializeComponent()
{
((ISupportInitialize)this).BeginInit();
base.SuspendLayout();
base.AutoScaleDimensions = new SizeF(6f, 13f);
base.AutoScaleMode = AutoScaleMode.Font;
base.Name = StringDecoder.DecodeString("", 58265);
this.RightToLeft = RightToLeft.No;
this.Text = StringDecoder.DecodeString("", 58548);
this.Paint += GraphsViewerPanel_Paint;
this.Resize += GraphsViewerPanel_Resize;
((ISupportInitialize)this).EndInit();
base.ResumeLayout(performLayout: false);
}
}
}
