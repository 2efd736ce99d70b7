/*
 * Keeps a list of chart tare-table items in step with a chart's constant-line collection and
 * tracks whether any item has an error. Inserting or replacing an item adds its existing line to
 * the chart, subscribes to its events and links the item to this list. Afterwards, the item's
 * LineCreated and LineRemoving events add or remove its line in the collection. Any list change,
 * and any HasError change on an item, recomputes the list's HasError flag. Clearing the list
 * unlinks every item and empties the whole line collection in one step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        #region ChartBindingList

        protected partial class ChartBindingList : BindingList<ChartTareTableItem>
        {
            /// <summary>
            /// Both arguments are required. The look-and-feel source gives the skin color for each
            /// added line, and the collection receives the lines.
            /// </summary>
            public ChartBindingList(ISupportLookAndFeel supportLookAndFeel, ConstantLineCollection constantLineCollection)
            {
                if (supportLookAndFeel == null)
                    throw new ArgumentNullException(nameof(supportLookAndFeel));
                this.lookAndFeel = supportLookAndFeel;

                if (constantLineCollection == null)
                    throw new ArgumentNullException(nameof(constantLineCollection));
                this.constantLines = constantLineCollection;

                // Subscribing to its own ListChanged means every add, remove, replace or reset
                // recomputes the aggregate error flag.
                ListChanged += OnListChanged;
            }

            private void OnListChanged(object sender, ListChangedEventArgs e)
            {
                UpdateHasError();
            }

            protected override void InsertItem(int index, ChartTareTableItem item)
            {
                if (item == null)
                    throw new ArgumentNullException(nameof(item));

                // An item that already has a line when inserted gets it colored and added now. An
                // item without one adds it later through LineCreated.
                if (item.ConstantLine != null)
                    AddConstantLine(item);

                item.PropertyChanged += OnItemPropertyChanged;
                item.LineCreated += OnLineCreated2;
                item.LineRemoving += OnLineRemoving2;

                // The item is linked to this list before the base call raises ListChanged.
                item.SetParent(this);
                base.InsertItem(index, item);
            }

            protected override void SetItem(int index, ChartTareTableItem item)
            {
                // If the index exists, the item being replaced is disposed before the new one is
                // wired up.
                if (Count > index)
                    this[index].Dispose();

                if (item == null)
                    throw new ArgumentNullException(nameof(item));

                if (item.ConstantLine != null)
                    AddConstantLine(item);

                item.PropertyChanged += OnItemPropertyChanged;
                item.LineCreated += OnLineCreated2;
                item.LineRemoving += OnLineRemoving2;

                item.SetParent(this);
                base.SetItem(index, item);
            }

            protected override void RemoveItem(int index)
            {
                // The item is disposed only when the index is within range; the base call still
                // handles the index itself.
                if (Count > index)
                    this[index].Dispose();
                
                base.RemoveItem(index);
            }

            protected override void ClearItems()
            {
                // Items are only unlinked here, not disposed, and the line collection is emptied
                // as a whole rather than line by line.
                foreach (var item in this)
                    item.ResetParent();
                constantLines.Clear();
                base.ClearItems();
            }

            private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Only changes to HasError affect the aggregate flag; all other property changes
                // are ignored.
                if (e.PropertyName != nameof(ChartTareTableItem.HasError))
                    return;

                UpdateHasError();
            }

            private void OnLineCreated2(object sender, EventArgs e)
            {
                // A sender that is not a ChartTareTableItem becomes null, which AddConstantLine
                // ignores.
                AddConstantLine(sender as ChartTareTableItem);
            }

            private void OnLineRemoving2(object sender, EventArgs e)
            {
                RemoveConstantLine(sender as ChartTareTableItem);
            }

            private void AddConstantLine(ChartTareTableItem item)
            {
                if (item != null)
                {
                    // The color comes from the skin's InfoText color at the moment the line is
                    // added, so lines added earlier keep the color they were given.
                    item.ConstantLine.BaseColor = CommonSkins.GetSkin(lookAndFeel.LookAndFeel).Colors[CommonColors.InfoText];
                    constantLines.Add(item.ConstantLine);
                }
            }

            private void RemoveConstantLine(ChartTareTableItem item)
            {
                if (item != null)
                    constantLines.Remove(item.ConstantLine);
            }

            private void UpdateHasError()
            {
                // For example, three items with one in error give true. An empty list gives false.
                HasError = this.Any(item => item.HasError);
            }

            protected virtual void OnHasErrorChanged()
            {
                // The handler is copied to a local before it is invoked.
                var handler = hasErrorChangedHandler;
                handler?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
