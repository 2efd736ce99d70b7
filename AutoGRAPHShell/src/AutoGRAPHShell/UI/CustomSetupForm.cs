using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// The settings windows the main window opens (elements, options, administration): the store of what the
    /// window remembers, the element kind it shows, and the page and property calls modules make through the shell.
    /// </summary>
    public class CustomSetupForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>What the window remembers between openings.</summary>
        public OptionsFormStore OptionsStore { get; set; }

        public ElementType SelectedElementType { get; set; }

        /// <summary>Shift was held when the window was asked for.</summary>
        public bool btn;

        /// <summary>Shows the page with the given index (a window without pages ignores it).</summary>
        public virtual void activatePage(int index, object parameters)
        {
        }

        /// <summary>Whether the serial number may be given to the element being edited.</summary>
        public virtual bool canSetSerialNumber(int? serialNumber)
        {
            return true;
        }

        /// <summary>A module changed registry properties the window may show.</summary>
        public virtual void propsModified(bool registerPropertyIsShown = false)
        {
        }
    }
}
