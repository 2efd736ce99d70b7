// Stand-in for DevExpress (PrintingSystem): the printing engine a link builds its document in; the stand-in keeps no state of its own.
using System.ComponentModel;

namespace DevExpress.XtraPrinting
{
    public class PrintingSystem : Component
    {
        public Document Document { get; } = new Document();

        public XtraPageSettings PageSettings { get; } = new XtraPageSettings();

        public PrintingSystem()
        {
        }

        public PrintingSystem(IContainer container)
        {
            container?.Add(this);
        }
    }
}
