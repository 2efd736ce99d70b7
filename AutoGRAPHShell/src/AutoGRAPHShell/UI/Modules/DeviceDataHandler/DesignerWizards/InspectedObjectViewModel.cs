/*
 * Wraps an InspectedObject as an editable model whose parameters sit in a BindingList, and turns
 * it back into an InspectedObject. Loading wraps each TechControlParameter in a
 * ParameterViewModel. Saving calls ToTechControlParameter on every list item in list order, so
 * edits made through the list are carried back.
 */
using System;
using System.ComponentModel;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public class InspectedObjectViewModel
	{
		public string Name { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// Starts empty, so an object built with the parameterless constructor saves with a
		/// zero-length Parameters array.
		/// </summary>
		public BindingList<ParameterViewModel> Parameters { get; set; } = new BindingList<ParameterViewModel>();


		public InspectedObjectViewModel()
		{
		}

		public InspectedObjectViewModel(InspectedObject inspectedObject)
		{
			Name = inspectedObject.Name;
			TechControlParameter[] parameters = inspectedObject.Parameters;
			for (int i = 0; i < parameters.Length; i++)
			{
				ParameterViewModel item = new ParameterViewModel(parameters[i]);
				Parameters.Add(item);
			}
			Description = inspectedObject.Description;
		}

		public InspectedObject ToInspectedObject()
		{
			InspectedObject obj = new InspectedObject
			{
				Name = Name,
				Description = Description
			};
			InspectedObject inspectedObject = obj;
			BindingList<ParameterViewModel> bindingList = Parameters;
			Func<ParameterViewModel, TechControlParameter> selector = (ParameterViewModel parm) => parm.ToTechControlParameter();
			inspectedObject.Parameters = bindingList.Select(selector).ToArray();
			return obj;
		}
	}
}
