using System.IO;
using System.Linq;

namespace LorneDor.UI
{
    public partial class Reporter
    {
        /// <summary>Folder of the named module assembly under the modules folder (the modules folder itself when it is not found).</summary>
        private static string getAssemblyPath(string modulesFolder, string assemblyName)
        {
            if (!Directory.Exists(modulesFolder))
                return modulesFolder;
            string file = Directory.EnumerateFiles(modulesFolder, assemblyName + ".dll", SearchOption.AllDirectories).FirstOrDefault();
            return file == null ? modulesFolder : Path.GetDirectoryName(file);
        }
    }
}
