/*
 * Names the compression applied to a file: None, Default or Lznt1.
 */
namespace RennoNo.UI.Module
{
	public enum FileCompressionType
	{
		None,
		Default,
		Lznt1
	}
}
