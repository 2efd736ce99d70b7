namespace RennoNo.UI.Module.Loading.LoadingTask
{
	public enum LoadingMode
	{
		/// <summary>
		/// Full loads everything; Delta loads only what is new.
		/// </summary>
		Full,
		Delta
	}
}
