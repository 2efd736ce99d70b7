// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.Utils.Commands
{
    /// <summary>An action of a control, done by Execute.</summary>
    public abstract class Command
    {
        public abstract void Execute();
    }
}
