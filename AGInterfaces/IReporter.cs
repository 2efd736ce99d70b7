using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// The reports module: the report functions take the shell of its module to reach the elements the user
    /// checked; server synchronization reaches its template folders.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IReporter : IAutoGRAPHModule
    {
        /// <summary>Folder of the report templates the user made (server synchronization puts downloaded ones there).</summary>
        string GetUserTemplatePath();

        /// <summary>Folder of the report templates that come with the program.</summary>
        string GetBasicTemplatePath();

        /// <summary>Reads the template folders again and shows what they now hold.</summary>
        void TemplateDirectoryReload();
    }
}
