/*
 * Defines a source of rule content as raw bytes: parameterless Load chooses the source itself and
 * returns its name with the bytes, Load by name returns bytes only, and Save reports where content
 * was written.
 */
namespace AutoGRAPHScheduleControl.UI
{
    public abstract class RuleSourceBase
    {
        public abstract RSFileResult Load();

        public abstract byte[] Load(string fileName);
        public abstract RSFileResult Save(string fileName, byte[] content, bool saveAs);
    }
    public class RSFileResult
    {
        public readonly byte[] Content;
        public readonly string FileName;

        public RSFileResult(string fileName, byte[] content)
        {
            FileName = fileName;
            Content = content;
        }
    }
}
