using AGInterfaces;

namespace AutoGRAPHCharts
{
	[ModuleInfo("Charts", "Basic", "Module for working with graphs and charts", "ChartsViewer", false)]
	public partial class ChartsViewer : IViewer
	{
	}
}
