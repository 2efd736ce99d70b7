/*
 * A dial control for picking an angle in degrees. Mouse presses and left-button drags are turned
 * into an angle snapped to 15-degree steps, and an embedded NumericUpDown sets the same value from
 * the keyboard. Both paths go through the Angle setter, which wraps the value, updates the spinner
 * and repaints. AngleChanged is raised on mouse release or on a spinner edit.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FastReport.Utils;

internal class AngleDial : Control
{
	private int angle;

	private bool showTicks;

	private NumericUpDown numericUpDown;

	private bool tracking;

	private bool updating;

	/// <summary>
	/// angle 0..360
	/// </summary>
	public int Angle
	{
		get
		{
			return angle;
		}
		set
		{
			// The updating flag stops the spinner's ValueChanged handler from feeding the value
			// back while it is being set here.
			updating = true;
			// Example: -90 becomes 270, and 360 wraps to 0.
			if (value < 0)
			{
				value += 360;
			}
			angle = value % 360;
			numericUpDown.Value = angle;
			Refresh();
			updating = false;
		}
	}

	public bool ShowTicks
	{
		get
		{
			return showTicks;
		}
		set
		{
			showTicks = value;
			Refresh();
		}
	}

	public bool Tracking
	{
		get
		{
			return tracking;
		}
		set
		{
			tracking = value;
		}
	}

	/// <summary>
	/// Occurs if the angle was changed.
	/// </summary>
	public event EventHandler AngleChanged;

	private void SetAngleFromPoint(int x, int y)
	{
		// Snaps to the nearest multiple of 15: an Atan2 result of 52 gives 52/15 = 3.47, rounded
		// to 3, so 45; negative results such as -45 are wrapped by the setter to 315.
		Angle = (int)Math.Round(GetAngle(GetRadius(), x, y) / 15f) * 15;
	}

	private void OnNumericValueChanged(object sender, EventArgs e)
	{
		if (updating)
		{
			return;
		}
		Angle = (int)numericUpDown.Value;
		OnAngleChanged();
	}

	private void OnAngleChanged()
	{
		tracking = true;
		if (AngleChanged != null)
		{
			AngleChanged(this, EventArgs.Empty);
		}
	}

	private int GetRadius()
	{
		int result;
		// With the default 100x130 size, both branches give 50.
		if (Width < Height - 30)
		{
			result = Width / 2;
		}
		else
		{
			result = (Height - 30) / 2;
		}
		return result;
	}

	private int GetAngle(int radius, int x, int y)
	{
		int b;
		// The point is measured from a center at (radius, radius), and y grows downward, so a
		// point straight below the center gives 90.
		if (x - radius == 0)
		{
			if (y > radius)
			{
				b = 90;
			}
			else
			{
				b = 270;
			}
		}
		else
		{
			b = (int)(Math.Atan2(y - radius, x - radius) * 180.0 / Math.PI);
		}
		return b;
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Graphics graphics = e.Graphics;
		if (showTicks)
		{
			using (Pen pen = new Pen(Color.FromArgb(127, 157, 185)))
			{
				graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
			}
		}
		graphics.SmoothingMode = SmoothingMode.AntiAlias;
		int size = Math.Min(Width, Height - 30);
		int num = GetRadius();
		int cy = num;
		// Radius of the tick circle, which is 40 for the default size.
		int cx = size / 2 - 10;
		using (Pen pen = new Pen(Color.Silver))
		{
			pen.DashStyle = DashStyle.Dot;
			graphics.DrawEllipse(pen, 10, 10, size - 20, size - 20);
		}
		
		for (int i = 0; i < 360; i += 45)
		{
			Rectangle rect = new Rectangle(num + (int)(Math.Cos(((double)i) * (Math.PI / 180.0)) * (double)cx) - 2, cy + (int)(Math.Sin(((double)i) * (Math.PI / 180.0)) * (double)cx) - 2, 4, 4);
			// A tick is highlighted only when Angle equals its angle exactly, so values between
			// the 45-degree ticks, such as 15, mark none.
			graphics.FillEllipse(((i == angle) ? Brushes.DarkOrange : SystemBrushes.Window), rect);
			graphics.DrawEllipse(((i == angle) ? Pens.DarkOrange : Pens.Black), rect);
		}
		
		using (StringFormat stringFormat = new StringFormat())
		{
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			NoOpHolder.DrawString(Res.Get(ResourceStringTable.GetString(22986)), graphics, Font, SystemBrushes.WindowText, new RectangleF((float)(num - cx + 1), (float)(cy - cx + 1), (float)(cx * 2), (float)(cx * 2)), stringFormat, angle, 1f);
		}
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		SetAngleFromPoint(e.X, e.Y);
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left)
		{
			SetAngleFromPoint(e.X, e.Y);
		}
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		OnAngleChanged();
	}

	public AngleDial()
	{
		numericUpDown = new NumericUpDown();
		numericUpDown.Increment = 15;
		BackColor = SystemColors.Window;
		SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		numericUpDown.Maximum = 360;
		Controls.Add(numericUpDown);
		Size = new Size(100, 130);
		numericUpDown.ValueChanged += OnNumericValueChanged;
		showTicks = true;
	}
}
