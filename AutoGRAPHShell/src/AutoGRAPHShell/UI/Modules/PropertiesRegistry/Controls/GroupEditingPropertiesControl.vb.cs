/*
 * Builds image tooltips and keeps arrow keys inside an editor for this DevExpress user control.
 * CreateToolTip decodes image bytes, scales the picture so its longer side is 300 pixels, and sets
 * it in a SuperToolTip with an optional footer. OnQueryProcessKey marks arrow keys as needed by
 * the editor.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using AutoGRAPHShell.UI.Classes;
using Newtonsoft.Json;
using System.IO;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
  public partial class GroupEditingPropertiesControl : DevExpress.XtraEditors.XtraUserControl
  {


    private DevExpress.Utils.SuperToolTip CreateToolTip(byte[] px, string pv)
    {
      System.Drawing.Bitmap dr = default(System.Drawing.Bitmap);
      double ef = default(double);

      SuperToolTip tips = new SuperToolTip();
      SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
      MemoryStream mem = new MemoryStream(px);
      try
      {
        dr = new System.Drawing.Bitmap(mem);
        System.Drawing.Size size;
        if (dr.Width > dr.Height)
        {
          // For a 600×400 image the ratio is 400/600 ≈ 0.667, giving a 300×200 tooltip image.
          ef = ((double)dr.Height / (double)dr.Width);
          if (ef == 0) ef = 1;
          size = new System.Drawing.Size(300, (int)(300 * ef));
        }
        else
        {
          double nw = ((double)dr.Width / (double)dr.Height);
          if (nw == 0) nw = 1;
          size = new System.Drawing.Size((int)(300 * nw), 300);
        }
        dr = new System.Drawing.Bitmap(dr, size);

        args.Contents.Image = dr;

        // The footer and its separator appear only when the text is neither null nor empty.
        if (pv != null & pv != string.Empty)
        {
          args.ShowFooterSeparator = true;
          args.Footer.Font = new System.Drawing.Font("Arial", 12);
          args.Footer.Text = pv;
        }

        tips.Setup(args);
      }
      finally
      {
        // Runs whether or not decoding succeeds; a decoding exception still reaches the caller.
        if (mem != null)
          mem.Dispose();
      }
      return tips;
    }


    private void OnQueryProcessKey(object sender, DevExpress.XtraEditors.Controls.QueryProcessKeyEventArgs e)
    {
      if (e.KeyData == System.Windows.Forms.Keys.Left ||
        e.KeyData == System.Windows.Forms.Keys.Up ||
        e.KeyData == System.Windows.Forms.Keys.Right ||
        e.KeyData == System.Windows.Forms.Keys.Down)
      {
        // Arrow keys then go to the editor instead of being used by the container for navigation.
        e.IsNeededKey = true;
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

  }
}
