using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraGrid.Columns;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm
    {
        /// <summary>Makes the form's controls, the table's row list (its points' lines on the chart) and the timer that shows the selection on the chart.</summary>
        public PropertiesRegistryTaringForm()
        {
            this.InitializeLayout();
            this.chartBindingList = new ChartBindingList(this.chartControl, this.ConstantLines);
            this.chartBindingList.ListChanged += this.OnItemsListChanged;
            this.chartBindingList.HasErrorChanged += this.UpdateErrorIndicator;
            this.refreshTimer = new System.Windows.Forms.Timer { Interval = 300 };
            this.refreshTimer.Tick += this.HandleRefresh;
        }

        /// <summary>Makes the row of the item the focused and only selected one, with the column focused, and scrolls it into view.</summary>
        private void FocusTableItem(ChartTareTableItem item, GridColumn column)
        {
            int rowHandle = this.gridView.GetRowHandle(this.chartBindingList.IndexOf(item));
            this.gridView.ClearSelection();
            this.gridView.FocusedRowHandle = rowHandle;
            this.gridView.FocusedColumn = column;
            this.gridView.SelectRow(rowHandle);
            this.gridView.MakeRowVisible(rowHandle);
        }

        /// <summary>Forgets where the pointer was over the chart: it is no longer known to be inside the selection.</summary>
        private void ResetChartHover()
        {
            this.hasSelection = false;
            this.isDragging = false;
        }

        /// <summary>With the left button down over the function's picture, focuses the row whose point lies nearest across.</summary>
        private void PictureBoxChart_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left || this.chartPictureBox.Width < 2 || this.approximationLookUp.EditValue == null)
                return;
            bool dependsOnSupply = this.dependsOnSupplyCheck.Checked;
            List<TareEntry> entries = ComputeTareEntry.createList(dependsOnSupply, (ApproximationType)this.approximationLookUp.EditValue, this.chartBindingList, false);
            if (entries.Count < 2)
                return;
            double minInput = entries[0].inputVal, maxInput = entries[entries.Count - 1].inputVal;
            double input = minInput + (maxInput - minInput) * e.X / (this.chartPictureBox.Width - 1);
            ChartTareTableItem nearest = null;
            double nearestDistance = double.MaxValue;
            foreach (ChartTareTableItem item in this.chartBindingList)
            {
                double? itemInput = dependsOnSupply ? item.inputVal / item.supplyVal : item.inputVal;
                if (itemInput == null || item.outputVal == null)
                    continue;
                double distance = Math.Abs(itemInput.Value - input);
                if (distance < nearestDistance)
                {
                    nearestDistance = distance;
                    nearest = item;
                }
            }
            if (nearest != null && !ReferenceEquals(this.FocusedTareRow, nearest))
                this.FocusTableItem(nearest, this.nameColumn);
        }

        /// <summary>Tells whether a grid column shows the property that changed.</summary>
        private sealed class ColumnMatcher
        {
            public PropertyDescriptor property;

            internal bool MatchesColumn(GridColumn column)
            {
                return column.FieldName == this.property.Name;
            }
        }

        /// <summary>Tests the form passes to the lists' queries.</summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal bool IsLinePresent(SelectableNotifiableConstantLine line)
            {
                return line != null;
            }
        }

        /// <summary>The device inputs as the items of the input list, each shown by its name.</summary>
        private sealed class DeviceInputItemEnumerator : IEnumerable<LookUpEditItem>
        {
            public DeviceInputItemEnumerator(int state)
            {
            }

            public IEnumerator<LookUpEditItem> GetEnumerator()
            {
                foreach (DeviceInput input in Enum.GetValues(typeof(DeviceInput)))
                    yield return new LookUpEditItem(input, input.ToString());
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        protected partial class ChartTareTableItem
        {
            /// <summary>True when the row has a line on the chart that can be selected.</summary>
            public bool Selectable => this.ConstantLine != null;
        }
    }
}
