/*
 * Edits one fill through a paged dialog with a live preview, handling five kinds: solid, linear
 * gradient, path gradient, hatch and glass. A five-slot array holds one working fill per kind, in
 * the same order as the pages. Assigning Fill stores the object in its slot, copies its settings
 * into that page's controls and selects the page. Selecting a page makes that slot's fill current
 * and repaints. Each editor control's handler writes its value straight into its slot's fill and
 * repaints the preview, which draws whichever fill is current.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using FastReport;
using FastReport.Forms;
using FastReport.Controls;
using FastReport.Utils;

/// <summary>
/// Dialog that edits one FillBase. It keeps one working fill per page so that switching pages keeps
/// each kind's settings, and whichever fill is current is returned through Fill.
/// </summary>
internal class FillEditorForm : BaseDialogForm
{
  /// <summary>
  /// The fill that is current and returned by Fill. When it is one of the five handled kinds,
  /// UpdateControls has also stored it in its slot, so it is the same object the page's handlers
  /// modify. An unhandled kind is kept here but never reaches a slot.
  /// </summary>
  private FillBase fill;
  /// <summary>
  /// The slot order must match both the order the pages are added to pageControl and the
  /// ActivePageIndex values in UpdateControls. PageSelected uses the page index directly as an
  /// index into this array.
  /// </summary>
  private FillBase[] fills;
  /// <summary>
  /// Re-entry guard for pageControl_PageSelected. Assigning Fill sets ActivePageIndex, and if that
  /// raises PageSelected again, this flag stops the nested call.
  /// </summary>
  private bool updating;
  private IContainer components;
  private PageControlPage pageSolid;
  private PageControlPage pageLinearGradient;
  private GroupBox gbLinearColors;
  private ColorComboBox cbEndColor;
  private Label lblEndColor;
  private ColorComboBox cbStartColor;
  private Label lblStartColor;
  private GroupBox gbAngle;
  private AngleDial angleDial;
  private GroupBox gbLinearOptions;
  private TrackBar tbContrast;
  private Label lblContrast;
  private Label lblFocus;
  private TrackBar tbFocus;
  private GroupBox gbSolid;
  private ColorComboBox cbSolidColor;
  private Label lblSolidColor;
  private PageControlPage pagePathGradient;
  private GroupBox gbShape;
  private RadioButton rbRectangular;
  private RadioButton rbElliptic;
  private GroupBox gbPathColors;
  private ColorComboBox cbEdgeColor;
  private Label lblEdgeColor;
  private ColorComboBox cbCenterColor;
  private Label lblCenterColor;
  private PageControlPage pageHatch;
  private GroupBox gbHatchStyle;
  private GroupBox gbHatchColors;
  private ColorComboBox cbHatchBackColor;
  private Label lblHatchBackColor;
  private ColorComboBox cbHatchForeColor;
  private Label lblHatchForeColor;
  private FillEditorForm.FillPreviewPanel pnlPreview;
  private PageControl pageControl;
  private PageControlPage pageGlass;
  private GroupBox gbGlass;
  private ColorComboBox cbGlassColor;
  private Label lblGlassColor;
  private CheckBox cbGlassHatch;
  private HatchStyleComboBox cbHatchStyle;
  private TrackBar tbBlend;
  private Label lblBlend;

  /// <summary>
  /// Each typed property maps to one fixed slot: 0 solid, 1 linear gradient, 2 path gradient, 3
  /// hatch, 4 glass. The getter uses an as-cast, so a slot holding another kind would yield null
  /// rather than throw.
  /// </summary>
  private SolidFill Solid
  {
    get
    {
      return this.fills[0] as SolidFill;
    }
    set
    {
      this.fills[0] = value;
    }
  }

  private LinearGradientFill LinearGradient
  {
    get
    {
      return this.fills[1] as LinearGradientFill;
    }
    set
    {
      this.fills[1] = value;
    }
  }

  private PathGradientFill PathGradient
  {
    get
    {
      return this.fills[2] as PathGradientFill;
    }
    set
    {
      this.fills[2] = value;
    }
  }

  private HatchFill Hatch
  {
    get
    {
      return this.fills[3] as HatchFill;
    }
    set
    {
      this.fills[3] = value;
    }
  }

  private GlassFill Glass
  {
    get
    {
      return this.fills[4] as GlassFill;
    }
    set
    {
      this.fills[4] = value;
    }
  }

  public FillBase Fill
  {
    get
    {
      return this.fill;
    }
    // Assigning Fill places the given object into its kind's slot, so the dialog edits that object
    // directly rather than a copy made here.
    set
    {
      this.fill = value;
      this.UpdateControls();
    }
  }

  private void CreateFills()
  {
    // Solid starts as Silver only so that its icon is drawn visibly. It is reset to Transparent at
    // the end of this method.
    this.fills = new FillBase[5]
    {
      new SolidFill(Color.Silver),
      new LinearGradientFill(),
      new PathGradientFill(),
      new HatchFill(),
      new GlassFill()
    };
    // The bitmap is 32x32 and the rectangle is 0..31, so the black outline lands on the last pixel
    // row and column instead of falling outside the image.
    Rectangle rectangle = new Rectangle(0, 0, 31, 31);
    // Icons are added in slot order, so image i belongs to slot i. The ImageIndex assignments
    // below rely on that to pair each page with its kind's icon.
    ImageList imageList = new ImageList();
    imageList.ImageSize = new Size(32, 32);
    imageList.ColorDepth = ColorDepth.Depth24Bit;
    FillBase[] fillArray = this.fills;
    for (int index = 0; index < fillArray.Length; index++)
    {
      FillBase fillBase = fillArray[index];
      Bitmap image = new Bitmap(32, 32);
      using (Graphics graphics = Graphics.FromImage(image))
      {
        // The brush is built for the same 31x31 area as the outline, so a gradient spans the whole
        // icon. The using block disposes the brush after each icon.
        using (System.Drawing.Brush brush = fillBase.CreateBrush(new RectangleF(0.0f, 0.0f, 31f, 31f)))
        {
          graphics.FillRectangle(brush, rectangle);
          graphics.DrawRectangle(Pens.Black, rectangle);
        }
      }
      // The second argument is the colour the image list treats as transparent.
      imageList.Images.Add(image, Color.Transparent);
    }
    this.pageControl.Images = imageList;
    this.pageSolid.ImageIndex = 0;
    this.pageLinearGradient.ImageIndex = 1;
    this.pagePathGradient.ImageIndex = 2;
    this.pageHatch.ImageIndex = 3;
    this.pageGlass.ImageIndex = 4;
    // A transparent solid fill is what the preview shows as a checkerboard.
    this.Solid.Color = Color.Transparent;
  }

  private void UpdateControls()
  {
    // Each branch stores the fill in its slot before copying values to the controls. Control
    // events that fire during the copy then write to the same object. A null Fill, or a type not
    // listed here, leaves the controls and page unchanged.
    if (this.Fill is SolidFill)
    {
      this.Solid = this.Fill as SolidFill;
      this.cbSolidColor.Color = this.Solid.Color;
      this.pageControl.ActivePageIndex = 0;
      return;
    }
    if (this.Fill is LinearGradientFill)
    {
      this.LinearGradient = this.Fill as LinearGradientFill;
      this.cbStartColor.Color = this.LinearGradient.StartColor;
      this.cbEndColor.Color = this.LinearGradient.EndColor;
      // Focus and Contrast are fractions mapped onto a 0..100 track bar; for example, 0.35 becomes
      // 35. A value outside 0..1 falls outside the bar's range, and TrackBar rejects it.
      this.tbFocus.Value = (int) Math.Round((double) (this.LinearGradient.Focus * 100f));
      // Assigning a track bar raises ValueChanged only when its value changes, and the handler
      // then stores the rounded fraction. For example, a Contrast of 0.333 shows as 33 and is
      // written back as 0.33.
      this.tbContrast.Value = (int) Math.Round((double) (this.LinearGradient.Contrast * 100f));
      this.angleDial.Angle = this.LinearGradient.Angle;
      this.pageControl.ActivePageIndex = 1;
    }
    else if (this.Fill is PathGradientFill)
    {
      this.PathGradient = this.Fill as PathGradientFill;
      this.cbCenterColor.Color = this.PathGradient.CenterColor;
      this.cbEdgeColor.Color = this.PathGradient.EdgeColor;
      // Changing Checked raises rbShape_CheckedChanged, which recomputes Style from rbElliptic, so
      // the style written back matches the one read here.
      this.rbElliptic.Checked = this.PathGradient.Style == PathGradientStyle.Elliptic;
      this.rbRectangular.Checked = this.PathGradient.Style == PathGradientStyle.Rectangular;
      this.pageControl.ActivePageIndex = 2;
    }
    else if (this.Fill is HatchFill)
    {
      this.Hatch = this.Fill as HatchFill;
      this.cbHatchForeColor.Color = this.Hatch.ForeColor;
      this.cbHatchBackColor.Color = this.Hatch.BackColor;
      this.cbHatchStyle.HatchStyle = this.Hatch.Style;
      this.pageControl.ActivePageIndex = 3;
    }
    else
    {
      if (!(this.Fill is GlassFill))
        return;
      this.Glass = this.Fill as GlassFill;
      this.cbGlassColor.Color = this.Glass.Color;
      // Blend uses the same 0..1 to 0..100 mapping as Focus and Contrast.
      this.tbBlend.Value = (int) Math.Round((double) (this.Glass.Blend * 100f));
      // If Checked changes, CheckedChanged copies the same value back into Glass.Hatch.
      this.cbGlassHatch.Checked = this.Glass.Hatch;
      this.pageControl.ActivePageIndex = 4;
    }
  }

  /// <summary>
  /// This must run after InitializeComponent, because it overwrites the texts of controls created
  /// there.
  /// </summary>
  public override void Localize()
  {
    base.Localize();
    // All dialog, page, group and label texts are read from one resource section. Some controls
    // share a key, so the three colour groups, for instance, show the same caption.
    MyRes myRes = new MyRes(ResourceStringTable.GetString(21493));
    this.Text = myRes.Get("");
    this.pageSolid.Text = myRes.Get(ResourceStringTable.GetString(21650));
    this.pageLinearGradient.Text = myRes.Get(ResourceStringTable.GetString(21652));
    this.pagePathGradient.Text = myRes.Get(ResourceStringTable.GetString(21512));
    this.pageHatch.Text = myRes.Get(ResourceStringTable.GetString(21563));
    this.pageGlass.Text = myRes.Get(ResourceStringTable.GetString(21538));
    this.gbSolid.Text = myRes.Get(ResourceStringTable.GetString(21526));
    this.lblSolidColor.Text = myRes.Get(ResourceStringTable.GetString(21526));
    this.gbLinearColors.Text = myRes.Get(ResourceStringTable.GetString(21565));
    this.lblStartColor.Text = myRes.Get(ResourceStringTable.GetString(21474));
    this.lblEndColor.Text = myRes.Get(ResourceStringTable.GetString(21535));
    this.gbLinearOptions.Text = myRes.Get(ResourceStringTable.GetString(21499));
    this.lblFocus.Text = myRes.Get(ResourceStringTable.GetString(21491));
    this.lblContrast.Text = myRes.Get(ResourceStringTable.GetString(21540));
    this.gbAngle.Text = myRes.Get(ResourceStringTable.GetString(21587));
    this.gbPathColors.Text = myRes.Get(ResourceStringTable.GetString(21565));
    this.lblCenterColor.Text = myRes.Get(ResourceStringTable.GetString(21558));
    this.lblEdgeColor.Text = myRes.Get(ResourceStringTable.GetString(21572));
    this.gbShape.Text = myRes.Get(ResourceStringTable.GetString(21618));
    this.rbElliptic.Text = myRes.Get(ResourceStringTable.GetString(21637));
    this.rbRectangular.Text = myRes.Get(ResourceStringTable.GetString(21693));
    this.gbHatchColors.Text = myRes.Get(ResourceStringTable.GetString(21565));
    this.lblHatchForeColor.Text = myRes.Get(ResourceStringTable.GetString(21620));
    this.lblHatchBackColor.Text = myRes.Get(ResourceStringTable.GetString(21602));
    this.gbHatchStyle.Text = myRes.Get(ResourceStringTable.GetString(21656));
    this.gbGlass.Text = myRes.Get(ResourceStringTable.GetString(21499));
    this.lblGlassColor.Text = myRes.Get(ResourceStringTable.GetString(21526));
    this.lblBlend.Text = myRes.Get(ResourceStringTable.GetString(21589));
    this.cbGlassHatch.Text = myRes.Get(ResourceStringTable.GetString(21583));
  }

  private void pageControl_PageSelected(object sender, EventArgs e)
  {
    if (this.updating)
      return;
    this.updating = true;
    // This relies on the page order matching the fills array order.
    int index = this.pageControl.ActivePageIndex;
    // The slot's fill keeps edits made on that page earlier, so switching back restores them, and
    // UpdateControls reloads the page's controls from it.
    this.Fill = this.fills[index];
    // The Fill setter does not repaint, so the preview is refreshed here to show the newly
    // selected kind.
    this.pnlPreview.Refresh();
    this.updating = false;
  }

  private void pnlPreview_Paint(object sender, PaintEventArgs e)
  {
    // With a null Fill neither branch below runs, and only the border is drawn.
    Graphics graphics = e.Graphics;
    // Glass is drawn through its own Draw call rather than through a single brush, so it takes a
    // separate path from the other fills.
    if (this.Fill is GlassFill)
    {
      // Glass paints itself over the whole panel area, so this branch creates and disposes no
      // brush.
      this.Fill.Draw(new FRPaintEventArgs(graphics, 1f, 1f, null), new RectangleF(0.0f, 0.0f, (float) this.pnlPreview.Width, (float) this.pnlPreview.Height));
    }
    else if (this.Fill != null)
    {
      System.Drawing.Brush brush;
      // A fully transparent solid fill would paint nothing, so a checkerboard is shown in its
      // place to make the transparency visible.
      if (this.Fill is SolidFill && (this.Fill as SolidFill).Color == Color.Transparent)
        brush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.White, Color.Gainsboro);
      else
        brush = this.Fill.CreateBrush(new RectangleF(0.0f, 0.0f, (float) this.pnlPreview.Width, (float) this.pnlPreview.Height));
      // The brush was built for the panel's own rectangle, so a gradient spans the full panel, 323
      // by 56 as laid out in InitializeComponent.
      graphics.FillRectangle(brush, 0, 0, this.pnlPreview.Width, this.pnlPreview.Height);
      // Both branches create a new brush on every paint, so it is disposed here.
      brush.Dispose();
    }
    // The border is drawn after the fill so it stays visible. It uses Width - 1 and Height - 1
    // because DrawRectangle covers the right and bottom edge pixels.
    graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, this.pnlPreview.Width - 1, this.pnlPreview.Height - 1);
  }

  private void RefreshPreview()
  {
    // Refresh invalidates and repaints at once, so the preview follows a slider while it is being
    // dragged.
    this.pnlPreview.Refresh();
  }

  /// <summary>
  /// Every editor handler writes into the typed slot for its page, then repaints. The cast always
  /// succeeds because slots only ever hold fills of their own kind.
  /// </summary>
  private void cbSolidColor_ColorSelected(object sender, EventArgs e)
  {
    this.Solid.Color = this.cbSolidColor.Color;
    this.RefreshPreview();
  }

  private void cbStartColor_ColorSelected(object sender, EventArgs e)
  {
    this.LinearGradient.StartColor = this.cbStartColor.Color;
    this.RefreshPreview();
  }

  private void cbEndColor_ColorSelected(object sender, EventArgs e)
  {
    this.LinearGradient.EndColor = this.cbEndColor.Color;
    this.RefreshPreview();
  }

  private void tbFocus_ValueChanged(object sender, EventArgs e)
  {
    // A bar position of 35 stores a Focus of 0.35. The bar's 0..100 range keeps the value within
    // 0..1.
    this.LinearGradient.Focus = (float) this.tbFocus.Value / 100f;
    this.RefreshPreview();
  }

  private void tbContrast_ValueChanged(object sender, EventArgs e)
  {
    // Same mapping as Focus: a bar at 80 stores 0.8.
    this.LinearGradient.Contrast = (float) this.tbContrast.Value / 100f;
    this.RefreshPreview();
  }

  private void angleDial_AngleChanged(object sender, EventArgs e)
  {
    this.LinearGradient.Angle = this.angleDial.Angle;
    this.RefreshPreview();
  }

  private void cbCenterColor_ColorSelected(object sender, EventArgs e)
  {
    this.PathGradient.CenterColor = this.cbCenterColor.Color;
    this.RefreshPreview();
  }

  private void cbEdgeColor_ColorSelected(object sender, EventArgs e)
  {
    this.PathGradient.EdgeColor = this.cbEdgeColor.Color;
    this.RefreshPreview();
  }

  /// <summary>
  /// This handler is shared by both radio buttons and fires for the one being unchecked as well. It
  /// reads rbElliptic each time, so either event yields the same style.
  /// </summary>
  private void rbShape_CheckedChanged(object sender, EventArgs e)
  {
    this.PathGradient.Style = this.rbElliptic.Checked ? PathGradientStyle.Elliptic : PathGradientStyle.Rectangular;
    this.RefreshPreview();
  }

  private void cbHatchForeColor_ColorSelected(object sender, EventArgs e)
  {
    this.Hatch.ForeColor = this.cbHatchForeColor.Color;
    this.RefreshPreview();
  }

  private void cbHatchBackColor_ColorSelected(object sender, EventArgs e)
  {
    this.Hatch.BackColor = this.cbHatchBackColor.Color;
    this.RefreshPreview();
  }

  private void cbHatchStyle_HatchStyleChanged(object sender, EventArgs e)
  {
    this.Hatch.Style = this.cbHatchStyle.HatchStyle;
    this.RefreshPreview();
  }

  private void cbGlassColor_ColorSelected(object sender, EventArgs e)
  {
    this.Glass.Color = this.cbGlassColor.Color;
    this.RefreshPreview();
  }

  private void tbBlend_ValueChanged(object sender, EventArgs e)
  {
    // Same mapping: a bar at 50 stores a Blend of 0.5.
    this.Glass.Blend = (float) this.tbBlend.Value / 100f;
    this.RefreshPreview();
  }

  private void cbGlassHatch_CheckedChanged(object sender, EventArgs e)
  {
    this.Glass.Hatch = this.cbGlassHatch.Checked;
    this.RefreshPreview();
  }

  /// <summary>
  /// CreateFills must run before anything reads the typed slots, which happens when Fill is
  /// assigned or a control event fires.
  /// </summary>
  public FillEditorForm()
  {
    // CreateFills assigns icons to pageControl and its pages, so it also needs the controls
    // created here first.
    this.InitializeComponent();
    this.CreateFills();
    // Until a caller assigns Fill, fill stays null, so the preview shows only its border.
    this.Localize();
  }

  protected override void Dispose(bool disposing)
  {
    // The components container is released only on an explicit dispose, and the base form is
    // always called afterwards.
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Pages are added to pageControl in the order solid, linear gradient, path gradient, hatch,
  /// glass, which is the order the fills array and the ActivePageIndex values rely on. Each
  /// editor's change event is wired to the handler for its slot, and the three track bars run from
  /// 0 to 100. Localize later replaces the texts set here. Each SetChildIndex call moves a control
  /// to the front, so the OK and Cancel buttons end up above the page control and preview.
  /// </summary>
  private void InitializeComponent()
  {
    this.pageSolid = new PageControlPage();
    this.gbSolid = new GroupBox();
    this.cbSolidColor = new ColorComboBox();
    this.lblSolidColor = new Label();
    this.pageLinearGradient = new PageControlPage();
    this.gbLinearOptions = new GroupBox();
    this.tbContrast = new TrackBar();
    this.lblContrast = new Label();
    this.lblFocus = new Label();
    this.tbFocus = new TrackBar();
    this.gbAngle = new GroupBox();
    this.angleDial = new AngleDial();
    this.gbLinearColors = new GroupBox();
    this.cbEndColor = new ColorComboBox();
    this.lblEndColor = new Label();
    this.cbStartColor = new ColorComboBox();
    this.lblStartColor = new Label();
    this.pagePathGradient = new PageControlPage();
    this.gbShape = new GroupBox();
    this.rbRectangular = new RadioButton();
    this.rbElliptic = new RadioButton();
    this.gbPathColors = new GroupBox();
    this.cbEdgeColor = new ColorComboBox();
    this.lblEdgeColor = new Label();
    this.cbCenterColor = new ColorComboBox();
    this.lblCenterColor = new Label();
    this.pageHatch = new PageControlPage();
    this.gbHatchStyle = new GroupBox();
    this.cbHatchStyle = new HatchStyleComboBox();
    this.gbHatchColors = new GroupBox();
    this.cbHatchBackColor = new ColorComboBox();
    this.lblHatchBackColor = new Label();
    this.cbHatchForeColor = new ColorComboBox();
    this.lblHatchForeColor = new Label();
    this.pnlPreview = new FillEditorForm.FillPreviewPanel();
    this.pageControl = new PageControl();
    this.pageGlass = new PageControlPage();
    this.gbGlass = new GroupBox();
    this.tbBlend = new TrackBar();
    this.cbGlassColor = new ColorComboBox();
    this.lblBlend = new Label();
    this.lblGlassColor = new Label();
    this.cbGlassHatch = new CheckBox();
    this.pageSolid.SuspendLayout();
    this.gbSolid.SuspendLayout();
    this.pageLinearGradient.SuspendLayout();
    this.gbLinearOptions.SuspendLayout();
    ((ISupportInitialize) this.tbContrast).BeginInit();
    ((ISupportInitialize) this.tbFocus).BeginInit();
    this.gbAngle.SuspendLayout();
    this.gbLinearColors.SuspendLayout();
    this.pagePathGradient.SuspendLayout();
    this.gbShape.SuspendLayout();
    this.gbPathColors.SuspendLayout();
    this.pageHatch.SuspendLayout();
    this.gbHatchStyle.SuspendLayout();
    this.gbHatchColors.SuspendLayout();
    this.pageControl.SuspendLayout();
    this.pageGlass.SuspendLayout();
    this.gbGlass.SuspendLayout();
    ((ISupportInitialize) this.tbBlend).BeginInit();
    this.SuspendLayout();
    this.btnOk.Location = new Point(352, 288);
    this.btnCancel.Location = new Point(432, 288);
    this.pageSolid.BackColor = SystemColors.Window;
    this.pageSolid.Controls.Add(this.gbSolid);
    this.pageSolid.Dock = DockStyle.Fill;
    this.pageSolid.Location = new Point(139, 1);
    this.pageSolid.Name = ResourceStringTable.GetString(22380);
    this.pageSolid.Size = new Size(356, 262);
    this.pageSolid.TabIndex = 2;
    this.pageSolid.Text = ResourceStringTable.GetString(22372);
    this.gbSolid.Controls.Add(this.cbSolidColor);
    this.gbSolid.Controls.Add(this.lblSolidColor);
    this.gbSolid.Location = new Point(16, 12);
    this.gbSolid.Name = ResourceStringTable.GetString(22242);
    this.gbSolid.Size = new Size(324, 164);
    this.gbSolid.TabIndex = 3;
    this.gbSolid.TabStop = false;
    this.gbSolid.Text = ResourceStringTable.GetString(21675);
    this.cbSolidColor.Color = Color.Transparent;
    this.cbSolidColor.Location = new Point(108, 20);
    this.cbSolidColor.Name = ResourceStringTable.GetString(22300);
    this.cbSolidColor.Size = new Size(70, 21);
    this.cbSolidColor.TabIndex = 3;
    this.cbSolidColor.ColorSelected += new EventHandler(this.cbSolidColor_ColorSelected);
    this.lblSolidColor.AutoSize = true;
    this.lblSolidColor.Location = new Point(8, 24);
    this.lblSolidColor.Name = ResourceStringTable.GetString(22286);
    this.lblSolidColor.Size = new Size(32, 13);
    this.lblSolidColor.TabIndex = 2;
    this.lblSolidColor.Text = ResourceStringTable.GetString(22059);
    this.pageLinearGradient.BackColor = SystemColors.Window;
    this.pageLinearGradient.Controls.Add(this.gbLinearOptions);
    this.pageLinearGradient.Controls.Add(this.gbAngle);
    this.pageLinearGradient.Controls.Add(this.gbLinearColors);
    this.pageLinearGradient.Dock = DockStyle.Fill;
    this.pageLinearGradient.Location = new Point(139, 1);
    this.pageLinearGradient.Name = ResourceStringTable.GetString(22149);
    this.pageLinearGradient.Size = new Size(356, 262);
    this.pageLinearGradient.TabIndex = 2;
    this.pageLinearGradient.Text = ResourceStringTable.GetString(22204);
    this.gbLinearOptions.Controls.Add(this.tbContrast);
    this.gbLinearOptions.Controls.Add(this.lblContrast);
    this.gbLinearOptions.Controls.Add(this.lblFocus);
    this.gbLinearOptions.Controls.Add(this.tbFocus);
    this.gbLinearOptions.Location = new Point(16, 96);
    this.gbLinearOptions.Name = ResourceStringTable.GetString(22188);
    this.gbLinearOptions.Size = new Size(192, 80);
    this.gbLinearOptions.TabIndex = 5;
    this.gbLinearOptions.TabStop = false;
    this.gbLinearOptions.Text = ResourceStringTable.GetString(22130);
    this.tbContrast.AutoSize = false;
    this.tbContrast.Location = new Point(104, 48);
    this.tbContrast.Maximum = 100;
    this.tbContrast.Name = ResourceStringTable.GetString(22122);
    this.tbContrast.Size = new Size(81, 20);
    this.tbContrast.TabIndex = 0;
    this.tbContrast.TickFrequency = 25;
    this.tbContrast.ValueChanged += new EventHandler(this.tbContrast_ValueChanged);
    this.lblContrast.AutoSize = true;
    this.lblContrast.Location = new Point(8, 48);
    this.lblContrast.Name = ResourceStringTable.GetString(22168);
    this.lblContrast.Size = new Size(49, 13);
    this.lblContrast.TabIndex = 2;
    this.lblContrast.Text = ResourceStringTable.GetString(22158);
    this.lblFocus.AutoSize = true;
    this.lblFocus.Location = new Point(8, 24);
    this.lblFocus.Name = ResourceStringTable.GetString(22236);
    this.lblFocus.Size = new Size(35, 13);
    this.lblFocus.TabIndex = 2;
    this.lblFocus.Text = ResourceStringTable.GetString(22221);
    this.tbFocus.AutoSize = false;
    this.tbFocus.Location = new Point(104, 24);
    this.tbFocus.Maximum = 100;
    this.tbFocus.Name = ResourceStringTable.GetString(22215);
    this.tbFocus.Size = new Size(81, 20);
    this.tbFocus.TabIndex = 0;
    this.tbFocus.TickFrequency = 25;
    this.tbFocus.ValueChanged += new EventHandler(this.tbFocus_ValueChanged);
    this.gbAngle.Controls.Add(this.angleDial);
    this.gbAngle.Location = new Point(216, 12);
    this.gbAngle.Name = ResourceStringTable.GetString(22256);
    this.gbAngle.Size = new Size(124, 164);
    this.gbAngle.TabIndex = 4;
    this.gbAngle.TabStop = false;
    this.gbAngle.Text = ResourceStringTable.GetString(22365);
    this.angleDial.Angle = 0;
    this.angleDial.BackColor = SystemColors.Window;
    this.angleDial.Tracking = false;
    this.angleDial.Location = new Point(12, 20);
    this.angleDial.Name = ResourceStringTable.GetString(22359);
    this.angleDial.ShowTicks = true;
    this.angleDial.Size = new Size(100, 130);
    this.angleDial.TabIndex = 0;
    this.angleDial.Text = ResourceStringTable.GetString(22337);
    this.angleDial.AngleChanged += new EventHandler(this.angleDial_AngleChanged);
    this.gbLinearColors.Controls.Add(this.cbEndColor);
    this.gbLinearColors.Controls.Add(this.lblEndColor);
    this.gbLinearColors.Controls.Add(this.cbStartColor);
    this.gbLinearColors.Controls.Add(this.lblStartColor);
    this.gbLinearColors.Location = new Point(16, 12);
    this.gbLinearColors.Name = ResourceStringTable.GetString(22387);
    this.gbLinearColors.Size = new Size(192, 80);
    this.gbLinearColors.TabIndex = 3;
    this.gbLinearColors.TabStop = false;
    this.gbLinearColors.Text = ResourceStringTable.GetString(21675);
    this.cbEndColor.Color = Color.Transparent;
    this.cbEndColor.Location = new Point(108, 44);
    this.cbEndColor.Name = ResourceStringTable.GetString(22430);
    this.cbEndColor.Size = new Size(70, 21);
    this.cbEndColor.TabIndex = 3;
    this.cbEndColor.ColorSelected += new EventHandler(this.cbEndColor_ColorSelected);
    this.lblEndColor.AutoSize = true;
    this.lblEndColor.Location = new Point(8, 48);
    this.lblEndColor.Name = ResourceStringTable.GetString(22412);
    this.lblEndColor.Size = new Size(25, 13);
    this.lblEndColor.TabIndex = 2;
    this.lblEndColor.Text = ResourceStringTable.GetString(22450);
    this.cbStartColor.Color = Color.Transparent;
    this.cbStartColor.Location = new Point(108, 20);
    this.cbStartColor.Name = ResourceStringTable.GetString(21978);
    this.cbStartColor.Size = new Size(70, 21);
    this.cbStartColor.TabIndex = 3;
    this.cbStartColor.ColorSelected += new EventHandler(this.cbStartColor_ColorSelected);
    this.lblStartColor.AutoSize = true;
    this.lblStartColor.Location = new Point(8, 24);
    this.lblStartColor.Name = ResourceStringTable.GetString(21966);
    this.lblStartColor.Size = new Size(31, 13);
    this.lblStartColor.TabIndex = 2;
    this.lblStartColor.Text = ResourceStringTable.GetString(22002);
    this.pagePathGradient.BackColor = SystemColors.Window;
    this.pagePathGradient.Controls.Add(this.gbShape);
    this.pagePathGradient.Controls.Add(this.gbPathColors);
    this.pagePathGradient.Dock = DockStyle.Fill;
    this.pagePathGradient.Location = new Point(139, 1);
    this.pagePathGradient.Name = ResourceStringTable.GetString(22004);
    this.pagePathGradient.Size = new Size(356, 262);
    this.pagePathGradient.TabIndex = 2;
    this.pagePathGradient.Text = ResourceStringTable.GetString(21997);
    this.gbShape.Controls.Add(this.rbRectangular);
    this.gbShape.Controls.Add(this.rbElliptic);
    this.gbShape.Location = new Point(16, 96);
    this.gbShape.Name = ResourceStringTable.GetString(22047);
    this.gbShape.Size = new Size(324, 80);
    this.gbShape.TabIndex = 5;
    this.gbShape.TabStop = false;
    this.gbShape.Text = ResourceStringTable.GetString(22027);
    this.rbRectangular.AutoSize = true;
    this.rbRectangular.Location = new Point(12, 44);
    this.rbRectangular.Name = ResourceStringTable.GetString(22029);
    this.rbRectangular.Size = new Size(73, 17);
    this.rbRectangular.TabIndex = 0;
    this.rbRectangular.TabStop = true;
    this.rbRectangular.Text = ResourceStringTable.GetString(22077);
    this.rbRectangular.UseVisualStyleBackColor = true;
    this.rbRectangular.CheckedChanged += new EventHandler(this.rbShape_CheckedChanged);
    this.rbElliptic.AutoSize = true;
    this.rbElliptic.Location = new Point(12, 20);
    this.rbElliptic.Name = ResourceStringTable.GetString(21816);
    this.rbElliptic.Size = new Size(54, 17);
    this.rbElliptic.TabIndex = 0;
    this.rbElliptic.TabStop = true;
    this.rbElliptic.Text = ResourceStringTable.GetString(21802);
    this.rbElliptic.UseVisualStyleBackColor = true;
    this.rbElliptic.CheckedChanged += new EventHandler(this.rbShape_CheckedChanged);
    this.gbPathColors.Controls.Add(this.cbEdgeColor);
    this.gbPathColors.Controls.Add(this.lblEdgeColor);
    this.gbPathColors.Controls.Add(this.cbCenterColor);
    this.gbPathColors.Controls.Add(this.lblCenterColor);
    this.gbPathColors.Location = new Point(16, 12);
    this.gbPathColors.Name = ResourceStringTable.GetString(21794);
    this.gbPathColors.Size = new Size(324, 80);
    this.gbPathColors.TabIndex = 3;
    this.gbPathColors.TabStop = false;
    this.gbPathColors.Text = ResourceStringTable.GetString(21675);
    this.cbEdgeColor.Color = Color.Transparent;
    this.cbEdgeColor.Location = new Point(108, 44);
    this.cbEdgeColor.Name = ResourceStringTable.GetString(21676);
    this.cbEdgeColor.Size = new Size(70, 21);
    this.cbEdgeColor.TabIndex = 3;
    this.cbEdgeColor.ColorSelected += new EventHandler(this.cbEdgeColor_ColorSelected);
    this.lblEdgeColor.AutoSize = true;
    this.lblEdgeColor.Location = new Point(8, 48);
    this.lblEdgeColor.Name = ResourceStringTable.GetString(21715);
    this.lblEdgeColor.Size = new Size(31, 13);
    this.lblEdgeColor.TabIndex = 2;
    this.lblEdgeColor.Text = ResourceStringTable.GetString(21698);
    this.cbCenterColor.Color = Color.Transparent;
    this.cbCenterColor.Location = new Point(108, 20);
    this.cbCenterColor.Name = ResourceStringTable.GetString(21701);
    this.cbCenterColor.Size = new Size(70, 21);
    this.cbCenterColor.TabIndex = 3;
    this.cbCenterColor.ColorSelected += new EventHandler(this.cbCenterColor_ColorSelected);
    this.lblCenterColor.AutoSize = true;
    this.lblCenterColor.Location = new Point(8, 24);
    this.lblCenterColor.Name = ResourceStringTable.GetString(21881);
    this.lblCenterColor.Size = new Size(40, 13);
    this.lblCenterColor.TabIndex = 2;
    this.lblCenterColor.Text = ResourceStringTable.GetString(21870);
    this.pageHatch.BackColor = SystemColors.Window;
    this.pageHatch.Controls.Add(this.gbHatchStyle);
    this.pageHatch.Controls.Add(this.gbHatchColors);
    this.pageHatch.Dock = DockStyle.Fill;
    this.pageHatch.Location = new Point(139, 1);
    this.pageHatch.Name = ResourceStringTable.GetString(21863);
    this.pageHatch.Size = new Size(356, 262);
    this.pageHatch.TabIndex = 2;
    this.pageHatch.Text = ResourceStringTable.GetString(21919);
    this.gbHatchStyle.Controls.Add(this.cbHatchStyle);
    this.gbHatchStyle.Location = new Point(16, 96);
    this.gbHatchStyle.Name = ResourceStringTable.GetString(21853);
    this.gbHatchStyle.Size = new Size(324, 80);
    this.gbHatchStyle.TabIndex = 5;
    this.gbHatchStyle.TabStop = false;
    this.gbHatchStyle.Text = ResourceStringTable.GetString(21832);
    this.cbHatchStyle.DrawMode = DrawMode.OwnerDrawFixed;
    this.cbHatchStyle.DropDownStyle = ComboBoxStyle.DropDownList;
    this.cbHatchStyle.FormattingEnabled = true;
    this.cbHatchStyle.IntegralHeight = false;
    this.cbHatchStyle.ItemHeight = 24;
    this.cbHatchStyle.Location = new Point(12, 20);
    this.cbHatchStyle.Name = ResourceStringTable.GetString(21826);
    this.cbHatchStyle.Size = new Size(300, 30);
    this.cbHatchStyle.TabIndex = 0;
    this.cbHatchStyle.HatchStyleChanged += new EventHandler(this.cbHatchStyle_HatchStyleChanged);
    this.gbHatchColors.Controls.Add(this.cbHatchBackColor);
    this.gbHatchColors.Controls.Add(this.lblHatchBackColor);
    this.gbHatchColors.Controls.Add(this.cbHatchForeColor);
    this.gbHatchColors.Controls.Add(this.lblHatchForeColor);
    this.gbHatchColors.Location = new Point(16, 12);
    this.gbHatchColors.Name = ResourceStringTable.GetString(21738);
    this.gbHatchColors.Size = new Size(324, 80);
    this.gbHatchColors.TabIndex = 3;
    this.gbHatchColors.TabStop = false;
    this.gbHatchColors.Text = ResourceStringTable.GetString(21675);
    this.cbHatchBackColor.Color = Color.Transparent;
    this.cbHatchBackColor.Location = new Point(108, 44);
    this.cbHatchBackColor.Name = ResourceStringTable.GetString(21732);
    this.cbHatchBackColor.Size = new Size(70, 21);
    this.cbHatchBackColor.TabIndex = 3;
    this.cbHatchBackColor.ColorSelected += new EventHandler(this.cbHatchBackColor_ColorSelected);
    this.lblHatchBackColor.AutoSize = true;
    this.lblHatchBackColor.Location = new Point(8, 48);
    this.lblHatchBackColor.Name = ResourceStringTable.GetString(21770);
    this.lblHatchBackColor.Size = new Size(29, 13);
    this.lblHatchBackColor.TabIndex = 2;
    this.lblHatchBackColor.Text = ResourceStringTable.GetString(21905);
    this.cbHatchForeColor.Color = Color.Transparent;
    this.cbHatchForeColor.Location = new Point(108, 20);
    this.cbHatchForeColor.Name = ResourceStringTable.GetString(21908);
    this.cbHatchForeColor.Size = new Size(70, 21);
    this.cbHatchForeColor.TabIndex = 3;
    this.cbHatchForeColor.ColorSelected += new EventHandler(this.cbHatchForeColor_ColorSelected);
    this.lblHatchForeColor.AutoSize = true;
    this.lblHatchForeColor.Location = new Point(8, 24);
    this.lblHatchForeColor.Name = ResourceStringTable.GetString(21946);
    this.lblHatchForeColor.Size = new Size(29, 13);
    this.lblHatchForeColor.TabIndex = 2;
    this.lblHatchForeColor.Text = ResourceStringTable.GetString(21928);
    this.pnlPreview.Location = new Point(168, 203);
    this.pnlPreview.Name = ResourceStringTable.GetString(21923);
    this.pnlPreview.Size = new Size(323, 56);
    this.pnlPreview.TabIndex = 3;
    this.pnlPreview.Paint += new PaintEventHandler(this.pnlPreview_Paint);
    this.pageControl.Controls.Add(this.pageSolid);
    this.pageControl.Controls.Add(this.pageLinearGradient);
    this.pageControl.Controls.Add(this.pagePathGradient);
    this.pageControl.Controls.Add(this.pageHatch);
    this.pageControl.Controls.Add(this.pageGlass);
    this.pageControl.Location = new Point(12, 12);
    this.pageControl.Name = ResourceStringTable.GetString(22454);
    this.pageControl.SelectorWidth = 139;
    this.pageControl.Size = new Size(496, 264);
    this.pageControl.TabIndex = 4;
    this.pageControl.Text = ResourceStringTable.GetString(22445);
    this.pageControl.PageSelected += new EventHandler(this.pageControl_PageSelected);
    this.pageGlass.BackColor = SystemColors.Window;
    this.pageGlass.Controls.Add(this.gbGlass);
    this.pageGlass.Controls.Add(this.cbGlassHatch);
    this.pageGlass.Dock = DockStyle.Fill;
    this.pageGlass.Location = new Point(139, 1);
    this.pageGlass.Name = ResourceStringTable.GetString(22488);
    this.pageGlass.Size = new Size(356, 262);
    this.pageGlass.TabIndex = 3;
    this.pageGlass.Text = ResourceStringTable.GetString(22328);
    this.gbGlass.Controls.Add(this.tbBlend);
    this.gbGlass.Controls.Add(this.cbGlassColor);
    this.gbGlass.Controls.Add(this.lblBlend);
    this.gbGlass.Controls.Add(this.lblGlassColor);
    this.gbGlass.Location = new Point(16, 12);
    this.gbGlass.Name = ResourceStringTable.GetString(22322);
    this.gbGlass.Size = new Size(324, 80);
    this.gbGlass.TabIndex = 4;
    this.gbGlass.TabStop = false;
    this.gbGlass.Text = ResourceStringTable.GetString(22130);
    this.tbBlend.AutoSize = false;
    this.tbBlend.Location = new Point(104, 48);
    this.tbBlend.Maximum = 100;
    this.tbBlend.Name = ResourceStringTable.GetString(22307);
    this.tbBlend.Size = new Size(81, 20);
    this.tbBlend.TabIndex = 6;
    this.tbBlend.TickFrequency = 25;
    this.tbBlend.ValueChanged += new EventHandler(this.tbBlend_ValueChanged);
    this.cbGlassColor.Color = Color.Transparent;
    this.cbGlassColor.Location = new Point(108, 20);
    this.cbGlassColor.Name = ResourceStringTable.GetString(22480);
    this.cbGlassColor.Size = new Size(70, 21);
    this.cbGlassColor.TabIndex = 3;
    this.cbGlassColor.ColorSelected += new EventHandler(this.cbGlassColor_ColorSelected);
    this.lblBlend.AutoSize = true;
    this.lblBlend.Location = new Point(8, 48);
    this.lblBlend.Name = ResourceStringTable.GetString(22466);
    this.lblBlend.Size = new Size(33, 13);
    this.lblBlend.TabIndex = 2;
    this.lblBlend.Text = ResourceStringTable.GetString(22524);
    this.lblGlassColor.AutoSize = true;
    this.lblGlassColor.Location = new Point(8, 24);
    this.lblGlassColor.Name = ResourceStringTable.GetString(22518);
    this.lblGlassColor.Size = new Size(32, 13);
    this.lblGlassColor.TabIndex = 2;
    this.lblGlassColor.Text = ResourceStringTable.GetString(22059);
    this.cbGlassHatch.AutoSize = true;
    this.cbGlassHatch.Location = new Point(16, 104);
    this.cbGlassHatch.Name = ResourceStringTable.GetString(22061);
    this.cbGlassHatch.Size = new Size(82, 17);
    this.cbGlassHatch.TabIndex = 5;
    this.cbGlassHatch.Text = ResourceStringTable.GetString(22104);
    this.cbGlassHatch.UseVisualStyleBackColor = true;
    this.cbGlassHatch.CheckedChanged += new EventHandler(this.cbGlassHatch_CheckedChanged);
    this.AutoScaleDimensions = new SizeF(96f, 96f);
    this.AutoScaleMode = AutoScaleMode.Dpi;
    this.ClientSize = new Size(519, 322);
    this.Controls.Add(this.pnlPreview);
    this.Controls.Add(this.pageControl);
    this.Name = ResourceStringTable.GetString(22101);
    this.Text = ResourceStringTable.GetString(22086);
    this.Controls.SetChildIndex(this.pageControl, 0);
    this.Controls.SetChildIndex(this.pnlPreview, 0);
    this.Controls.SetChildIndex(this.btnOk, 0);
    this.Controls.SetChildIndex(this.btnCancel, 0);
    this.pageSolid.ResumeLayout(false);
    this.gbSolid.ResumeLayout(false);
    this.gbSolid.PerformLayout();
    this.pageLinearGradient.ResumeLayout(false);
    this.gbLinearOptions.ResumeLayout(false);
    this.gbLinearOptions.PerformLayout();
    ((ISupportInitialize) this.tbContrast).EndInit();
    ((ISupportInitialize) this.tbFocus).EndInit();
    this.gbAngle.ResumeLayout(false);
    this.gbLinearColors.ResumeLayout(false);
    this.gbLinearColors.PerformLayout();
    this.pagePathGradient.ResumeLayout(false);
    this.gbShape.ResumeLayout(false);
    this.gbShape.PerformLayout();
    this.gbPathColors.ResumeLayout(false);
    this.gbPathColors.PerformLayout();
    this.pageHatch.ResumeLayout(false);
    this.gbHatchStyle.ResumeLayout(false);
    this.gbHatchColors.ResumeLayout(false);
    this.gbHatchColors.PerformLayout();
    this.pageControl.ResumeLayout(false);
    this.pageGlass.ResumeLayout(false);
    this.pageGlass.PerformLayout();
    this.gbGlass.ResumeLayout(false);
    this.gbGlass.PerformLayout();
    ((ISupportInitialize) this.tbBlend).EndInit();
    this.ResumeLayout(false);
  }

  /// <summary>
  /// The panel is double-buffered and paints everything in WM_PAINT, so repainting on every slider
  /// move does not flicker. InitializeComponent replaces the default size set here.
  /// </summary>
  internal class FillPreviewPanel : Panel
  {
    public FillPreviewPanel()
    {
      this.Size = new Size(156, 156);
      this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      // Paint output is drawn off-screen first and copied in one step, which avoids visible
      // partial frames.
      this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
    }
  }
}
