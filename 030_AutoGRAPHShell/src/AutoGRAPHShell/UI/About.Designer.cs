using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Properties;
using DevExpress.XtraEditors;
#nullable disable
namespace AutoGRAPHShell.UI
{
  public partial class About : XtraForm
  {
    private static readonly string DividerLine = new string('−', 39);
    private Bitmap splashBitmap;
    private IContainer components;
    private readonly Font textFont = new Font("Tahoma", 9.5f, FontStyle.Regular, GraphicsUnit.Point);
    private readonly Point textOrigin = new Point(56, 210);
    private readonly ResourceManager resourceManager = new ResourceManager("AutoGRAPHShell.UI.Properties.Resources", typeof (Resources).Assembly);
    private readonly bool firstLanguageSelected = string.Compare(AppStartup.AppSettings.SelectedLang, "cy-GB", true) == 0;
    private readonly bool secondLanguageSelected = string.Compare(AppStartup.AppSettings.SelectedLang, "es-ES", true) == 0;
    private readonly int majorVersion;
    private readonly Dictionary<string, Rectangle> englishLines;
    private readonly Dictionary<string, Rectangle> spanishLines;
    private readonly Dictionary<string, Rectangle> welshLines;
    private readonly Dictionary<string, Rectangle> lines;

    public About()
    {
      this.InitializeComponent();
      if (this.DesignMode)
        return;
      this.majorVersion = new Version(Application.ProductVersion).Major;
      this.englishLines = new Dictionary<string, Rectangle>()
      {
        {
          "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + (Environment.Is64BitProcess ? " (64-bit)" : " (32-bit)") + "Ë",
          Rectangle.Empty
        },
        {
          "Developed by Kestrel Studio",
          Rectangle.Empty
        },
        {
          DividerLine,
          Rectangle.Empty
        },
        {
          string.Format("{0} Release Notes", (object) this.majorVersion),
          Rectangle.Empty
        },
        {
          "Release 2021.6.10",
          Rectangle.Empty
        },
        {
          DividerLine + "--------------------------",
          Rectangle.Empty
        },
        {
          "General Maintenance",
          Rectangle.Empty
        }
      };
      this.spanishLines = new Dictionary<string, Rectangle>()
      {
        {
          "Versión " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + (Environment.Is64BitProcess ? " (64-bit)" : " (32-bit)") + "Ë",
          Rectangle.Empty
        },
        {
          "Desarrollado por Kestrel Studio",
          Rectangle.Empty
        },
        {
          DividerLine,
          Rectangle.Empty
        },
        {
          string.Format("Notas de liberación {0}", (object) this.majorVersion),
          Rectangle.Empty
        },
        {
          "Liberación 2021.6.10",
          Rectangle.Empty
        },
        {
          DividerLine + "--------------------------",
          Rectangle.Empty
        },
        {
          "Mantenimiento general",
          Rectangle.Empty
        }
      };
      this.welshLines = new Dictionary<string, Rectangle>()
      {
        {
          "Fersiwn " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + (Environment.Is64BitProcess ? " (64-bit)" : " (32-bit)") + "Ë",
          Rectangle.Empty
        },
        {
          "Datblygwyd gan Kestrel Studio",
          Rectangle.Empty
        },
        {
          DividerLine,
          Rectangle.Empty
        },
        {
          string.Format("Nodiadau Rhyddhau {0} ", (object) this.majorVersion),
          Rectangle.Empty
        },
        {
          "Rhyddhau 2021.6.10",
          Rectangle.Empty
        },
        {
          DividerLine + "--------------------------",
          Rectangle.Empty
        },
        {
          "Cynnal a chadw cyffredinol",
          Rectangle.Empty
        }
      };
      this.lines = this.firstLanguageSelected ? this.welshLines : (this.secondLanguageSelected ? this.spanishLines : this.englishLines);
      this.BuildSplashBitmap();
    }

    private void About_Activated(object sender, EventArgs e)
    {
      if (this.DesignMode)
        return;
      int exStyle = this.CreateParams.ExStyle | 524288 /*0x080000*/;
      LayeredWindowInterop.SetWindowLong(this.Handle, -20, exStyle);
      if (this.splashBitmap != null)
        LayeredWindowInterop.SetLayeredBitmap((Form) this, this.splashBitmap, (byte) byte.MaxValue);
    }

