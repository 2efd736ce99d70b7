/*
 * Holds a caption whose DefaultCaption returns the constructor's text unchanged, null included.
 */
using System.Resources;

internal class StaticCaption : AutoGRAPHShell.MultiCaption
{
	private readonly string customText;

	public StaticCaption(string customText)
	{
		this.customText = customText;
	}

	public override string DefaultCaption
	{
		get
		{
			return this.customText;
		}
	}
}
