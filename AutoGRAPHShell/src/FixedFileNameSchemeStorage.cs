/*
 * Scheme storage in which every scheme id resolves to the one file name given at construction,
 * while the zip storage base handles reading and writing.
 */
using AutoGRAPHShell.UI.SchemesSynchronization;
using NLog;

internal class FixedFileNameSchemeStorage : Zip2FilesSchemeContentStorage
{
	private readonly string _schemeFileName;

	public FixedFileNameSchemeStorage(string schemeFileName, ILogger logger, IFullSchemeFileNameGenerator fileNameGenerator) : base(logger, fileNameGenerator)
	{
		_schemeFileName = schemeFileName;
	}

	protected override string GetSchemeFileName(System.Guid schemeId)
	{
		return _schemeFileName;
	}
}
