namespace RennoNo.UI.Module
{
	/// <summary>
	/// Уровень важности сообщения в журнале.
	/// </summary>
	public enum MessageLevel
	{
		Information,
		Warning,
		Error
	}
}
