using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    // Written for the group sheet (030's copy) where neither copy holds them: a page's place among the splitter sets, and
    // the caption typed in the rename box given to the selected set, and a dragged page's set moved with it.
    public partial class TripsSelectorGrpIndOptSheet
    {
        /// <summary>The page's index in the tab control (UndefinedIndex when it holds no such page).</summary>
        private int GetIndexOfTab(XtraTabPage page)
        {
            return page == null ? UndefinedIndex : tabControl.TabPages.IndexOf(page);
        }

        /// <summary>The selected set takes the caption typed in the rename box; the box is hidden.</summary>
        private void ApplyRenaming()
        {
            XtraTabPage page = tabControl.SelectedTabPage;
            int index = GetIndexOfTab(page);
            if (index != UndefinedIndex && index < splittersList.Count)
            {
                splittersList[index].caption = tbRenamer.Text;
                page.Text = string.Format("{0}. {1} - {2}", index + 1, capSeparator[0], splittersList[index].caption);
            }
            tbRenamer.Visible = false;
        }

        /// <summary>A page dropped where it was dragged: its splitter set takes the same place among the sets.</summary>
        private void tabControl_DragDrop(object sender, DragEventArgs e)
        {
            int index = GetIndexOfTab(draggingPage);
            if (dragging && index != UndefinedIndex && draggedPageInitialPosition != UndefinedIndex && index < splittersList.Count && draggedPageInitialPosition < splittersList.Count)
            {
                var moved = splittersList[draggedPageInitialPosition];
                splittersList.RemoveAt(draggedPageInitialPosition);
                splittersList.Insert(index, moved);
            }
            dragging = false;
            dragBoardRectangle = Rectangle.Empty;
        }
    }
}
