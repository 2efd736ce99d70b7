using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// The small functions the parameters sheet hands to LINQ and to its editors (one shared instance):
    /// a tree node's parameter, whether a parameter may not be removed, copies of parameters, and the
    /// characters a parameter name may hold.
    /// </summary>
    internal sealed class DelegateCache
    {
        internal static readonly DelegateCache Instance = new DelegateCache();

        private DelegateCache()
        {
        }

        /// <summary>The parameter a tree node stands for (null for a group node).</summary>
        internal DeviceParameter ToParameterNode(TreeListNode node)
        {
            return node?.Tag as DeviceParameter;
        }

        /// <summary>Whether the parameter was made by the designer or is one the handler needs.</summary>
        internal bool IsDesignerOrRequired(DeviceParameter parameter)
        {
            return parameter != null && (parameter.byDesigner || DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(parameter.name));
        }

        /// <summary>A deep copy of the parameter.</summary>
        internal DeviceParameter CloneParameter(DeviceParameter parameter)
        {
            return parameter.CloneObject();
        }

        /// <summary>A deep copy of the parameter for pasting as the user's own: it no longer belongs to the designer.</summary>
        internal DeviceParameter CloneParameterForCopy(DeviceParameter parameter)
        {
            DeviceParameter copy = parameter.CloneObject();
            copy.byDesigner = false;
            return copy;
        }

        /// <summary>Whether the character may stand in a parameter name (a letter, a digit or '_').</summary>
        internal bool IsIdentifierCharacter(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }
}
