using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The shell's stage hint renderer: formats the values of a stage with the data viewer's formatters.
    /// </summary>
    public class StageHintRenderer : IStageHintRenderer
    {
        private readonly IDataViewerFormatters formatters;

        public StageHintRenderer(IDataViewerFormatters formatters)
        {
            this.formatters = formatters;
        }
    }
}
