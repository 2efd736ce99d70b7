// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGauges.Core.Base
{
    /// <summary>A part of a gauge; a change to it asks the gauge control to repaint.</summary>
    public abstract class BaseElement
    {
        internal System.Action Changed;

        protected void OnChanged()
        {
            Changed?.Invoke();
        }
    }
}
