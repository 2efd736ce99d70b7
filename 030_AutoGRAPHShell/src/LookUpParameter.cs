/*
 * Wraps a DevPrmInfo as a display entry. The constructor builds the caption, copies the required
 * and by-designer flags (only it can set them) and takes the name from the alias. ToString returns
 * the caption, so formatting the object as text shows it.
 */
using AGInterfaces;

namespace
    AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class LookUpParameter
    {
        const string strDate =
            "DateTime",
            valueCaption =
                ",";
        string prmCaption,
            prmName;
        bool isByDesigner,
            isRequired;

        public string Caption
        {
            get { return prmCaption; }
            set { prmCaption = value; }
        }
        public string Name
        {
            get { return prmName; }
            set { prmName = value; }
        }
        public bool IsByDesigner
        {
            get { return isByDesigner; }
            private set { isByDesigner = value; }
        }
        public bool IsRequired
        {
            get { return isRequired; }
            private set { isRequired = value; }
        }

        /// <summary>
        /// The unit is appended after a comma only when it is non-blank and the parameter's name is
        /// not "DateTime"; caption "Speed" with unit "km/h" gives "Speed,km/h".
        /// </summary>
        public LookUpParameter(
            DevPrmInfo prmInfo)
        {
            var caption =
                prmInfo.caption;

            if (!string.IsNullOrWhiteSpace(
                    prmInfo.unit))
            {
                if (prmInfo.name !=
                    strDate)
                {
                    caption +=
                        valueCaption +
                        prmInfo.unit;
                }
            }

            Caption = caption;
            IsRequired = prmInfo.required;
            IsByDesigner = prmInfo.byDesigner;

            // Name comes from the alias, while prmInfo.name is used only for the DateTime test
            // above.
            Name = prmInfo.alias;
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
