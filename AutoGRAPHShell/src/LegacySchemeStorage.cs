/// <summary>
/// Adapts the base scheme storage to an older folder layout, marking every scheme it builds as not
/// being in the new format; scheme files are listed from a subfolder of the given directory, and
/// each scheme's scheme and desktop paths point into subfolders of the generator's directories.
/// </summary>
internal class LegacySchemeStorage : AutoGRAPHShell.UI.SchemeStorage.OldSchemeStorage
{
	protected const string SchemesFolderName = "Schemes";

	protected const string DesktopsFolderName = "Desktops";

	public LegacySchemeStorage(NLog.ILogger logger, AGInterfaces.IStorage storage, AutoGRAPHShell.UI.SchemesSynchronization.IFullSchemeFileNameGenerator fileNameGenerator)
		: base(logger, storage, fileNameGenerator)
	{
	}

	protected override System.Collections.Generic.IEnumerable<string> EnumSchemeFiles(string directory)
	{
		// The subfolder is joined to the directory before delegating, so the base listing sees
		// only files inside that subfolder.
		return base.EnumSchemeFiles(System.IO.Path.Combine(directory, StringDecoder.ResolveString("", 58798)));
	}

	protected override AutoGRAPHShell.UI.SchemeStorage.OldSchemeStorage.CustomDirAgScheme GetAgScheme(string fileName, AutoGRAPHShell.AGSchemeInfo schemeInfo)
	{
		string schemesDir = System.IO.Path.Combine(FullSchemeFileNameGenerator.SchemesDir, StringDecoder.ResolveString("", 57657));
		string desktopDir = System.IO.Path.Combine(FullSchemeFileNameGenerator.DesktopDir, StringDecoder.ResolveString("", 61685));
		// NewFormat is set in the initializer, after the constructor has run.
		return new AutoGRAPHShell.UI.SchemeStorage.OldSchemeStorage.CustomDirAgScheme(schemesDir, desktopDir, fileName, schemeInfo.GUID)
		{
			NewFormat = false
		};
	}
}
