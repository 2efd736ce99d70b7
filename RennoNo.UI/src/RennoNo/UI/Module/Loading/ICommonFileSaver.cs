using ServerProtocol;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Loading
{
	/// <summary>
	/// Предназначен для выбора устройства, для которого нужно сохранить коллекцию файлов устройства.
	/// </summary>
	public interface ICommonFileSaver
	{
		/// <summary>
		/// Свойство указывает, должны ли файлы быть сжаты.
		/// </summary>
		bool CompressFiles { get; set; }
		/// <summary>
		/// Сохраняет коллекцию файлов для выбранного устройства при создании экземпляра.
		/// </summary>
		/// <param name="commonFile">Коллекция файлов выбранного устройства.</param>
		void Save(ICommonFile commonFile);
		/// <summary>
		/// Принимает номер устройства и сохраняет для него коллекцию файлов.
		/// </summary>
		/// <param name="device">Номер выбранного устройства.</param>
		/// <param name="commonFile">Коллекция файлов выбранного устройства.</param>
		void Save(int device, ICommonFile commonFile);
	}
}
