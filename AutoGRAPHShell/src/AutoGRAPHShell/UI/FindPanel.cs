/*
 * Wraps a button edit that feeds the find filter of an attached GridView after a pause in typing.
 * Each edit change stops the timer and, only when FindMode is Always, restarts it with FindDelay;
 * the first tick copies the edit value into the view's FindFilterText and stops the timer. The
 * combo button clears the text.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI {
    public partial class FindPanel : UserControl {
        private GridView _view;
        private FindMode _findMode;
        private int _findDelay;

        private ButtonEdit _lookUpEdit;
        private Timer _timer;

        public FindPanel() => InitializeComponent();

        public FindMode FindMode {
            get => _findMode;
            set {
                _findMode = value;
                if (View != null) View.OptionsFind.FindMode = value;
            }
        }

        public GridView View {
            get => _view;
            set => _view = value;
        }

        public int FindDelay {
            get => _findDelay;
            // Non-positive values are clamped, so 0 or -5 is stored as 1.
            set => _findDelay = value <= 0 ? 1 : value;
        }

        private void Timer_Tick(object sender, EventArgs e) {
            View.FindFilterText = _lookUpEdit.EditValue.ToString();
            _timer.Stop();
        }

        private void LookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e) => _lookUpEdit.Text = string.Empty;

        private void LookUpEdit_EditValueChanged(object sender, EventArgs e) {
            _timer.Stop();
            if (FindMode != FindMode.Always) return;
            _timer.Interval = _findDelay;
            _timer.Start();
        }
    }
}
