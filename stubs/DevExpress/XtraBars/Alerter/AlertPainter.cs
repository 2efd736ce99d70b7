// Stand-in for DevExpress.XtraBars.Alerter.AlertPainter (a plain replacement over Windows Forms): draws an alert
// window's content when it paints; a derived painter draws over it.
using DevExpress.Skins;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertPainter
    {
        public AlertPainter(AlertFormCore form)
        {
            Owner = form as AlertForm;
        }

        /// <summary>The alert window painted.</summary>
        public AlertForm Owner { get; }

        /// <summary>The plain content: the window's background (its caption and text are its own labels).</summary>
        protected virtual void DrawContent(GraphicsCache cache, Skin skin)
        {
        }

        internal void Draw(GraphicsCache cache)
        {
            DrawContent(cache, null);
        }
    }
}
