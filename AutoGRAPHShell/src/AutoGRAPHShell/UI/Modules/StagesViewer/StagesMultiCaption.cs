/*
 * Supplies fixed default caption and subcaption strings to the MultiCaption base, set once at
 * construction and returned unchanged by the two overridden properties.
 */
namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    internal sealed class StagesMultiCaption : MultiCaption
    {
        public override string DefaultCaption => DefCaption;

        public override string DefaultSubCaption => DefSubCaption;


        private readonly string DefCaption = string.Empty;

        private readonly string DefSubCaption = string.Empty;

        /// <summary>
        /// This form leaves the subcaption as the empty string from its field initializer.
        /// </summary>
        public StagesMultiCaption(string DefCaption)
        {
            this.DefCaption = DefCaption;
        }
        public StagesMultiCaption(string DefCaption, string DefSubCaption)
        {
            this.DefCaption = DefCaption;
            this.DefSubCaption = DefSubCaption;
        }
    }
}
