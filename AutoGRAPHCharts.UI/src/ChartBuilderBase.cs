/// <summary>
/// Common base of the two series builders of a chart: the swift plot builder (curves) and the
/// series manager (status rows). The chart asks both the same questions: is there anything to
/// draw, and should the icons (labels) of status bands be shown.
/// </summary>
internal abstract class ChartBuilderBase
{
	/// <summary>
	/// True when the builder has registered series and is bound to a diagram, so it can draw and
	/// answer hit tests.
	/// </summary>
	internal abstract bool HasSeries();

	/// <summary>
	/// Shows or hides the icons drawn in the status bands of the builder's series.
	/// </summary>
	internal abstract void SetShowLabels(bool value);
}
