/*
 * Shows a borderless, layered About window whose background is a decrypted resource image with
 * version and contact lines drawn over it in one of three languages. The constructor picks the
 * line set for the selected language and calls LoadImage, which draws the lines and stores each
 * line's rectangle as its dictionary value. When the form loads, SetTransparency makes the window
 * layered and pushes that composed bitmap to it. Mouse moves hit-test the stored rectangles to
 * choose a cursor, and any key press closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.UI
{
	public partial class About : XtraForm
	{
		#region Internals

		private readonly System.Resources.ResourceManager _aboutResources;
		/// <summary>
		/// One font both measures and draws each line, so the stored rectangles match the drawn
		/// text.
		/// </summary>
		private readonly Font _extraFont = new Font("FontFamilyName", 9.5f, FontStyle.Regular, GraphicsUnit.Point);
		/// <summary>
		/// Top-left of the first text line in image pixels; each later line is placed directly
		/// below the previous one.
		/// </summary>
		private readonly Point _startPoint = new Point(56, 210);
		private readonly int _version;
		private IContainer components;
		private Bitmap _mainImage;
		private readonly Dictionary<string, Rectangle> _rusEnglishText;
		private readonly Dictionary<string, Rectangle> _englishText;
		private readonly Dictionary<string, Rectangle> _deutschText;
		private readonly Dictionary<string, Rectangle> _currentText;
		/// <summary>
		/// Thirty-nine minus signs used as a separator line; since this character is not
		/// whitespace, Trim keeps it and it is drawn like any other line.
		/// </summary>
		private static readonly string _emptyString = new string('−', 39);

		/// <summary>
		/// Both flags compare case-insensitively; when neither matches, the constructor falls back
		/// to the Russian line set.
		/// </summary>
		private readonly bool Deutsch = string.Compare(AppState.AppSettings.SelectedLang, "Deutsch", true) == 0;
		private readonly bool English = string.Compare(AppState.AppSettings.SelectedLang, "English", true) == 0;

		#endregion

		/// <summary>
		/// Конструктор
		/// </summary>
		public About()
		{
			InitializeComponent();

			if (DesignMode) return;

			_aboutResources = Properties.Resources.ResourceManager;
			_version = new Version(System.Windows.Forms.Application.ProductVersion).Major;


			// Keys are the lines in drawing order and values start empty until LoadImage fills
			// them. The two separator keys differ only by the appended newline, which keeps them
			// distinct because the initializer throws on a duplicate key; Trim later makes both
			// draw the same.
			_rusEnglishText = new Dictionary<string, Rectangle>
			{
				{"AutoGRAPH, версия " + Assembly.GetExecutingAssembly().GetName().Version + " (" + (Environment.Is64BitProcess ? "x64" : "x86") + ")"+ "@@", Rectangle.Empty},
				{"2020, LORVATO-СИСТЕМ, Тольятти, Россия", Rectangle.Empty},
				{_emptyString, Rectangle.Empty},
				{string.Format("AutoGRAPH{0}Web-портал AutoGRAPH {0}", _version), Rectangle.Empty},
				{"TorreTra, Киев, Украина", Rectangle.Empty},
				{_emptyString + Environment.NewLine, Rectangle.Empty},
				{"По вопросам приобретения : +38 044 458 0417", Rectangle.Empty}
			};

			_englishText = new Dictionary<string, Rectangle>
			{
				{"AutoGRAPH, Version " + Assembly.GetExecutingAssembly().GetName().Version + " (" + (Environment.Is64BitProcess ? "x64" : "x86") + ")"+ "@@", Rectangle.Empty},
				{"2020, VALTERIX-SYSTEM, Tolyatti, Russia", Rectangle.Empty},
				{_emptyString, Rectangle.Empty},
				{string.Format("AutoGRAPH{0}Webportal AutoGRAPH {0}", _version), Rectangle.Empty},
				{"MelroTro, Kiev, Ukraine", Rectangle.Empty},
				{_emptyString + Environment.NewLine, Rectangle.Empty},
				{"For purchase: +38 044 458 0417", Rectangle.Empty}
			};

			_deutschText = new Dictionary<string, Rectangle>
			{
				{"AutoGRAPH, Version " + Assembly.GetExecutingAssembly().GetName().Version + " (" + (Environment.Is64BitProcess ? "x64" : "x86") + ")"+ "@@", Rectangle.Empty},
				{"2020, VALTERIX-SYSTEM, Toljatti, Rußland", Rectangle.Empty},
				{_emptyString, Rectangle.Empty},
				{string.Format("AutoGRAPH{0}Webportal AutoGRAPH{0}", _version), Rectangle.Empty},
				{"RenvoVel, Kiev, Ukraine", Rectangle.Empty},
				{_emptyString + Environment.NewLine, Rectangle.Empty},
				{"Für den Kauf: +38 044 458 0417", Rectangle.Empty}
			};


			_currentText = Deutsch? _deutschText: English ? _englishText: _rusEnglishText;

			// Runs before the Load event, so _mainImage is already built when SetTransparency uses
			// it.
			LoadImage();
		}

		/// <summary>
		/// Прозраность
		/// </summary>
		private void SetTransparency(object sender, EventArgs e)
		{
			if (DesignMode) return;
			var exStyle = CreateParams.ExStyle;
			// Adds the layered-window flag to the form's extended style and writes it to the live
			// handle, which exists once Load fires.
			exStyle |= 0x80000;
			LayeredWindowInterop.SetWindowLong(Handle, -20, exStyle);
			// byte.MaxValue pushes the bitmap at full opacity.
			if (_mainImage != null) LayeredWindowInterop.SetLayeredBitmap(this, _mainImage, byte.MaxValue);
		}

		private void LoadImage()
		{
		    var mainImageStream = new MemoryStream(EncryptHandler.Decrypt((byte[])_aboutResources.GetObject("aboutAG")));
		    var mainImage = Bitmap.FromStream(mainImageStream);
			// The window takes the image's size so mouse coordinates on the form line up with the
			// pixels where text was drawn.
			if (Width != mainImage.Width || Height != mainImage.Height) SetBounds(Left, Top, mainImage.Width, mainImage.Height);
			_mainImage = new Bitmap(mainImage.Width, mainImage.Height);
		    using (var graphics = Graphics.FromImage(_mainImage))
		    {
				graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				graphics.DrawImageUnscaledAndClipped(mainImage, new Rectangle(0, 0, mainImage.Width, mainImage.Height));

				var loadedText = _currentText;
				lock (loadedText)
				{
					var renderPoint = _startPoint;
					graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

					// Iterates a copy because the loop writes values back into loadedText, which
					// would invalidate a live enumerator.
					foreach (KeyValuePair<string, Rectangle> pair in loadedText.ToArray())
					{
						string item = pair.Key.Trim();

						// Whitespace-only keys add only a 6-pixel gap and keep Rectangle.Empty, so
						// the mouse hit-test ignores them.
						if (string.IsNullOrEmpty(item))
						{
							renderPoint.Offset(0, 6);
							continue;
						}

						var stringSize = graphics.MeasureString(item, _extraFont);
						// Indexed by the untrimmed key so the existing entry is updated rather
						// than a new one added.
						loadedText[pair.Key] = new Rectangle(renderPoint.X, renderPoint.Y, (int)stringSize.Width, (int)stringSize.Height);
						graphics.DrawString(item, _extraFont, Brushes.White, renderPoint);
						// A line drawn at y 210 that measures 17 pixels high puts the next line at
						// y 227.
						renderPoint.Offset(0, (int)stringSize.Height);
					}
				}
		    }
			BackgroundImage = _mainImage;
		}

		/// <summary>
		/// Движение мышью
		/// </summary>
		private void Form_MouseMove(object sender, MouseEventArgs e)
		{
            lock (_currentText)
            {
                var location = e.Location;
                // Takes the first drawn line under the pointer; with no hit, the default pair's
                // key is null and the cursor stays default.
                var hitText = _currentText.FirstOrDefault(pair => pair.Value != Rectangle.Empty && pair.Value.Contains(location)).Key;
                if (string.IsNullOrEmpty(hitText))
                {
                    Cursor = Cursors.Default;
                }
                else if (hitText.StartsWith("2020") || hitText.Contains("www"))
                {
                    // The hand cursor appears only over lines starting with "2020" or containing
                    // "www".
                    Cursor = Cursors.Hand;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void Form_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Any key closes the window.
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires the mouse, key and Load handlers before the constructor's DesignMode check, so
		/// they are attached even in the designer.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
            Text = null;
			MouseMove += Form_MouseMove;
			MinimizeBox = false;
			KeyPress += Form_KeyPress;
			ShowInTaskbar = false;
			MouseClick += Form_MouseClick;
			AutoScaleDimensions = new SizeF(6, 13);
			FormBorderStyle = FormBorderStyle.None;
			MaximizeBox = false;
			ClientSize = new System.Drawing.Size(320, 240);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Load += SetTransparency;
			Name = null;
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
		}
	}
}
