using System;
using AutoGRAPHShell.Modules.StagesViewer;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerModIndOptTabsSheet
    {
        /// <summary>
        /// Gives a new stage the unique name and caption that Renameable() picks.
        /// </summary>
        private void Renameable(ParamTabStages stage)
        {
            Tuple<string, string> nameAndCaption = Renameable();

            stage.stagesName = nameAndCaption.Item1;

            stage.caption = nameAndCaption.Item2;
        }
    }
}
