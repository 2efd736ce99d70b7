namespace AutoGRAPHShell.UI.Modules.DataViewer
{
	//  Класс, описывающий основные свойства объекта.
	public sealed partial class DataViewer : AutoGRAPHShell.Modules.DataViewer.DataViewer, AGInterfaces.UI.IViewer,
		AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.IViewer
	{
	}
}
