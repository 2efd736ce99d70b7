namespace RennoNo.UI.Module
{
	/// <summary>
	/// Предоставляет возможность регулировать создание задачь для загрузки файлов,
	/// которые возникают из-за срабатывания таймера по таймауту автоматической загрузки.
	/// </summary>
	public interface IPeriodicLoaderController
	{
		/// <summary>
		/// Checked before a timer-driven download task is queued.
		/// </summary>
		bool PeriodicLoadingAllowed { get; }
	}
}
