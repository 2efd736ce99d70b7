/*
 * Named entry in the settings' additional-property list.
 */
namespace AutoGRAPHMonitor
{
    public class RuleAdditionalProperty
    {

        string _name;
        public string Name
        {
            get => _name;
            set => _name = value;
        }

    }
}
