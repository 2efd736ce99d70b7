/*
 * Extends the grid view so that handlers of CheckRowEnabled can mark rows as disabled. Each query
 * builds a RowEnabledEventArgs that starts out enabled, and handlers may clear it. The view asks
 * this before an editor opens and cancels the editor for disabled rows. It also asks while styling
 * each row and each cell, and paints disabled ones in a cached text color. That color is read from
 * the current skin whenever the view is attached to a grid control, and again on that control's
 * Load and StyleChanged events.
 */
namespace AutoGRAPHShell.UI.Controls {
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// A GridView that allows rows to be disabled - much like what is
    /// available in Visual Studio. A disabled row cannot be edited and
    /// is drawn in the skin's disabled row color.
    /// </summary>
    /// <remarks>
    /// See http://www.devexpress.com/Support/Center/Example/Details/E1779.
    /// </remarks>
    public class DisableRowGridView : GridView {
        #region Fields

        /// <summary>
        /// Backing delegate for CheckRowEnabled; while it is null, OnCheckRowEnabled leaves every
        /// row enabled.
        /// </summary>
        private EventHandler<RowEnabledEventArgs> checkRowEnabled = null;
        public event EventHandler<RowEnabledEventArgs> CheckRowEnabled {
            add {
                EventHandler<RowEnabledEventArgs> handler2;
                EventHandler<RowEnabledEventArgs> handler = this.checkRowEnabled;
                // Builds the combined delegate and publishes it with CompareExchange only if the
                // field still holds the value read; if another subscriber changed it in between,
                // the loop retries with the fresh value so no concurrent add is lost.
                do {
                    handler2 = handler;
                    EventHandler<RowEnabledEventArgs> handler3 = (EventHandler<RowEnabledEventArgs>)System.Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<RowEnabledEventArgs>>(ref this.checkRowEnabled, handler3, handler2);
                } while (handler != handler2);
            }
            remove {
                EventHandler<RowEnabledEventArgs> handler2;
                EventHandler<RowEnabledEventArgs> handler = this.checkRowEnabled;
                // Same retry loop as add, using Delegate.Remove; removing a handler that is not
                // attached leaves the list as it was.
                do {
                    handler2 = handler;
                    EventHandler<RowEnabledEventArgs> handler3 = (EventHandler<RowEnabledEventArgs>)System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<RowEnabledEventArgs>>(ref this.checkRowEnabled, handler3, handler2);
                } while (handler != handler2);
            }
        }

        /// <summary>
        /// Black only until UpdateStyle first reads the skin's disabled-row text color.
        /// </summary>
        private Color defaultDisabledRowColor = Color.Black;

        #endregion

        public DisableRowGridView()
            : base() {
            // In design mode no editing or style hooks are attached, so the designer shows a plain
            // grid view.
            if(this.DesignMode) { return; }
            this.ShowingEditor += DisableRowGridView_ShowingEditor;
            this.RowCellStyle += DisableRowGridView_RowCellStyle;
            this.RowStyle += DisableRowGridView_RowStyle;
        }

        protected override void OnGridControlChanged(GridControl prevControl) {
            if(this.DesignMode) {
                base.OnGridControlChanged(prevControl);
                return;
            }
            GridControl previousControl = prevControl;
            // Detach from the old control first, so a reassigned view stops reacting to its Load
            // and StyleChanged events and is not subscribed twice.
            if(previousControl != null) {
                prevControl.Load -= DisableRowGridView_Load;
                prevControl.StyleChanged -= DisableRowGridView_StyleChanged;
            }

            if(this.GridControl != null) {
                this.GridControl.Load += DisableRowGridView_Load;
                this.GridControl.StyleChanged += DisableRowGridView_StyleChanged;
            }

            // Refresh the cached color now rather than waiting for the new control to raise Load
            // or StyleChanged.
            this.UpdateStyle();

            base.OnGridControlChanged(prevControl);
        }

        private void DisableRowGridView_Load(object sender, EventArgs e) {
            this.UpdateStyle();
        }

        private void DisableRowGridView_StyleChanged(object sender, EventArgs e) {
            this.UpdateStyle();
        }

        /// <summary>
        /// Reads the disabled-row text color of the skin chosen by this view's LookAndFeel; the two
        /// style handlers use the cached value.
        /// </summary>
        private void UpdateStyle() {
            DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin(this.LookAndFeel);
            this.defaultDisabledRowColor = skin.Colors["GridControl.DisabledRow.Text"];
        }

        private void DisableRowGridView_ShowingEditor(object sender, CancelEventArgs e) {
            // Checks the focused row, taken as the row the editor opens for; setting Cancel when a
            // handler reports it disabled keeps the editor from showing.
            RowEnabledEventArgs re = new RowEnabledEventArgs(this.FocusedRowHandle);
            this.OnCheckRowEnabled(re);
            e.Cancel = !re.Enabled;
        }

        /// <summary>
        /// This handler and the cell handler below each raise CheckRowEnabled once per call, so
        /// handlers run for every row and every cell styled and should stay cheap.
        /// </summary>
        private void DisableRowGridView_RowStyle(object sender, RowStyleEventArgs e) {
            RowEnabledEventArgs re = new RowEnabledEventArgs(e.RowHandle);
            this.OnCheckRowEnabled(re);
            // Enabled rows keep the appearance the grid already computed.
            if(!re.Enabled) {
                e.Appearance.ForeColor = defaultDisabledRowColor;
            }
        }

        private void DisableRowGridView_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            RowEnabledEventArgs re = new RowEnabledEventArgs(e.RowHandle);
            this.OnCheckRowEnabled(re);
            if(!re.Enabled) {
                e.Appearance.ForeColor = defaultDisabledRowColor;
            }
        }

        /// <summary>
        /// Invokes a local copy of the delegate, so a handler removed on another thread cannot null
        /// the field between the check and the call.
        /// </summary>
        protected virtual void OnCheckRowEnabled(RowEnabledEventArgs e) {
            EventHandler<RowEnabledEventArgs> handler = this.checkRowEnabled;
            if(handler != null) {
                handler(this, e);
            }
        }
    }

    /// <summary>
    /// Row handle plus a writable Enabled flag; every handler in the multicast list gets the same
    /// instance, so the last assignment wins.
    /// </summary>
    public class RowEnabledEventArgs : RowEventArgs {
        private bool enabled;
        public bool Enabled {
            get {
                return this.enabled;
            }
            set {
                this.enabled = value;
            }
        }

        public RowEnabledEventArgs(int rowHandle)
            : base(rowHandle) {
            // Starts enabled, so rows stay editable and normally colored unless a handler sets
            // false.
            this.Enabled = true;
        }
    }
}
