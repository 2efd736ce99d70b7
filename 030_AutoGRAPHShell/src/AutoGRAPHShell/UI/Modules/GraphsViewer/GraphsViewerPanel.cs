/*
 * Draws an information panel for the device currently selected in the shell viewer into an
 * off-screen buffer, then copies that buffer to the screen on paint. The constructor turns on user
 * painting and allocates the buffer. Resize reallocates the buffer and redraws, RefreshFromShell
 * redraws into the existing buffer, and Paint only copies the finished image. DrawAll clears to
 * black, draws horizontal guide lines, then stacks text rows downward with a running vertical
 * offset. The rows come from device view properties, group-node info, module info and each
 * online-info record. Shell must be assigned before any redraw, because DrawAll dereferences it
 * unconditionally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;

using CID = System.Guid;

using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using BINParser;
using System.Drawing.Imaging;

namespace AutoGRAPHShell.UI.Modules.GraphsViewer
{
   public class GraphsViewerPanel : ModuleControl
   {
      /// <summary>
      /// Context obtained from BufferedGraphicsManager.Current, which is shared by every caller of
      /// that property, so changing its MaximumBuffer here affects all of them.
      /// </summary>
      BufferedGraphicsContext context;
      /// <summary>
      /// Off-screen surface that DrawAll draws into and Paint copies to the screen; it is replaced
      /// on each resize and left null when allocation throws.
      /// </summary>
      BufferedGraphics grafx;
      /// <summary>
      /// One pen reused for every guide line; DrawAll switches it to dashed for some lines and
      /// always sets it back to Solid before the next line.
      /// </summary>
      Pen pen;
      /// <summary>
      /// Supplies every value drawn by DrawAll; nothing in this class assigns it.
      /// </summary>
      internal AGInterfaces.IAutoGRAPHShell Shell;
      private IContainer components = null;
      /// <summary>
      /// Font for all text rows, which DrawAll spaces 12 pixels apart.
      /// </summary>
      private Font font_8pt_0 = new Font( "ISOCPEUR", 8F );

      public GraphsViewerPanel()
      {
         InitializeComponent();

         // When DesignMode reports true, the control is left without a buffer or pen and gets none
         // of the painting styles below.
         if ( this.DesignMode )
            return;

         // With AllPaintingInWmPaint and UserPaint the background erase is skipped, so Paint,
         // which only blits the buffer, is the sole thing that touches the screen.
         SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true );

         this.context = BufferedGraphicsManager.Current;
         this.InitBuffer();
         this.pen = new Pen( Color.Silver );
         this.pen.StartCap = LineCap.Round;
         this.pen.EndCap = LineCap.Round;
      }

      /// <summary>
      /// The argument is ignored and everything is read from the Shell field; base.Refresh
      /// invalidates the control and paints synchronously, so the freshly drawn buffer appears at
      /// once.
      /// </summary>
      internal void RefreshFromShell( AGInterfaces.IAutoGRAPHShell ash )
      {
         this.DrawAll( this.grafx );
         base.Refresh();
      }

      /// <summary>
      /// A buffered surface keeps the size it was allocated with, so each resize needs a new
      /// buffer, and it must be redrawn before Refresh or Paint would show a blank surface.
      /// </summary>
      void GraphsViewerPanel_Resize( object sender, EventArgs e )
      {
         this.InitBuffer();
         this.DrawAll( this.grafx );
         base.Refresh();
      }

      private void InitBuffer()
      {
         // Keeps the context's size limit at least as large as the panel, so the requested Width
         // by Height buffer falls within it.
         this.context.MaximumBuffer = new Size( Width + 1, Height + 1 );
         // The previous buffer is released before its replacement is allocated.
         if ( this.grafx != null )
            this.grafx.Dispose();

         try
         {
            // The buffer is bound to a Graphics for this control and covers the whole client area;
            // if Allocate throws, grafx stays null, and DrawAll treats that as nothing to draw.
            this.grafx = this.context.Allocate( CreateGraphics(), new Rectangle( 0, 0, Width, Height ) );
         }
         catch ( Exception )
         {
            this.grafx = null;
         }
      }

      void GraphsViewerPanel_Paint( object sender, PaintEventArgs e )
      {
         // No drawing happens here; the fully composed buffer is copied to the window in one step.
         this.grafx.Render( e.Graphics );
      }

      /// <summary>
      /// Renders the whole panel into bg; it returns immediately when the control has no area or
      /// there is no buffer.
      /// </summary>
      private void DrawAll( BufferedGraphics bg )
      {
         if ( ( Width <= 0 ) || ( Height <= 0 ) || ( bg == null ) )
            return;

         var g = bg.Graphics;

         g.FillRectangle( Brushes.Black, 0, 0, Width, Height );
         // Guide layout example: with Height 200, the bottom line is at Y=184 and the top line at
         // 16. H4=168 is at least 64, so a solid middle line is drawn at 100 and dashed lines at
         // 58 and 142.
         float W = Width, H = 16F;
         float Y = Height - H;
         g.DrawLine( pen, 0F, Y, W, Y );
         float H2, H3, H4;
         // The top and intermediate lines are drawn only when there is room between the 16-pixel
         // top band and the bottom line.
         if ( Y > H )
         {
            H2 = H;
            H4 = Y - H2;
            H3 = Y - 0.75F * H4;
            float H5 = Y - 0.5F * H4;
            float H6 = Y - 0.25F * H4;
            g.DrawLine( pen, 0F, H2, W, H2 );
            // A span of at least 64 pixels gets quarter lines. A span from 32 to 63 gets only a
            // dashed middle line; for example, Height 80 gives Y=64, H4=48 and a dashed line at
            // 40.
            if ( H4 >= 4 * H )
            {
               g.DrawLine( pen, 0F, H5, W, H5 );
               pen.DashStyle = DashStyle.Dash;
               g.DrawLine( pen, 0F, H3, W, H3 );
               g.DrawLine( pen, 0F, H6, W, H6 );
               pen.DashStyle = DashStyle.Solid;
            }
            else if ( H4 >= 2 * H )
            {
               pen.DashStyle = DashStyle.Dash;
               g.DrawLine( pen, 0F, H5, W, H5 );
               pen.DashStyle = DashStyle.Solid;
            }
         }

         // Despite the name, xpos is the vertical text offset; each DrawString pre-increments it
         // by 12, so a row is drawn 12 pixels below the previous value.
         float xpos = 0F;

         var r = Shell.Viewer.GetCurrentDSGroupOrDevice();
         OnlineInfo oi = null;
         var oia = Shell.Viewer.GetOnlineInfoArray( r );
         if ( oia != null )
            oi = oia.OrderBy( i => i.finalFields.LastUDT ).ThenByDescending( i => i.sourceType ).ThenBy( i => i.binFormatType ).LastOrDefault();
         ViewProperties vp = Shell.Viewer.GetGroupOrElementProps( ElementType.Device, r, oi );
         if ( vp != null )
         {
            int xsize = 0, ysize = 0;
            // One ImageAttributes instance is reused for every image layer; cmNoHue starts as the
            // identity matrix and is used for layers without a hue.
            var att = new ImageAttributes();
            var cmNoHue = new System.Drawing.Imaging.ColorMatrix();
            var ca = vp.images;
            // The images are drawn on top of one another at (1,1), so xsize and ysize end up as
            // the size of the last layer.
            for ( int ia = 0; ia < ca.Length; ++ia )
            {
               var img_hue_opq = ca[ia];
               var im = img_hue_opq.image;
               // Locking the image serialises this draw with any other code that locks the same
               // image object.
               lock ( im )
               {
                  var cm = img_hue_opq.hue == ColorExtenders.noHue ? cmNoHue : img_hue_opq.hue.getColorMatrix();
                  // Matrix33 scales alpha, and opaque is a percentage, so 50 draws the layer at
                  // half opacity; this value is reset on every iteration even though cmNoHue is
                  // shared.
                  cm.Matrix33 = img_hue_opq.opaque / 100F;
                  att.SetColorMatrix( cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap );
                  g.DrawImage( im, new Rectangle( 1, 1, im.Width, im.Height ), 0, 0, im.Width, im.Height, GraphicsUnit.Pixel, att );
                  xsize = im.Width;
                  ysize = im.Height;
               }
            }
            // The frame sits one pixel outside the image, and ysize grows by 2 so the text starts
            // below the frame.
            if ( ysize > 0 )
            {
               g.DrawRectangle( new Pen( vp.cursorColor ), 0, 0, xsize + 1, ysize + 1 );
               ysize += 2;
            }
            // Starts the text just under the image: a 32-pixel image gives ysize 34 and xpos 22,
            // so the first row lands at 34; with no images xpos is -12 and the first row lands at
            // 0.
            xpos += ( ysize - 12 );
            if ( !string.IsNullOrWhiteSpace( vp.alias ) )
               g.DrawString( "Псевдоним: " + vp.alias, font_8pt_0, Brushes.Wheat, 0, xpos += 12 );
            if ( vp.workZone != 0 )
               g.DrawString( "Рабочая зона: " + vp.workZone.ToString(), font_8pt_0, Brushes.Wheat, 0, xpos += 12 );
         }

         // The serial number is fetched unconditionally but is drawn only when node info exists.
         var gi = Shell.GetElementNodeInfo( ElementType.Device, r );
         var sn = Shell.GetSerialNumber( r );
         if ( gi != null )
         {
            g.DrawString( "Тип: " + gi.Type.ToString(), font_8pt_0, Brushes.Lime, 0, xpos += 12 );
            g.DrawString( "Наименование: " + gi.Name, font_8pt_0, Brushes.Lime, 0, xpos += 12 );
            g.DrawString( "ЗН: " + sn.ToString(), font_8pt_0, Brushes.Lime, 0, xpos += 12 );
            // For a subgroup node, its direct children are counted by type: SubGroup children in
            // one count and EndNode children in the other; null Children leaves both at zero.
            if ( gi.Type == GroupNodeType.SubGroup )
            {
               xpos += 12;
               int nchanged = 0, ntracked = 0;
               if ( gi.Children != null )
               {
                  nchanged = gi.Children.Count( i => i.Type == GroupNodeType.SubGroup );
                  ntracked = gi.Children.Count( i => i.Type == GroupNodeType.EndNode );
               }
               g.DrawString( "Подгрупп: " + nchanged.ToString(), font_8pt_0, Brushes.PowderBlue, 0, xpos += 12 );
               g.DrawString( "Объектов: " + ntracked.ToString(), font_8pt_0, Brushes.PowderBlue, 0, xpos += 12 );
            }
         }

         // Formatter used below both for typed-entry labels and for parameter values.
         var ffs = Shell.GetFormatters();
         if ( oia != null )
            foreach ( var oi1 in oia )
            {
               // The module header rows are drawn only when module info is found for the record's
               // database GUID.
               var mi = Shell.GetModuleInfo( oi1.dataBaseGuid );
               if ( mi != null )
               {
                  xpos += 12;
                  g.DrawString( "Модуль данных:", font_8pt_0, Brushes.PowderBlue, 0, xpos += 12 );
                  g.DrawString( "Модуль: " + mi.ModuleName + " (GUID модуля: " + oi1.dataBaseGuid.ToString() + ")", font_8pt_0, Brushes.PowderBlue, 0, xpos += 12 );
                  g.DrawString( "База данных: " + mi.GroupName, font_8pt_0, Brushes.PowderBlue, 0, xpos += 12 );
                  g.DrawString( "Описание: " + mi.Description, font_8pt_0, Brushes.PowderBlue, 0, xpos += 12 );
                  g.DrawString( "Имя устройства: " + mi.Name, font_8pt_0, Brushes.PowderBlue, 0, xpos += 12 );
                  g.DrawString( "Устройство: " + mi.Caption, font_8pt_0, Brushes.PowderBlue, 0, xpos += 12 );
               }
               xpos += 12;
               g.DrawString( "Тип: " + oi1.sourceType.ToString(), font_8pt_0, Brushes.Moccasin, 0, xpos += 12 );
               g.DrawString( "Формат: " + oi1.binFormatType.ToString(), font_8pt_0, Brushes.Moccasin, 0, xpos += 12 );
               // The source file list, each with its length and write time, is drawn only when the
               // record has at least one source.
               if ( oi1.sourceInfoArray.Length != 0 )
               {
                  g.DrawString( "Источник:", font_8pt_0, Brushes.Pink, 0, xpos += 12 );
                  foreach ( var si in oi1.sourceInfoArray )
                     g.DrawString( "  " + si.fileName + " - " + si.fileLength.ToString() + " - " + si.fileWriteDateTime.ToString( "G" ), font_8pt_0, Brushes.Pink, 0, xpos += 12 );
                  xpos += 12;
               }
               g.DrawString( "Фрейм:", font_8pt_0, Brushes.Red, 0, xpos += 12 );
               g.DrawString( "Собрано записей: " + oi1.finalFields.EntriesNum.ToString(), font_8pt_0, Brushes.Aquamarine, 0, xpos += 12 );
               if ( oi1.finalFields.TypifiedEntriesNumArray != null )
               {
                  // Array index a corresponds to type code a-2, so index 0 is code -2 and index 5
                  // is code 3; zero counts are skipped.
                  int xfirstr = -2;
                  var xfac = new List<ItemRecord>();
                  for ( int a = 0; a < oi1.finalFields.TypifiedEntriesNumArray.Length; ++a )
                  {
                     var ir = oi1.finalFields.TypifiedEntriesNumArray[a];
                     if ( ir != 0 )
                     {
                        int h = a + xfirstr;
                        var fid = ffs.ToCustomString( h, "f" );
                        var nam = ffs.ToCustomString( h, "n" );
                        xfac.Add( new ItemRecord( fid, nam, ir ) );
                     }
                  }

                  if ( xfac.Count > 0 )
                  {
                     xpos += 12;
                     // Drawing an empty string only advances xpos, acting as a blank spacer row;
                     // the same trick is used further down.
                     g.DrawString( "", font_8pt_0, Brushes.Red, 0, xpos += 12 );
                     // Records are grouped by Label, and each group prints its key followed by
                     // every record's Text and Index.
                     foreach ( var frag in xfac.GroupBy( i => i.Label ) )
                     {
                        g.DrawString( "  " + frag.Key + " - типизированных записей:", font_8pt_0, Brushes.LimeGreen, 0, xpos += 12 );
                        foreach ( var ff in frag )
                           g.DrawString( "    " + ff.Text + " - " + ff.Index.ToString(), font_8pt_0, Brushes.Aquamarine, 0, xpos += 12 );
                     }
                     xpos += 12;
                  }
               }

               // Without valid time, the else branch at the end prints only a no-data notice and
               // the tracking time.
               if ( oi1.finalFields.IsTrueTime )
               {
                  g.DrawString( "Первое значение: " + oi1.finalFields.FirstDT.ToString(), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                  g.DrawString( "Последнее значение: " + oi1.finalFields.LastDT.ToString(), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                  g.DrawString( "Период покрытия: " + oi1.finalFields.TrackingTime.ToString( "G" ), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                  if ( oi1.finalFields.IsTrueCoords )
                  {
                     g.DrawString( "Первые валидные координаты: " + oi1.finalFields.FirstCrdDT.ToString(), font_8pt_0, Brushes.Yellow, 0, xpos += 12 );
                     g.DrawString( "Последние валидные координаты: " + oi1.finalFields.LastCrdDT.ToString(), font_8pt_0, Brushes.Yellow, 0, xpos += 12 );
                     g.DrawString( "Период валидных координат: " + oi1.finalFields.CrdTrackingTime.ToString( "G" ), font_8pt_0, Brushes.Yellow, 0, xpos += 12 );
                     // A negative Course suppresses both the course and the speed, leaving only
                     // the coordinates.
                     if ( oi1.finalFields.Course >= 0 )
                        g.DrawString( "Последние координаты: " + oi1.finalFields.Coords.ToString() + " - курс: " + oi1.finalFields.Course.ToString( "f0" ) + " - скорость: " + oi1.finalFields.Speed.ToString( "f0" ), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                     else
                        g.DrawString( "Последние координаты: " + oi1.finalFields.Coords.ToString(), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                     if ( oi1.finalFields.TrailCoords != null )
                     {
                        xpos += 12;
                        g.DrawString( "Траектория:", font_8pt_0, Brushes.Red, 0, xpos += 12 );
                        int k = oi1.finalFields.TrailCoords.Length;
                        // TrailCourse is read at the same indices, so it must be at least as long
                        // as TrailCoords.
                        for ( int i = 0; i < k; ++i )
                           g.DrawString( "   " + oi1.finalFields.TrailCoords[i].ToString() + " - курс: " + oi1.finalFields.TrailCourse[i].ToString( "f0" ), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                     }
                     if ( oi1.finalFields.ParkTime > TimeSpan.Zero )
                     {
                        xpos += 12;
                        // The Greater flag selects the "from" wording over "up to" for the same
                        // duration; the travel time below uses the same rule.
                        if ( oi1.finalFields.ParkTimeGreater )
                           g.DrawString( "Стоянка: от " + oi1.finalFields.ParkTime.ToString(), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                        else
                           g.DrawString( "Стоянка: до " + oi1.finalFields.ParkTime.ToString(), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                     }
                     if ( oi1.finalFields.FlightTime > TimeSpan.Zero )
                     {
                        xpos += 12;
                        if ( oi1.finalFields.FlightTimeGreater )
                           g.DrawString( "Ход: от " + oi1.finalFields.FlightTime.ToString(), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                        else
                           g.DrawString( "Ход: до " + oi1.finalFields.FlightTime.ToString(), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                     }
                     if ( oi1.finalFields.OnlineTripInfo != null )
                     {
                        xpos += 12;
                        var tri = oi1.finalFields.OnlineTripInfo;
                        g.DrawString( "Tрэк:", font_8pt_0, Brushes.Red, 0, xpos += 12 );
                        g.DrawString( "Точек: " + tri.trackPoints.Length.ToString(), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                        g.DrawString( "Мин: " + tri.minCoords.ToString(), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                        g.DrawString( "Макс: " + tri.maxCoords.ToString(), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                     }
                  }
                  else
                  {
                     g.DrawString( "", font_8pt_0, Brushes.Yellow, 0, xpos += 12 );
                     g.DrawString( "невалидные координаты!", font_8pt_0, Brushes.Yellow, 0, xpos += 12 );
                     g.DrawString( "Период валидных координат: " + oi1.finalFields.CrdTrackingTime.ToString( "G" ), font_8pt_0, Brushes.Yellow, 0, xpos += 12 );
                  }
                  // Geofences are looked up for the selected device r, not for this record, so the
                  // same list repeats in each record's block.
                  var gis = Shell.Viewer.GetDevPrmsRouteInfoArray( r );
                  if ( gis != null && gis.Any() )
                  {
                     xpos += 12;
                     g.DrawString( "Геоограды:", font_8pt_0, Brushes.Red, 0, xpos += 12 );
                     foreach ( var gi1 in gis )
                        g.DrawString( String.Format( "геогр. {0} - {1}шт.", gi1.caption, gi1.geoFences == null ? 0 : gi1.geoFences.Length ), font_8pt_0, Brushes.LimeGreen, 0, xpos += 12 );
                  }

                  // Parameter values are keyed by the parameter name, '@', and its addValueType.
                  SortedDictionary<string, object> xprms = oi1.finalParams;
                  if ( xprms != null )
                  {
                     xpos += 12;
                     g.DrawString( "Параметры:", font_8pt_0, Brushes.Red, 0, xpos += 12 );
                     // Only numeric and status parameters are requested. Each item is either a
                     // single DevPrmInfo or a group whose devPrmInfoArray members are cast to
                     // DevPrmInfo one by one.
                     var devprms = Shell.Viewer.GetDevPrmsGroupInfoArray( r, DevPrmsType.NumParams | DevPrmsType.StaParams, ImagesSize.fs16 );
                     if ( devprms != null )
                     {
                        foreach ( var devprms1 in devprms )
                           if ( devprms1 is DevPrmInfo )
                           {
                              DevPrmInfo devprm = ( DevPrmInfo )devprms1;
                              object prmval;
                              // Parameters with no value under this key are skipped without any
                              // row.
                              if ( xprms.TryGetValue( devprm.name + '@' + devprm.addValueType.ToString(), out prmval ) )
                                 try
                                 {
#pragma warning disable CA1305 // Specify IFormatProvider
                                    // Formatting errors are caught per value, so one bad value
                                    // prints its exception message instead of aborting the rest of
                                    // the redraw.
                                    g.DrawString( String.Format( "{0}: {1}{2}", devprm.caption, ffs.ToCustomString( prmval, devprm.format ), devprm.unit ), font_8pt_0, Brushes.LimeGreen, 0, xpos += 12 );
#pragma warning restore CA1305 // Specify IFormatProvider
                                 }
                                 catch ( Exception ex )
                                 {
                                    g.DrawString( devprm.caption + ": incorrect value: " + ex.Message + " ...", font_8pt_0, Brushes.LimeGreen, 0, xpos += 12 );
                                 }
                           }
                           else
                           {
                              // A group prints its caption, then each of its members indented by
                              // two spaces.
                              g.DrawString( devprms1.caption, font_8pt_0, Brushes.Aquamarine, 0, xpos += 12 );
                              foreach ( DevPrmInfo devprm in devprms1.devPrmInfoArray )
                                 if ( xprms.TryGetValue( devprm.name + '@' + devprm.addValueType.ToString(), out object prmval ) )
                                    try
                                    {
#pragma warning disable CA1305 // Specify IFormatProvider
                                       g.DrawString( String.Format( "  {0}: {1}{2}", devprm.caption, ffs.ToCustomString( prmval, devprm.format ), devprm.unit ), font_8pt_0, Brushes.LimeGreen, 0, xpos += 12 );
#pragma warning restore CA1305 // Specify IFormatProvider
                                    }
                                    catch ( Exception ex )
                                    {
                                       g.DrawString( "  " + devprm.caption + ": incorrect value: " + ex.Message + " ...", font_8pt_0, Brushes.LimeGreen, 0, xpos += 12 );
                                    }
                           }
                     }
                  }
               }
               else
               {
                  // Fallback for records without valid time: a spacer row, a no-data notice and
                  // the tracking period.
                  g.DrawString( "", font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                  g.DrawString( "нет данных!", font_8pt_0, Brushes.Orange, 0, xpos += 12 );
                  g.DrawString( "Период покрытия: " + oi1.finalFields.TrackingTime.ToString( "G" ), font_8pt_0, Brushes.Orange, 0, xpos += 12 );
               }
            }
      }

      /// <summary>
      /// Only the components container is disposed here; the buffer, pen and font are not touched.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if ( disposing && ( components != null ) )
            components.Dispose();
         base.Dispose( disposing );
      }

      /// <summary>
      /// Designer setup; it also wires the Paint and Resize handlers that drive the buffered
      /// drawing.
      /// </summary>
      private void InitializeComponent()
      {
         ( ( ISupportInitialize )( this ) ).BeginInit();
         this.SuspendLayout();
         this.AutoScaleDimensions = new SizeF( 6F, 13F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "GraphsViewerPanel";
         this.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.Text = "Графики";
         this.Paint += new PaintEventHandler( this.GraphsViewerPanel_Paint );
         this.Resize += new EventHandler( this.GraphsViewerPanel_Resize );
         ( ( ISupportInitialize )( this ) ).EndInit();
         this.ResumeLayout( false );
      }
   }
}
