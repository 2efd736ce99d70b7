/*
 * Converts between an InspectedObject and an editable form whose parameters sit in a BindingList
 * of ParameterViewModel. The converting constructor wraps each parameter in array order, and
 * ToInspectedObject maps them back in list order, so a round trip keeps name, description and
 * parameter order.
 */
using AGInterfaces;
using System.Linq;

namespace
    AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class
        InspectedObjectViewModel
    {
        public string
            Name { get; set; }
        public string
            Description { get; set; }
        /// <summary>
        /// Initialized at declaration so both constructors start from an empty list; if a caller
        /// sets it to null, the Select in ToInspectedObject throws.
        /// </summary>
        public System.ComponentModel.BindingList<ParameterViewModel>
            Parameters { get; set; } = new System.ComponentModel.BindingList<ParameterViewModel>();

        public InspectedObjectViewModel()
        {
        }

        public InspectedObjectViewModel(
            InspectedObject inspectedObject)
        {
            Name =
                inspectedObject.Name;
            this.Description =
                inspectedObject.Description;

            // inspectedObject.Parameters must be non-null, since its Length is read here.
            for (int i = 0;
                 i <
                 inspectedObject.Parameters.Length;
                 i++)
            {
                Parameters.Add(
                    new ParameterViewModel(
                        inspectedObject.Parameters[
                            i]));
            }
        }

        public InspectedObject
            ToInspectedObject()
            => new InspectedObject
            {
                Name =
                    this.Name,
                Description =
                    this.Description,
                Parameters =
                    this
                        .Parameters
                        .Select(e =>
                                    e
                                        .ToTechControlParameter())
                        .ToArray()
            };
    }
}