    private void BuildSplashBitmap()
    {
      Image image = Image.FromStream((Stream) new MemoryStream(EncryptHandler.Decrypt((byte[]) this.resourceManager.GetObject("AutoGRAPH"))));
      if (this.Width != image.Width || this.Height != image.Height)
        this.SetBounds(this.Left, this.Top, image.Width, image.Height);
      this.splashBitmap = new Bitmap(image.Width, image.Height);
      using (Graphics graphics = Graphics.FromImage((Image) this.splashBitmap))
      {
        graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
        Point point = this.textOrigin;
        graphics.DrawImageUnscaledAndClipped(image, new Rectangle(0, 0, image.Width, image.Height));
        bool lockTaken = false;
        Dictionary<string, Rectangle> lines = this.lines;
        try
        {
          Monitor.Enter((object) lines, ref lockTaken);
          foreach (KeyValuePair<string, Rectangle> keyValuePair in ((IEnumerable<KeyValuePair<string, Rectangle>>) this.lines).ToArray<KeyValuePair<string, Rectangle>>())
          {
            string key = keyValuePair.Key.Trim();
            if (string.IsNullOrEmpty(key))
            {
              point.Offset(0, 6);
              continue;
            }
            SizeF sizeF = graphics.MeasureString(key, this.textFont);
            this.lines[keyValuePair.Key] = new Rectangle(point.X, point.Y, (int) sizeF.Width, (int) sizeF.Height);
            graphics.DrawString(key, this.textFont, Brushes.White, (PointF) point);
            point.Offset(0, (int) sizeF.Height);
          }
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit((object) lines);
        }
      }
    }

    private void About_MouseClick(object sender, MouseEventArgs e)
    {
      About.ClickContext clickContext = new About.ClickContext();
      clickContext.MouseArgs = e;
      bool lockTaken = false;
      try
      {
        Monitor.Enter((object) this.lines, ref lockTaken);
        KeyValuePair<string, Rectangle> hit = ((IEnumerable<KeyValuePair<string, Rectangle>>) this.lines).FirstOrDefault<KeyValuePair<string, Rectangle>>(new Func<KeyValuePair<string, Rectangle>, bool>(clickContext.ContainsLocation));
        if (string.IsNullOrWhiteSpace(hit.Key))
        {
          this.Close();
        }
        else
        {
          string str = (string) null;
          if (!hit.Key.StartsWith("www."))
            this.Close();
          else
            str = hit.Key.Substring(0, hit.Key.IndexOf(' '));
          if (str == null)
            return;
          try
          {
            Process.Start(str);
          }
          catch (Exception ex)
          {
            GlobalSettings.LogError("Unable to browse to: " + str, ex);
          }
        }
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit((object) this.lines);
      }
    }

    private void About_MouseMove(object sender, MouseEventArgs e)
    {
      lock (this.lines)
      {
        KeyValuePair<string, Rectangle> keyValuePair = ((IEnumerable<KeyValuePair<string, Rectangle>>) this.lines).FirstOrDefault<KeyValuePair<string, Rectangle>>((Func<KeyValuePair<string, Rectangle>, bool>) (entry => entry.Value != Rectangle.Empty && entry.Value.Contains(e.Location)));
        if (!string.IsNullOrEmpty(keyValuePair.Key) && (keyValuePair.Key.StartsWith("www.") || keyValuePair.Key.Contains(" ")))
        {
          this.Cursor = Cursors.Hand;
        }
        else
        {
          this.Cursor = Cursors.Default;
          return;
        }
      }
      return;
    }

    private void About_KeyPress(object sender, KeyPressEventArgs e) => this.Close();

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private sealed class ClickContext
    {
      public MouseEventArgs MouseArgs;

      internal bool ContainsLocation(KeyValuePair<string, Rectangle> entry)
      {
        if (entry.Value != Rectangle.Empty)
          return entry.Value.Contains(this.MouseArgs.Location);
        return false;
      }
    }
  }
}
