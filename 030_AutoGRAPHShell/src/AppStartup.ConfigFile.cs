/*
 * Checks two startup conditions and rewrites a configuration file for each one that fails, then
 * restarts the application if anything was rewritten without error. When the executable is not
 * found under the install path, a copy of the nested configuration element is written to a decoded
 * target path. When ConfigFileMatchesExpected reports a mismatch, SaveTextFile rewrites the
 * application's own configuration file. Each write first tries the target directly; on
 * UnauthorizedAccessException it writes a temp file and moves it with UACOperations.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AutoGRAPHShell.Classes;

internal static partial class AppState
{
    /// <summary>
    /// Returns whether either step attempted a change, even one that failed. For example, if step 1
    /// succeeds and step 2 throws, changed and failed are both true, so RestartApplication is
    /// skipped and true is still returned.
    /// </summary>
    private static bool ApplyConfigPatch()
    {
        bool changed = false;
        bool failed = false;

        // 1. Reset the configuration to a clean copy when the data file is missing
        if ( !CheckDataFileExists() )
        {
            changed = true;

            try
            {
                try
                {
                    ExportConfigSection( StringResolver.Decode( "", 60144 ) );
                }
                catch ( UnauthorizedAccessException )
                {
                    // Retry through a temporary file moved with elevated rights
                    var tmpConfigName = Path.GetTempFileName();

                    try
                    {
                        ExportConfigSection( tmpConfigName );

                        // If the elevated move does not report Ok, the original access exception
                        // is rethrown to the outer catch, which sets failed and shows the error.
                        if ( UACOperations.Move( tmpConfigName, StringResolver.Decode( "", 60144 ) ) != UACResult.Ok )
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        // The finally block runs whether export, the move or nothing threw, so any
                        // leftover temp file is deleted on every path out of this block.
                        if ( File.Exists( tmpConfigName ) )
                        {
                            File.Delete( tmpConfigName );
                        }
                    }
                }
            }
            catch ( Exception ex ) // Any other
            {
                // Catches both the rethrown access error and any other export failure, so step 2
                // still runs afterwards.
                failed = true;

                MessageBox.Show( "Configuration error" + Environment.NewLine + "Failed to reset clean configuration" + Environment.NewLine +
                                 Environment.NewLine + "Error Description: " + Environment.NewLine + ex.Message,
                                "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        // 2. Update the application configuration file
        if ( !ConfigFileMatchesExpected() )
        {
            changed = true;

            // This is both the rewrite target here and the source file that ExportConfigSection
            // reads in step 1.
            var AGConfig = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

            try
            {
                try
                {
                    SaveTextFile( AGConfig );
                }
                catch ( UnauthorizedAccessException )
                {
                    // Retry through a temporary file moved with elevated rights
                    var tmpConfigName = Path.GetTempFileName();

                    try
                    {
                        SaveTextFile( tmpConfigName );

                        if ( UACOperations.Move( tmpConfigName, AGConfig ) != UACResult.Ok )
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        if ( File.Exists( tmpConfigName ) )
                        {
                            File.Delete( tmpConfigName );
                        }
                    }
                }
            }
            catch ( Exception ex ) // Any other
            {
                failed = true;

                // The dialog shows only the file name, not the full path.
                var configName = Path.GetFileName( AGConfig );

                MessageBox.Show( "Failed to write to " + configName + StringResolver.Decode( "", 58750 ) + Environment.NewLine + "Failed to reset clean configuration" + Environment.NewLine +
                                 Environment.NewLine + "Error Description: " + Environment.NewLine + ex.Message,
                                "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        // 3. Restart the application after a successful change
        if ( changed && !failed )
        {
            RestartApplication();
        }

        return changed;
    }

    private static bool CheckDataFileExists()
    {
        // The check only tests that the executable exists in the directory returned by
        // ReadInstallPath.
        return File.Exists( Path.Combine( ReadInstallPath(), "AutoGRAPHShell.exe" ) );
    }

    /// <summary>
    /// Copies the configuration child element of the current app configuration into a new document
    /// and saves it to the given path. A missing or unparsable source file, or one without that
    /// child, yields an empty configuration element instead, so a file is written unless saving
    /// throws.
    /// </summary>
    private static void ExportConfigSection( string configToRemovePath )
    {
        var config = new XmlDocument();

        XmlElement root = null;
        string configPath = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

        if ( File.Exists( configPath ) )
        {
            try
            {
                var appConfig = new XmlDocument();
                appConfig.Load( configPath );

                var configRoot = appConfig.DocumentElement;
                // Looks for a child named configuration under the document element, not at the
                // document element itself.
                root = configRoot != null ? configRoot["configuration"] : null;
            }
            catch ( Exception )
            {
                // Load or parse errors fall through to the empty-root case instead of propagating.
                root = null;
            }
        }

        XmlNode adopted;

        if ( root != null )
        {
            // ImportNode deep-copies the element into the new document, because a node owned by
            // appConfig cannot be appended to config.
            adopted = config.ImportNode( root, true );

            // Remove added attributes.
            if ( adopted.Attributes != null )
            {
                for ( int index = 0; index < adopted.Attributes.Count; ++index )
                {
                    // Remove the .NET configuration namespace attribute.
                    XmlAttribute attribute = adopted.Attributes[ index ];

                    // Only an xmlns attribute carrying this namespace value is removed; all other
                    // attributes are kept.
                    if ( attribute.Name.Equals( "xmlns", StringComparison.InvariantCultureIgnoreCase ) &&
                         attribute.Value.Equals( "http://schemas.microsoft.com/.NetConfiguration/v2.0", StringComparison.CurrentCultureIgnoreCase ) )
                    {
                        adopted.Attributes?.RemoveNamedItem( attribute.Name );
                    }
                }
            }
        }
        else
        {
            // Nothing to export, so create an empty configuration root.
            adopted = config.CreateElement( "configuration" );
        }

        // The copied or newly created element becomes the new document's only root.
        config.AppendChild( adopted );

        SaveXmlDocument( config, configToRemovePath );
    }

    private static void SaveXmlDocument( XmlDocument document, string tmpConfigPath )
    {
        var ioSettings = new XmlWriterSettings();
        ioSettings.Encoding = Encoding.UTF8;
        ioSettings.Indent = true;
        ioSettings.IndentChars = "    ";

        XmlWriterSettings vmSettings = ioSettings;
        // Disposing the writer at the end of the using block flushes and closes the file before
        // the method returns.
        using ( XmlWriter ioWriter = XmlWriter.Create( tmpConfigPath, vmSettings ) )
        {
            document.WriteTo( ioWriter ); // Write the XML document to file.
        }
    }
}
