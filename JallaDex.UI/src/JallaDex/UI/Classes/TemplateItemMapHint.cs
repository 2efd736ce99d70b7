/*
 * Carries one captioned value with its group caption, unit and description as a DotLiquid Drop, so
 * templates can read these properties.
 */
using JallaDex.UI;
using DotLiquid;

namespace JallaDex.UI.Classes
{
    public class TemplateItemMapHint : DotLiquid.Drop
    {
        /// <summary>
        /// The parameterless constructor leaves every property null, for filling through the
        /// setters.
        /// </summary>
        public TemplateItemMapHint()
        { }

        public TemplateItemMapHint(string Groupcaption, string Caption, string Unit, object Value, string Description)
        {
            this.Groupcaption = Groupcaption;
            this.Caption = Caption;
            this.Unit = Unit;
            this.Value = Value;
            this.Description = Description;
        }
        public string Groupcaption { get; set; }
        public object Value { get; set; }
        public string Caption { get; set; }
        public string Unit { get; set; }
        public string Description { get; set; }

    }
}
