/*
 * A DevExpress grid view that greys out the text of rows that subscribers to CheckRowEnabled
 * report as disabled. For each row and cell style request it builds a RowEnabledEventArgs that
 * starts enabled and raises the event. If any handler cleared Enabled, it sets the foreground to
 * the skin's disabled-text colour. That colour is cached in a field and refreshed from the current
 * skin when a grid control is attached, loads, changes style, or an editor is about to show. When
 * DesignMode is true none of these handlers are wired.
 */
using System;
using System.Drawing;
using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Controls
{
    public class DisableRowGridView : GridView
    {
        #region Custom Events

        private EventHandler<RowEnabledEventArgs> _checkRowEnabled;
        public event EventHandler<RowEnabledEventArgs> CheckRowEnabled
        {
            add
            {
                EventHandler<RowEnabledEventArgs> prevHandler;
                EventHandler<RowEnabledEventArgs> newHandler;
                // Lock-free add: the combined delegate is stored only if the field still holds the
                // delegate it was built from; if another thread changed it meanwhile, the loop
                // rebuilds and retries.
                do {
                    prevHandler = _checkRowEnabled;
                    newHandler = (EventHandler<RowEnabledEventArgs>)Delegate.Combine(prevHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _checkRowEnabled, newHandler, prevHandler) != prevHandler);
            }
            remove
            {
                EventHandler<RowEnabledEventArgs> prevHandler;
                EventHandler<RowEnabledEventArgs> newHandler;
                // Same compare-and-retry loop for removal, so concurrent add and remove calls
                // never lose a subscriber.
                do {
                    prevHandler = _checkRowEnabled;
                    newHandler = (EventHandler<RowEnabledEventArgs>)Delegate.Remove(prevHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _checkRowEnabled, newHandler, prevHandler) != prevHandler);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Used until UpdateDisabledColor first reads the skin colour.
        /// </summary>
        private Color _disabledTextColor = Color.Black;

        #endregion

        public DisableRowGridView()
        {
            if (DesignMode) return;

            ShowingEditor += UpdateStyleHandler;
            RowCellStyle += RowCellStyleHandler;
            RowStyle += RowStyleHandler;
        }

        protected override void OnGridControlChanged(GridControl prevControl)
        {
            if (!DesignMode)
            {
                // Detach from the old control first, so a control this view leaves no longer
                // triggers colour refreshes here.
                if (prevControl != null)
                {
                    prevControl.Load -= UpdateStyleHandler;
                    prevControl.StyleChanged -= StyleChangedHandler;
                }

                if (GridControl != null)
                {
                    GridControl.Load += UpdateStyleHandler;
                    GridControl.StyleChanged += StyleChangedHandler;
                }

                // Read the skin colour at attach time, so rows painted before the control's Load
                // event already get the skin's disabled colour.
                UpdateDisabledColor();
            }

            base.OnGridControlChanged(prevControl);
        }

        private void UpdateStyleHandler(object sender, EventArgs e)
        {
            UpdateDisabledColor();
        }

        private void StyleChangedHandler(object sender, EventArgs e)
        {
            UpdateDisabledColor();
        }

        private void UpdateDisabledColor()
        {
            // The skin is looked up from this view's LookAndFeel, so the cached colour only
            // follows a skin change once one of the hooked events fires again.
            var skin = CommonSkins.GetSkin(LookAndFeel);
            _disabledTextColor = skin.Colors[CommonColors.DisabledText];
        }

        private void RowStyleHandler(object sender, RowStyleEventArgs e)
        {
            // The event is raised anew on every row style request, and again per cell below, so
            // handler cost adds to each repaint.
            var enableEventArgs = new RowEnabledEventArgs(e.RowHandle);
            OnCheckRowEnabled(enableEventArgs);
            if (!enableEventArgs.Enabled) {
                e.Appearance.ForeColor = _disabledTextColor;
            }
        }

        private void RowCellStyleHandler(object sender, RowCellStyleEventArgs e)
        {
            // Cell appearance is styled separately from row appearance, so cells are recoloured
            // here as well; without this, cell text could keep its normal colour.
            var enableEventArgs = new RowEnabledEventArgs(e.RowHandle);
            OnCheckRowEnabled(enableEventArgs);
            if (!enableEventArgs.Enabled) {
                e.Appearance.ForeColor = _disabledTextColor;
            }
        }

        protected virtual void OnCheckRowEnabled(RowEnabledEventArgs e)
        {
            // Copying to a local first means a handler removed on another thread between the null
            // check and the call cannot cause a null reference.
            var eventHandler = _checkRowEnabled;
            eventHandler?.Invoke(this,e);
        }
    }
}
