// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The image shown at the left of an editor's text.</summary>
    public class ContextImageOptions
    {
        private readonly RepositoryItemTextEdit owner;

        internal ContextImageOptions(RepositoryItemTextEdit owner)
        {
            this.owner = owner;
        }

        /// <summary>The image (the same setting as the editor's ContextImage).</summary>
        public System.Drawing.Image Image
        {
            get => owner.ContextImage;
            set => owner.ContextImage = value;
        }
    }
}
