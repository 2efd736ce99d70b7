using AGInterfaces;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHFieldsProcessing.UI
{
	/// <summary>
	/// Represents the picture of track and contours that builds based on current settings to features control.
	/// </summary>
	public sealed partial class FieldsProcessingPreview : UserControl
	{
		#region Fields

		/// <summary>
		/// Represents the picture of track and contours that builds based on current settings to features control.
		/// </summary>
		private Bitmap image;

		private IContainer components;

		#endregion Fields

		//Конструкторы ////////////////////////////////////////////////////

		#region Public Constructors

		/// <summary>
		/// Default constructor, actually only calls <see cref="InitializeComponent"/>.
		/// </summary>
		public FieldsProcessingPreview()
		{
			InitializeComponent();
		}

		#endregion Public Constructors

		//Методы (public) //////////////////////////////////////////////////

		#region Public Methods

		public void DrawTrace(IAutoGRAPHShell shellProvider, System.Collections.Generic.List<Unit> unitList, int unitIndex, uint penMask)
		{
			// With no shell there is nothing to render and the previous image stays.
			if (shellProvider is null) return;
			DoubleBuffered = true;
			FieldsProcessing fieldsProcessing = new FieldsProcessing(shellProvider);
			// The image is kept in a field so Repaint can copy regions of it later without asking
			// the engine to redraw.
			Bitmap previous = image;
			image = fieldsProcessing.DrawTrackPreview(GetPreviewPoints(), unitList, Width, Height, unitIndex, penMask);
			if (previous != null && !ReferenceEquals(previous, image)) previous.Dispose();
			if (image != null)
			{
				using (Graphics graphics = CreateGraphics())
				{
					// Drawn once at control size and origin, so it is not scaled; a later resize
					// leaves the stored image at the old size.
					graphics.DrawImageUnscaled(image, 0, 0);
				}
			}
			DoubleBuffered = false;
		}

		public void Repaint(System.Drawing.Rectangle rectangle)
		{
			DoubleBuffered = true;
			if (image != null)
			{
				using (Graphics graphics = CreateGraphics())
				{
					// Source and target use the same rectangle, so only the invalidated region is
					// copied back in place.
					graphics.DrawImage(image, rectangle, rectangle, GraphicsUnit.Pixel);
				}
			}
			DoubleBuffered = false;
		}

		#endregion Public Methods

		//Методы (protected) //////////////////////////////////////////////

		#region Protected Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing)
			{
				image?.Dispose();
				image = null;
			}
			base.Dispose(disposing);
		}

		#endregion Protected Methods

		#region Private Methods

		/// <summary>
		/// The preview path runs top-down through four points: bottom centre-left, up to three
		/// fifths of the height, across to two fifths on the right, then near the top. With a
		/// 200x100 control: (50, 98), (50, 60), (150, 40), (150, 2).
		/// </summary>
		private AreaPoint[] GetPreviewPoints()
		{
			int width = Width / 2;
			int num = Height / 10;
			return new AreaPoint[]
			{
				new AreaPoint(width - 50 , num * 9.8),
				new AreaPoint(width - 50 , Height / 5.0 * 3),
				new AreaPoint(width + 50 , Height / 5.0 * 2),
				new AreaPoint(width + 50 , num * 0.2)
			};
		}

		#endregion Private Methods
	}
}
