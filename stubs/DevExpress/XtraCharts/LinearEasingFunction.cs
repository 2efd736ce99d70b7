// Stand-in for DevExpress XtraCharts (LinearEasingFunction): an animation's progress equal to its elapsed time.
namespace DevExpress.XtraCharts
{
    public class LinearEasingFunction
    {
        /// <summary>The progress at the elapsed part of the animation (0..1).</summary>
        public double Ease(double progress)
        {
            return progress;
        }
    }
}
