/*
 * Keeps a bound list of tare-table chart items in step with a collection of chart constant lines.
 * Each item stored in the list gets its line coloured from the current skin and added, and the
 * item's line events later add or remove that line. Replaced or removed items are disposed, while
 * clearing only detaches every item and empties the line collection. A change to any item's
 * "outputVal" recomputes the list-wide HasError flag.
 */
using DevExpress.Skins;
using System;
using System.ComponentModel;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : DevExpress.XtraEditors.XtraForm {
        protected partial class ChartBindingList : BindingList<ChartTareTableItem>
        {
            /// <summary>
            /// Runs when an index is assigned: the item being replaced is disposed, then the new
            /// one is styled, hooked to this list's handlers and given this list as parent before
            /// the base stores it.
            /// </summary>
            protected override void SetItem(int index, ChartTareTableItem item)
            {
                var count = Count;

                if (index < count)
                {
                    var listItem = this[index];
                    listItem.Dispose();
                }

                if (item == null)
                {
                    throw new ArgumentNullException("item");
                }

                // Items that already own a constant line get it added now; items without one get
                // it later through LineCreated.
                if (item.ConstantLine != null)
                {
                    ApplyLineStyle(item);
                }

                item.PropertyChanged += OnItemPropertyChanged;
                item.LineCreated += OnConstantLineCreated;
                item.LineRemoving += OnLineRemoving2;
                item.SetParent(this);

                base.SetItem(index, item);
            }

            protected override void RemoveItem(int index)
            {
                var count = Count;

                // The item is disposed before the base removal, while it is still reachable by
                // index.
                if (index < count)
                {
                    var listItem = this[index];
                    listItem.Dispose();
                }
                base.RemoveItem(index);
            }

            protected override void ClearItems()
            {
                // Unlike RemoveItem, clearing detaches items without disposing them, and all lines
                // leave the collection in one Clear call rather than item by item.
                foreach (var item in this)
                {
                    item.ResetParent();
                }
                constantLineCollection.Clear();
                base.ClearItems();
            }

            private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Only "outputVal" changes can alter the error state, so other property names are
                // ignored.
                if (e.PropertyName != "outputVal") return;

                UpdateHasError();
            }

            private void OnConstantLineCreated(object sender, EventArgs e)
            {
                ApplyLineStyle(sender as ChartTareTableItem);
            }

            private void OnLineRemoving2(object sender, EventArgs e)
            {
                RemoveConstantLine(sender as ChartTareTableItem);
            }

            private void ApplyLineStyle(ChartTareTableItem item)
            {
                if (item != null)
                {
                    // The colour comes from the InfoText entry of the active skin, so lines match
                    // the current look and feel.
                    item.ConstantLine.BaseColor = CommonSkins.GetSkin(lookAndFeel.LookAndFeel).Colors[CommonColors.InfoText];
                    constantLineCollection.Add(item.ConstantLine);
                }
            }

            private void RemoveConstantLine(ChartTareTableItem item)
            {
                if (item != null)
                {
                    constantLineCollection.Remove(item.ConstantLine);
                }
            }

            private void UpdateHasError()
            {
                // True when at least one item reports an error; an empty list yields false.
                HasError = this.Any(x => x.HasError);
            }

            protected virtual void OnHasErrorChanged()
            {
                // Notifies whoever is attached through hasErrorChangedHandler, if anyone is.
                hasErrorChangedHandler?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
