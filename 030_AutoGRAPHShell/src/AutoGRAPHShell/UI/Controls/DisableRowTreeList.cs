/*
 * Extends the tree list so that handlers of CheckNodeEnabled can mark nodes as disabled. Each
 * handler receives a NodeEnabledEventArgs that starts out enabled. While styling each node cell,
 * the control recolors disabled nodes with a cached text color. It raises the same check before a
 * focus change, but only when DisableFocus is true. The color comes from the skin on the control's
 * own Load and StyleChanged events, or whenever outside code calls UpdateStyle.
 */
namespace AutoGRAPHShell.UI.Controls {
    using DevExpress.Skins;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;

    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// A TreeList that allows nodes to be disabled - much like what is
    /// available in Visual Studio. A disabled node is drawn in the skin's
    /// disabled row color and, when DisableFocus is set, cannot be focused.
    /// </summary>
    /// <remarks>
    /// See http://www.devexpress.com/Support/Center/Example/Details/E1779.
    /// </remarks>
    public partial class DisableRowTreeList : TreeList {
        /// <summary>
        /// Backing delegate for CheckNodeEnabled; while it is null, OnCheckNodeEnabled leaves every
        /// node enabled.
        /// </summary>
        private EventHandler<NodeEnabledEventArgs> checkNodeEnabled = null;
        public event EventHandler<NodeEnabledEventArgs> CheckNodeEnabled {
            add {
                EventHandler<NodeEnabledEventArgs> handler2;
                EventHandler<NodeEnabledEventArgs> handler = this.checkNodeEnabled;
                // CompareExchange publishes the combined delegate only if no other subscriber
                // changed the field since it was read; otherwise the loop retries with the current
                // value.
                do {
                    handler2 = handler;
                    EventHandler<NodeEnabledEventArgs> handler3 = (EventHandler<NodeEnabledEventArgs>)System.Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<NodeEnabledEventArgs>>(ref this.checkNodeEnabled, handler3, handler2);
                } while (handler != handler2);
            }
            remove {
                EventHandler<NodeEnabledEventArgs> handler2;
                EventHandler<NodeEnabledEventArgs> handler = this.checkNodeEnabled;
                // Same retry loop as add, using Delegate.Remove; a handler that is not attached
                // leaves the list unchanged.
                do {
                    handler2 = handler;
                    EventHandler<NodeEnabledEventArgs> handler3 = (EventHandler<NodeEnabledEventArgs>)System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<NodeEnabledEventArgs>>(ref this.checkNodeEnabled, handler3, handler2);
                } while (handler != handler2);
            }
        }

        private bool disableFocus = false;
        /// <summary>
        /// The DefaultValue matches the field initializer, so the designer writes this property
        /// only when it is set to true.
        /// </summary>
        [DefaultValue(false)]
        public bool DisableFocus {
            get { return this.disableFocus; }
            set { this.disableFocus = value; }
        }

        /// <summary>
        /// Standard WinForms text color until UpdateStyle reads the skin's disabled-row color, so
        /// disabled nodes are not yet distinguishable before Load.
        /// </summary>
        private Color defaultDisabledRowColor = System.Windows.Forms.Control.DefaultForeColor;

        public DisableRowTreeList()
            : base() {
            // In design mode no handlers are attached, so the designer draws a plain tree list.
            if(this.DesignMode) { return; }
            this.Load += DisableRowTreeList_Load;
            this.NodeCellStyle += DisableRowTreeList_NodeCellStyle;
            this.BeforeFocusNode += DisableRowTreeList_BeforeFocusNode;
            this.ShowingEditor += DisableRowTreeList_ShowingEditor;
            this.StyleChanged += DisableRowTreeList_StyleChanged;
        }

        void DisableRowTreeList_Load(object sender, EventArgs e) {
            this.UpdateStyle();
        }

        void DisableRowTreeList_StyleChanged(object sender, EventArgs e) {
            this.UpdateStyle();
        }

        /// <summary>
        /// Public, so outside code can force a re-read of the skin color; the Load and StyleChanged
        /// handlers also call it.
        /// </summary>
        public void UpdateStyle() {
            DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin(this.LookAndFeel);
            this.defaultDisabledRowColor = skin.Colors["TreeList.DisabledRow.Text"];
        }

        private void DisableRowTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e) {
            // With DisableFocus off, CanFocus is left untouched and no check is raised for focus
            // changes.
            if(this.DisableFocus) {
                NodeEnabledEventArgs be = new NodeEnabledEventArgs(e.Node);
                this.OnCheckNodeEnabled(sender, be);
                // Overwrites CanFocus with the check result, so a disabled node cannot take focus
                // and an enabled one is allowed.
                e.CanFocus = be.Enabled;
            }
        }

        /// <summary>
        /// Raised for each node cell being styled, so handlers run once per cell; only disabled
        /// nodes get a new ForeColor.
        /// </summary>
        private void DisableRowTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e) {
            NodeEnabledEventArgs ne = new NodeEnabledEventArgs(e.Node);
            this.OnCheckNodeEnabled(sender, ne);
            if(!ne.Enabled) {
                e.Appearance.ForeColor = defaultDisabledRowColor;
            }
        }

        /// <summary>
        /// Forwards the sender of the triggering tree-list event instead of this, and uses a local
        /// copy so the null check and the call see the same delegate.
        /// </summary>
        protected virtual void OnCheckNodeEnabled(object sender, NodeEnabledEventArgs e) {
            EventHandler<NodeEnabledEventArgs> handler = this.checkNodeEnabled;
            if(handler != null) {
                handler(sender, e);
            }
        }
    }

    /// <summary>
    /// Node plus a writable Enabled flag shared by every handler in the multicast list, so the last
    /// assignment wins.
    /// </summary>
    public class NodeEnabledEventArgs : NodeEventArgs {
        private bool enabled;
        public bool Enabled {
            get {
                return this.enabled;
            }
            set {
                this.enabled = value;
            }
        }

        public NodeEnabledEventArgs(TreeListNode node)
            : base(node) {
            // Starts enabled, so a node stays focusable and normally colored unless a handler sets
            // false.
            this.Enabled = true;
        }
    }
}
