using System;
using System.Collections.Generic;
using RennoNo.UI.Module.Loading.LoadingTask;

namespace RennoNo.UI.Module
{
	/// <summary>
	/// Интерфейс для работы с формой поставщика устройств для сервера
	/// </summary>
	public interface IOnlineDeviceProviderServer
	{
		/// <summary>
		/// Splitter and column events let the layout of one server panel be saved or copied to
		/// others.
		/// </summary>
		event EventHandler SplitterMoved;
		event EventHandler<ColumnPositionChangedEventArgs> ColumnsPositionsChanged;
		event EventHandler<ColumnWidthChangedEventsArgs> ColumnWidthChanged;
		/// <summary>
		/// Read and written as a plain int, so it can be saved and restored between sessions.
		/// </summary>
		int SplitterPosition { get; set; }
		/// <summary>
		/// Список отображаемых имён в списке устройств
		/// </summary>
		string DisplayName { get; set; }
		/// <summary>
		/// Сетевой адрес сервера
		/// </summary>
		string Host { get; set; }
		/// <summary>
		/// Режим работы, если подключение к серверу через агента
		/// </summary>
		string Role { get; set; }
		/// <summary>
		/// Версия протокола подключённого сервера
		/// </summary>
		Version ServerVersion { get; set; }
		/// <summary>
		/// Статус подключения к серверу
		/// </summary>
		LoaderState InProgress { get; set; }
		/// <summary>
		/// Процент загрузки устройств с сервера
		/// </summary>
		int Progress { get; set; }
		/// <summary>
		/// Отображать ли заголовок для списка устройств
		/// </summary>
		bool ShowCaption { get; set; }
		/// <summary>
		/// Список устройств и их состояний
		/// </summary>
		PDeviceItem this[int serial] { get; }

		/// <summary>
		/// The owning panel, settable so a server panel can be moved between owners.
		/// </summary>
		IOnlineInfoProgress ParentPanel { get; set; }

		/// <summary>
		/// Sets up the panel in one call; role and server version are kept for display only.
		/// </summary>
		void Initialize(string displayName, IEnumerable<PDeviceItem> deviceItems, string role, Version serverVersion, string userRights);
		/// <summary>
		/// Replaces the device list; GetItems returns a copy as an array.
		/// </summary>
		void SetItems(IEnumerable<PDeviceItem> items);
		void AddLog(MainLogMessageEventArgsBase message);
		PDeviceItem[] GetItems();
		/// <summary>
		/// Keys are column names, values are display positions.
		/// </summary>
		void SetColumnsPositions(Dictionary<string, int> columnsPositions);
		void SetColumnWidth(string columnName, int width);
	}
}
