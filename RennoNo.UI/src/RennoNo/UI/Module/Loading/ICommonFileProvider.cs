using ServerProtocol;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Loading
{
	/// <summary>
	/// Предназначен для выбора устройства, для которого сохраняется коллекция файлов, сохранения коллекции файлов и проверки на существование коллекции файлов для выбранного устройства.
	/// </summary>
	public interface ICommonFileProvider : ICommonFileSaver
	{
		/// <summary>
		/// Проверяет наличие коллекции файлов для устройства, которое выбрано из списка при экземплярного создании.
		/// </summary>
		/// <param name="commonFile">Коллекция файлов устройства.</param>
		/// <returns>Возвращает True, если коллекция файлов для выбранного устройства успешно сохранена.</returns>
		bool Exists(ICommonFile commonFile);
		/// <summary>
		/// Предназначен для выбора устройства, для которого осуществляется сохранение коллекции файлов.
		/// </summary>
		/// <param name="device">Номер выбранного устройства.</param>
		/// <param name="commonFile">Коллекция файлов устройства.</param>
		/// <returns>Возвращает True, если коллекция файлов выбранного устройства успешно сохранена.</returns>
		bool Exists(int device, ICommonFile commonFile);
	}
}
