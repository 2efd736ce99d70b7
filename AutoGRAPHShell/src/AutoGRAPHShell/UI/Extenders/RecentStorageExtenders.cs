/*
 * Reads, edits and writes the encrypted file of recent connections. Load decrypts the file bytes
 * and deserializes them with SharpSerializer. If the file is missing or unreadable, it returns an
 * empty storage bound to the same path. SetValues and RemoveValues first drop entries older than
 * RecentStorage.Month and every copy of the given item. SetValues then puts the item first, and
 * both rewrite the whole file unless autoSave is false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;
using DryIoc;
using Polenter.Serialization;

namespace AutoGRAPHShell.UI.Extenders
{
	public static class RecentStorageExtenders
	{
		public static RecentStorage Load( string fileName )
		{
			if( File.Exists( fileName ) )
				try
				{
					var sharpSerializer = createSerializer();

					using( var inStream = new MemoryStream( EncryptHandler.Decrypt( File.ReadAllBytes( fileName ) ) ) )
					{
						var items = ( RecentStorage )sharpSerializer.Deserialize( inStream );

						if( items.Items == null )
							items.Items = new Dictionary<string, List<RecentConnectionInfo>>();

						// The path is not part of the serialized data, so it is set here so that
						// save writes back to the same file.
						items._fileName = fileName;

						return items;
					}
				}
				catch( Exception exc )
				{
					// After logging to both Trace and NLog, control falls through to an empty
					// storage, so the next save replaces the unreadable file.
					System.Diagnostics.Trace.WriteLine( String.Format( "Serialization inside file error.\r\n    File path : {0}\r\n    Error message : {1},", fileName, exc.Message ),
														"ApplicationBase" );

					GlobalSettings.Container.WithCurrentScope( GlobalSettings.Container.CurrentScope ).Resolve<NLog.ILogger>().Warn( "Serialization inside file error.\r\n    File path : {0}\r\n    Error message : {1},", fileName, exc.Message );
				}

			return new RecentStorage( fileName );
		}

		static void save( this RecentStorage e )
		{
			try
			{
				string dirPath = Path.GetDirectoryName( e._fileName );

				// A bare file name has no directory part, so nothing is saved.
				if( String.IsNullOrWhiteSpace( dirPath ) )
					return;

				if( !Directory.Exists( dirPath ) )
					Directory.CreateDirectory( dirPath );

				// Exceptions anywhere in saving are caught and ignored, so callers never learn
				// whether the file was written.
				if( File.Exists( e._fileName ) )
					File.Delete( e._fileName );

				var sharpSerializer = createSerializer();

				using( var outStream = new MemoryStream() )
				{
					sharpSerializer.Serialize( e, outStream );
					File.WriteAllBytes( e._fileName, EncryptHandler.Encrypt( outStream.ToArray() ) );
				}
			}
			catch
			{
			}
		}

		static SharpSerializer createSerializer()
		{
			return new SharpSerializer( GlobalSettings.serializerBinarySettings );
		}

		public static IEnumerable<RecentConnectionInfo> GetValues( this RecentStorage recentStorage, string parmName )
		{
			// Creates the list for an unknown name, so callers get the stored list itself; this
			// change is not saved.
			if( !recentStorage.Items.ContainsKey( parmName ) )
				recentStorage.Items.Add( parmName, new List<RecentConnectionInfo>() );

			if( recentStorage.Items.ContainsKey( parmName ) )
				return recentStorage.Items[ parmName ];

			return new List<RecentConnectionInfo>();
		}

		public static void RemoveValues( this RecentStorage recentStorage, string parmName, RecentConnectionInfo item, bool autoSave = true )
		{
			if( recentStorage.Items.ContainsKey( parmName ) )
			{
				List<RecentConnectionInfo> list = recentStorage.Items[ parmName ];

				var DateNow = DateTime.UtcNow;
				// An entry is pruned once more than 30 days have passed since Created, measured
				// against UtcNow; e.g. one created 31 days ago is removed.
				var removes = list.Where( e => (DateNow.Subtract( e.Created ) > RecentStorage.Month ) ).ToArray();

				for( int i = 0; i < removes.Length; i++ )
				{
					var e = removes[ i ];
					list.Remove( e );
				}

				// Every copy equal to item is removed, using the list's default equality for
				// RecentConnectionInfo.
				while( list.Contains( item ) )
					list.Remove( item );
			}

			// Saves even when parmName had no list and nothing changed.
			if( autoSave )
				save( recentStorage );
		}

		public static void SetValues( this RecentStorage recentStorage, string parmName, RecentConnectionInfo item, bool autoSave = true )
		{
			List<RecentConnectionInfo> items;

			if( recentStorage.Items.ContainsKey( parmName ) )
				items = recentStorage.Items[ parmName ];
			else
				recentStorage.Items.Add( parmName, items = new List<RecentConnectionInfo>() );

			var DateNow = DateTime.UtcNow;
			var removes = items.Where( e => (DateNow.Subtract( e.Created ) > RecentStorage.Month ) ).ToArray();

			for( int i = 0; i < removes.Length; i++ )
			{
				var e = removes[ i ];
				items.Remove( e );
			}

			while( items.Contains( item ) )
				items.Remove( item );

			// Putting the item first keeps the list newest first; e.g. [A, B] with B set becomes
			// [B, A].
			items.Insert( 0, item );

			if( autoSave )
				save( recentStorage );
		}
	}
}
