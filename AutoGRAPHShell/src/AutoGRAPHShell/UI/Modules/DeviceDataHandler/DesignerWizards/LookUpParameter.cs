/*
 * Builds a display entry from a DevPrmInfo, keeping its alias as Name and showing its caption as
 * text.
 */
using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public class LookUpParameter
	{
		private const string anyDataType = "DateTime";

		public string Caption { get; set; }

		public string Name { get; set; }

		public bool IsByDesigner { get; private set; }

		public bool IsRequired { get; private set; }

		public LookUpParameter(DevPrmInfo prmInfo)
		{
			string text = prmInfo.caption;
			// A non-blank unit is appended after a comma and three spaces, except for the
			// parameter named DateTime; for example, caption Speed with unit km/h gives "Speed,
			// km/h".
			if (!string.IsNullOrWhiteSpace(prmInfo.unit) && prmInfo.name != "DateTime")
			{
				text = text + ",   " + prmInfo.unit;
			}
			Caption = text;
			Name = prmInfo.alias;
			IsRequired = prmInfo.required;
			IsByDesigner = prmInfo.byDesigner;
		}

		public override string ToString()
		{
			return Caption;
		}
	}
}
