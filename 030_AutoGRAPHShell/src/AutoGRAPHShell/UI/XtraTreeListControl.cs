using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Тreelist-контрол
    /// </summary>
    public class XtraTreeListControl : FastReport.Dialog.DialogControl
    {
        private readonly TreeList _treeList;

        /// <summary>
        /// Получает сам TreeList-контрол.
        /// </summary>
        [Browsable(false)]
        public TreeList TreeList => _treeList;

        public TreeListColumnCollection Columns => TreeList.Columns;


        /// <summary>
        /// Gets or sets the datasource containing the TreeList-контрол.
        /// </summary>
        public FastReport.Data.DataSourceBase DataSource
        {
            get { return _DataSource; }
            set
            {
                _DataSource = value;
                InitializeControl();
            }
        }


        public FastReport.Data.DataSourceBase _DataSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="XtraTreeListControl"/> class.
        /// </summary>
        public XtraTreeListControl()
        {
            Control = _treeList = new TreeList();

            TreeList.BeforeCheckNode += TreeListBeforeCheckNode;
            TreeList.AfterCheckNode += TreeListAfterCheckNode;
            TreeList.ColumnChanged += TreeListColumnChanged;
        }

        public override void InitializeControl()
        {
            base.InitializeControl();
            if (DataSource != null)
            {
                DataSource.Init();
                List<object> rows = new List<object>();
                DataSource.First();
                while (DataSource.HasMoreRows)
                {
                    var row = DataSource.CurrentRow;
                    rows.Add(row);
                    DataSource.Next();
                }
                TreeList.DataSource = rows;
                TreeList.ExpandAll();
            }
        }


        /// <summary>
        /// Gets or sets the name of primary key field.
        /// </summary>
        public string KeyFieldName
        {
            get { return TreeList.KeyFieldName; }
            set { TreeList.KeyFieldName = value; }
        }


        /// <summary>
        /// Gets or sets the name of field containing the parent key value.
        /// </summary>
        public string ParentFieldName
        {
            get { return TreeList.ParentFieldName; }
            set { TreeList.ParentFieldName = value; }
        }



        /// <summary>
        /// Gets a set of view-specific properties associated with a TreeList.
        /// </summary>
        public TreeListOptionsView OptionsView
        {
            get { return TreeList.OptionsView; }
        }



        /// <summary>
        /// Gets a set of behavior-specific properties associated with a TreeList.
        /// </summary>
        public TreeListOptionsBehavior OptionsBehavior
        {
            get { return TreeList.OptionsBehavior; }
        }

        /// <summary>
        /// Gets a set of selection-specific properties associated with a TreeList.
        /// </summary>
        public TreeListOptionsSelection OptionsSelection
        {
            get { return TreeList.OptionsSelection; }
        }

        /// <summary>
        /// Gets a set of visual properties associated with popup menus in a TreeList.
        /// </summary>
        public TreeListOptionsMenu OptionsMenu
        {
            get { return TreeList.OptionsMenu; }
        }


        /// <summary>
        /// Gets filter related options.
        /// </summary>
        public TreeListOptionsFilter OptionsFilter
        {
            get { return TreeList.OptionsFilter; }
        }

        /// <summary>
        /// Serializes any control-specific objects or references.
        /// </summary>
        /// <param name="writer">The writer object.</param>
        public override void Serialize(FastReport.Utils.FRWriter writer)
        {
            base.Serialize(writer);

            XtraTreeListControl c = writer.DiffObject as XtraTreeListControl;

            var stream = new MemoryStream();
            TreeList.SaveLayoutToStream(stream, OptionsLayoutBase.FullLayout);
            writer.WriteStr("Layout", System.Convert.ToBase64String(stream.ToArray()));

            if (DataSource != c.DataSource)
                writer.WriteRef("DataSource", DataSource);
        }

        /// <summary>
        /// Deserialize control and all its data.
        /// </summary>
        /// <param name="reader">Serialization reader object.</param>
        public override void Deserialize(FastReport.Utils.FRReader reader)
        {
            string layout = reader.ReadStr("Layout");
            if (!string.IsNullOrEmpty(layout))
            {
                TreeList.RestoreLayoutFromStream(new MemoryStream(System.Convert.FromBase64String(layout)));
                TreeList.PerformLayout();   // переинит размера строк
            }
            base.Deserialize(reader);
        }

        private static void TreeListBeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            e.State = (e.PrevState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
        }

        private static void TreeListAfterCheckNode(object sender, NodeEventArgs e)
        {
            CheckChilds(e.Node, e.Node.CheckState);
            CheckParent(e.Node, e.Node.CheckState);
        }

        private static void CheckChilds(TreeListNode parentNode, CheckState parentState)
        {
            for (var i = 0; i < parentNode.Nodes.Count; i++)
            {
                parentNode.Nodes[i].CheckState = parentState;
                CheckChilds(parentNode.Nodes[i], parentState);
            }
        }

        private static void CheckParent(TreeListNode childNode, CheckState childState)
        {
            if (childNode.ParentNode == null)
                return;
            var isAllSameState = false;
            var tempState = CheckState.Unchecked;
            for (var i = 0; i < childNode.ParentNode.Nodes.Count; i++)
            {
                tempState = childNode.ParentNode.Nodes[i].CheckState;

                if (!childState.Equals(tempState))
                {
                    isAllSameState = true;
                    break;
                }
            }

            childNode.ParentNode.CheckState = isAllSameState ? CheckState.Indeterminate : childState;
            CheckParent(childNode.ParentNode, childState);
        }

        private void TreeListColumnChanged(object sender, ColumnChangedEventArgs e)
        {
            var i = 0;
            foreach (var col in TreeList.Columns)
                ((TreeListColumn)col).Name = "col" + i++;
            if (Report != null)
            {
                if (Report.Designer != null)
                    Report.Designer.SetModified();
            }
        }
    }
}
