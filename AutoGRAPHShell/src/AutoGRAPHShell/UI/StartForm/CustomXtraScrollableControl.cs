using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;


namespace AutoGRAPHShell.UI.StartForm
{
	/// <summary>
	/// Класс, расширяющий стандартную возможность прокрутки (только по вертикали) до возможности 
	/// прокрутки любым дочерним элементом CustomXtraScrollableControl'a колеса мыши. Также добавлена возможность 
	/// транслировать события колеса мыши от дочерних элементов.
	/// </summary>
    public class CustomXtraScrollableControl : XtraScrollableControl
    {
        /// <summary>
        /// Включает обработку событий прокрутки колеса мыши
        /// </summary>
        public void EnableScrollOnMouseWheel()
        {
            VisibleChanged += OnVisibleChanged;
        }

        /// <summary>
        /// Выключает обработку событий прокрутки колеса мыши
        /// </summary>
        public void DisableScrollOnMouseWheel()
        {
            VisibleChanged -= OnVisibleChanged;
            // Only the children present now are detached. Controls added after the last visibility
            // change were never attached.
            UnsubscribeFromMouseWheel(Controls);
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            Select();
            // Detaching first keeps each child from getting a second handler every time visibility
            // changes; removing a handler that was never attached does nothing.
            UnsubscribeFromMouseWheel(Controls);
            SubscribeOnMouseWheel(Controls);
        }

        /// <summary>
        /// Walks the whole child tree, so nested controls also forward the wheel to this panel.
        /// </summary>
        private void SubscribeOnMouseWheel(Control.ControlCollection controlCollection)
        {
            foreach (Control child in controlCollection)
            {
                child.MouseWheel += OnMouseWheel;
                SubscribeOnMouseWheel(child.Controls);
            }
        }

        private void UnsubscribeFromMouseWheel(Control.ControlCollection controlCollection)
        {
            foreach (Control child in controlCollection)
            {
                child.MouseWheel -= OnMouseWheel;
                UnsubscribeFromMouseWheel(child.Controls);
            }
        }

        /// <summary>
        /// Включение необходимого функционала (виртуальная прокрутка колёсиком для любого дочернего 
        /// элемента, трансляция событий колёсика мыши для дочерних элементов).
        /// </summary>
        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
	        DXMouseEventArgs dxMouseEventArgs = DXMouseEventArgs.GetMouseArgs(e);
            // Marks the wheel as consumed so DevExpress child controls skip their own wheel
            // handling.
            dxMouseEventArgs.Handled = true;
            // The scroll step is the wheel delta itself, e.g. one notch of 120 moves 120 units.
            int delta = e.Delta >= 0 ? e.Delta : -e.Delta;
            if(e.Delta >= 0)
            {
                // Stops at 0 when scrolling up, because a value below the scroll minimum throws.
                if(VerticalScroll.Value < delta)
                {
                    VerticalScroll.Value = 0;
                }
                else
                {
                    VerticalScroll.Value += -delta;
                }
            }
            else
            {
                VerticalScroll.Value = Math.Min(VerticalScroll.Value + delta, VerticalScroll.Maximum);
            }
        }
    }
}
