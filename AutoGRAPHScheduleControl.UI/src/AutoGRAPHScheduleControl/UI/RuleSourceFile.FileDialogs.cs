/*
 * Stores rule content in disk files through Windows Forms open and save dialogs preset to XML.
 * Parameterless Load, and Save with saveAs set, ask the user for a path and return null on cancel;
 * Load by name and Save without saveAs skip the dialogs.
 */
using System.IO;
using System.Windows.Forms;

namespace AutoGRAPHScheduleControl.UI
{
    public class RuleSourceFile : RuleSourceBase
    {
        public string FileFilter = "Xml (*.xml)|*.xml|All files (*.*)|*.*";

        private readonly OpenFileDialog dialogOpen = new OpenFileDialog
        {
            RestoreDirectory = true
        };

        private readonly SaveFileDialog dialogSave = new SaveFileDialog();

        public RuleSourceFile()
        {
            // The filter is copied once here, so changing FileFilter after construction does not
            // reach the dialogs.
            dialogOpen.Filter = dialogSave.Filter = FileFilter;
            dialogOpen.DefaultExt = dialogSave.DefaultExt = "xml";
        }

        public override byte[] Load(string fileName)
        {
            return File.ReadAllBytes(fileName);
        }

        public override RSFileResult Save(string fileName, byte[] content, bool saveAs)
        {
            dialogSave.FileName = fileName ?? "";
            if (saveAs)
                if (dialogSave.ShowDialog() != DialogResult.OK)
                    return null;
            // The dialog's FileName is the user's choice when saveAs is set, otherwise the name
            // passed in.
            File.WriteAllBytes(dialogSave.FileName, content);
            return new RSFileResult(dialogSave.FileName, content);
        }

        public override RSFileResult Load()
        {
            if (dialogOpen.ShowDialog() != DialogResult.OK)
                return null;
            return new RSFileResult(dialogOpen.FileName, File.ReadAllBytes(dialogOpen.FileName));
        }
    }
}
