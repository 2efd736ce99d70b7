// Stand-in for DevExpress (ContainerUserLookAndFeel): the look and feel a container control hands to its children.
namespace DevExpress.LookAndFeel
{
    public class ContainerUserLookAndFeel : UserLookAndFeel
    {
        public object Owner { get; }

        public ContainerUserLookAndFeel(object owner)
        {
            Owner = owner;
        }
    }
}
