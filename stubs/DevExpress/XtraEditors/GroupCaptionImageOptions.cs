// Stand-in for DevExpress (GroupCaptionImageOptions): the options of a group control's caption picture.
namespace DevExpress.XtraEditors
{
    public class GroupCaptionImageOptions
    {
        private readonly GroupControl owner;

        public GroupCaptionImageOptions(GroupControl owner)
        {
            this.owner = owner;
        }

        public System.Windows.Forms.Padding Padding
        {
            get { return owner.CaptionImagePadding; }
            set { owner.CaptionImagePadding = value; }
        }
    }
}
