/*
 * Three kinds of add button: Add, Apply and Ok.
 */
namespace RennoNo.UI.Module.Form
{
	public enum AddButtonType
	{
		Add,
		Apply,
		Ok
	}
}
