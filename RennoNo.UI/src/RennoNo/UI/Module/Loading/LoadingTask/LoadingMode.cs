namespace RennoNo.UI.Module.Loading.LoadingTask
{
	public enum LoadingMode
	{
		/// <summary>
		/// Full loads everything; Delta loads only what is new.
		/// </summary>
		Full,
		Delta,
		/// <summary>Only the files whose size differs from the copy here are fetched.</summary>
		Fast
	}
}
