/*
 * Holds an outer border, the lines it applies to, and an enabled flag.
 */
using FastReport;

internal class BorderSettings
{
	public Border OuterBorder;

	public BorderLines Lines;

	public bool Enabled;

	public BorderSettings(Border border, BorderLines lines, bool enabled)
	{
		OuterBorder = border;
		Lines = lines;
		Enabled = enabled;
	}
}
