/*
 * Pairs an element tree node with its own identifier, a parent identifier and a flag marking it as
 * a placeholder. The display properties at the end read straight through to the wrapped node, so
 * they always show that node's current values. Only a placeholder lets its name be changed through
 * this wrapper.
 */
using System;
using AutoGRAPHShell.Modules.ElementSelector;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    /// <summary>
    /// 由于部分文件夹在显示树的时候需要先行创建一个虚拟节点或者
    /// 在等元素类别树lazyLoad的时候需要一个虚拟的节点顶起  但是
    /// 每次文件夹自身展开的时候又需要移除该虚拟节点   故而将这个
    /// 虚拟的节点进行标记   然后返回给调用放即先执行insert后执行move
    /// </summary>
    public class TempElementTreeListNode
    {
        /// <summary>
        /// Both identifiers are stored exactly as passed to the constructor, with no checks.
        /// </summary>
        private Guid virtualGuid ;
        private Guid virtualParentGuid ;
        public Guid VirtualGUID
        {
            get { return virtualGuid; }
            set { virtualGuid = value; }
        }
        public Guid VirtualParentGUID
        {
            get { return virtualParentGuid; }
            set { virtualParentGuid = value; }
        }
        private ElementTreeListNode elementNode;
        public ElementTreeListNode element
        {
            get { return elementNode; }
            set { elementNode = value; }
        }

        private bool isVirtual;
        public bool IsVirtual
        {
            get { return isVirtual; }
            set { isVirtual = value; }
        }

        //构造函数
        public TempElementTreeListNode(Guid virtualGuid, Guid virtualParentGuid,
            ElementTreeListNode elementInfo, bool isVirtual = false)
        {
            IsVirtual = isVirtual;
            VirtualParentGUID = virtualParentGuid;
            VirtualGUID = virtualGuid;
            element = elementInfo;
        }

        public string Name
        {
            // The name is read from the wrapped node on each call, so a null node passed to the
            // constructor throws here.
            get { return element.Name; }
            // For a non-virtual wrapper the assignment is silently dropped. For a virtual one it
            // changes the wrapped node object itself.
            set { if (IsVirtual) { element.Name = value; } }
        }

        /// <summary>
        /// These read-only properties share the same null rule as Name.
        /// </summary>
        public string Number { get { return element.Number; } }
        public int? SerialNo { get { return element.SerialNo; } }
        public string Identifier { get { return element.Identifier; } }
        public int ImageIndex { get { return element.ImageIndex; } }
    }
}
