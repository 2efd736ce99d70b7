// Stand-in for DevExpress (OptionsLayoutBase): which parts of a control's layout are saved; FullLayout saves all.
namespace DevExpress.Utils
{
    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout { get; } = new OptionsLayoutBase();
    }
}
