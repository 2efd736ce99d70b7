using System.Drawing;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    public partial class ElementTreeViewNode
    {
        /// <summary>The identifier, as the elements window's identifier column (elementValueColumn) binds it.</summary>
        public string Value { get => Identifier; set => Identifier = value; }

        /// <summary>The name, kind and colour, as the partial export's element trees (ElementsTreeList) bind them.</summary>
        public string Название => Name;

        public GroupNodeType Тип => Type;

        public Color Цвет => ElementTypeColor;
    }
}
