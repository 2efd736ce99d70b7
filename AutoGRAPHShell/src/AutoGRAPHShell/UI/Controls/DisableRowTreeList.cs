/*
 * A DevExpress tree list that greys out nodes reported as disabled by CheckNodeEnabled subscribers
 * and, when DisableFocus is set, also stops those nodes from getting focus. Each cell style or
 * focus request builds a NodeEnabledEventArgs that starts enabled. It raises the event with the
 * sender of the triggering event and reads Enabled back. The disabled colour is cached from the
 * current skin on Load, StyleChanged and ShowingEditor, and UpdateStyle refreshes it directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraTreeList;

namespace AutoGRAPHShell.UI.Controls
{
    public class DisableRowTreeList : TreeList
    {
        #region Custom Events

        private EventHandler<NodeEnabledEventArgs> _checkNodeEnabled;
        public event EventHandler<NodeEnabledEventArgs> CheckNodeEnabled
        {
            add
            {
                EventHandler<NodeEnabledEventArgs> prevHandler;
                EventHandler<NodeEnabledEventArgs> newHandler;
                // Lock-free add: retries until no other thread changed the field between reading
                // it and swapping in the combined delegate.
                do {
                    prevHandler = _checkNodeEnabled;
                    newHandler = (EventHandler<NodeEnabledEventArgs>)Delegate.Combine(prevHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _checkNodeEnabled, newHandler, prevHandler) != prevHandler);
            }
            remove
            {
                EventHandler<NodeEnabledEventArgs> prevHandler;
                EventHandler<NodeEnabledEventArgs> newHandler;
                // Removal uses the same compare-and-retry loop, so concurrent subscriptions are
                // not lost.
                do {
                    prevHandler = _checkNodeEnabled;
                    newHandler = (EventHandler<NodeEnabledEventArgs>)Delegate.Remove(prevHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _checkNodeEnabled, newHandler, prevHandler) != prevHandler);
            }
        }

        #endregion

        #region Auto Properties

        private bool _disableFocus;

        /// <summary>
        /// Off by default, so disabled nodes are only greyed out and can still be focused.
        /// </summary>
        [DefaultValue(false)]
        public bool DisableFocus
        {
            get {
                return _disableFocus;
            }
            set {
                _disableFocus = value;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Starting colour until the skin is first read; unlike the grid view, nothing reads the
        /// skin when the control is created, only on the hooked events.
        /// </summary>
        private Color _disabledTextColor = Control.DefaultForeColor;

        #endregion

        public DisableRowTreeList()
        {
            if (DesignMode) return;

            Load += UpdateStyleHandler;
            StyleChanged += StyleChangedHandler;
            BeforeFocusNode += BeforeFocusNodeHandler;
            ShowingEditor += UpdateStyleHandler;
            NodeCellStyle += NodeCellStyleHandler;
        }

        private void UpdateStyleHandler(object sender, EventArgs e)
        {
            UpdateStyle();
        }

        private void StyleChangedHandler(object sender, EventArgs e)
        {
            UpdateStyle();
        }

        /// <summary>
        /// Public so callers can refresh the cached colour at times other than Load, StyleChanged
        /// or ShowingEditor.
        /// </summary>
        public void UpdateStyle()
        {
            var skin = CommonSkins.GetSkin(LookAndFeel);
            _disabledTextColor = skin.Colors[CommonColors.DisabledText];
        }

        private void BeforeFocusNodeHandler(object sender, BeforeFocusNodeEventArgs e)
        {
            // With focus blocking off, CheckNodeEnabled is not raised here at all.
            if (!DisableFocus) return;
            var enableEventArgs = new NodeEnabledEventArgs(e.Node);
            OnCheckNodeEnabled(sender, enableEventArgs);
            // Enabled starts true, so with no subscriber every node stays focusable.
            e.CanFocus = enableEventArgs.Enabled;
        }

        private void NodeCellStyleHandler(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Raised for each cell of each painted node, so handler cost adds to every repaint.
            var enableEventArgs = new NodeEnabledEventArgs(e.Node);
            OnCheckNodeEnabled(sender, enableEventArgs);
            if (!enableEventArgs.Enabled) {
                e.Appearance.ForeColor = _disabledTextColor;
            }
        }

        protected virtual void OnCheckNodeEnabled(object sender,NodeEnabledEventArgs e)
        {
            // Local copy guards against a handler being removed between the null check and the
            // call.
            var eventHandler = _checkNodeEnabled;
            eventHandler?.Invoke(sender,e);
        }
    }
}
