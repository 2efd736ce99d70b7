namespace RennoNo.UI.Module.Loading.LoadingTask
{
	/// <summary>
	/// Тип файла для загрузки.
	/// </summary>
	public enum LogFileType
	{
		/// <summary>
		/// None is the default value.
		/// </summary>
		None,
		Empty = None,
		/// <summary>
		/// Bin - список всех файлов устройства.
		/// </summary>
		Bin,
		/// <summary>
		/// Route - набор файлов маршрута.
		/// </summary>
		Route,
		/// <summary>
		/// Last has no description of its own.
		/// </summary>
		Last,
		/// <summary>
		/// Photo - фотографии.
		/// </summary>
		Photo,
		/// <summary>
		/// Tacho - аудиторские и контрольные распечатки таходисков.
		/// </summary>
		Tacho,
		/// <summary>
		/// Log - файлы лога.
		/// </summary>
		Log
	}
}
