/*
 * Wraps an ElementTreeListNode together with a GUID for the node, a GUID for its parent and a
 * virtual flag. Its read-only properties pass straight through to the wrapped element.
 */
using System;
using AutoGRAPHShell.Modules.ElementSelector;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public class TempElementTreeListNode
    {
        private Guid _virtualGUID;
        private Guid _virtualParentGUID;
        private ElementTreeListNode _element;
        private bool _isVirtual;

        public Guid VirtualGUID { get => _virtualGUID; set => _virtualGUID = value; }
        public Guid VirtualParentGUID { get => _virtualParentGUID; set => _virtualParentGUID = value; }
        public ElementTreeListNode element { get => _element; set => _element = value; }
        public bool IsVirtual { get => _isVirtual; set => _isVirtual = value; }

        /// <summary>
        /// Since isVirtual defaults to false, Name stays read-only unless the caller passes true.
        /// </summary>
        public TempElementTreeListNode(Guid virtualGuid, Guid virtualParentGuid, ElementTreeListNode elementInfo, bool isVirtual = false)
        {
            this.IsVirtual = isVirtual;
            this.VirtualGUID = virtualGuid;
            this.VirtualParentGUID = virtualParentGuid;
            // Every pass-through getter below dereferences element without a null check, so a null
            // elementInfo makes them throw.
            this.element = elementInfo;
        }

        public string Name
        {
            get => element.Name;
            set
            {
                // For non-virtual nodes the setter silently discards the value, leaving the
                // wrapped element unchanged.
                if (IsVirtual)
                    element.Name = value;
            }
        }
        public string Number { get => element.Number; }
        public int? SerialNo { get => element.SerialNo; }
        public string Identifier { get => element.Identifier; }

        public int ImageIndex
        {
            get
            {
                return element.ImageIndex;
            }
        }
    }
}
