/*
 * Helpers for the shell UI that gather a module's container controls of one type, build and list
 * offline store file paths for a schema, and build the list of data sources for a lookup editor.
 * getSourceItems takes the trips selector and database GUIDs from the viewer and looks up each
 * one's ModuleInfo. It sorts them, flags neighbours whose captions match, and turns each into a
 * localized item. An auto-select entry goes first when there is more than one item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DryIoc;
using AGInterfaces;
using AGInterfaces.Localization;
using AGInterfaces.UI;
using AGInterfaces.UI.ControlContainers;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using USBDevices;

namespace AutoGRAPHShell.UI.Extenders
{
	using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
	using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
	using IDeviceDataBase = AGInterfaces.UI.IDeviceDataBase;
	public static partial class OtherExtenders
	{
		public static Control[] getModuleContainers<T>(this InstalledModule iModule) where T : Control
		{
			var modules = iModule.GetModuleControls();

			if( modules == null )
				return null;
			
			List<T> ret = new List<T>();
			// Passed by ref, so the counter keeps its value from one module to the next instead of
			// restarting at 1.
			int numberOfWindow = 1;
			foreach( var module in modules.Where( e => e != null ) )
			{
				if( module.GetModuleContainers<T>( ref ret, ref numberOfWindow ) )
					continue;

				// When a module supplies no containers and InfoContainer is requested, an empty
				// InfoContainer is added in its place.
				if( typeof( T ) == typeof( InfoContainer ) )
					ret.Add( ( T )( object )new InfoContainer() );

				ret.ToArray();
			}

			return (ret.Count > 0) ? ret.ToArray() : null;
		}

		public static string getOfflineStoreFileName( this HostEndPoint server, string dataFolder, Guid schemaGUID, string userLogin )
		{
			// Slashes and the GlobalSettings.DSC character become '-' so host and login cannot add
			// path levels; e.g. host "a/b", port 80, login "u" gives "{schema}_a-b_80_u.orc".
			var hostName = server.hostName.Replace('/', '-').Replace(GlobalSettings.DSC, '-');
			var loginName = userLogin.Replace('/', '-').Replace(GlobalSettings.DSC, '-');

			return Path.Combine( dataFolder, schemaGUID.ToString() + "_" + hostName + "_" + server.port + "_" + loginName + ".orc" );
		}

		public static string[] getOfflineStoreFileNames( this Guid schemaGUID, string dataFolder )
		{
			// Matches the names made by getOfflineStoreFileName for this schema; the paths come
			// back lower-cased, so compare them lower-cased.
			return Directory.EnumerateFiles( dataFolder, schemaGUID.ToString() + "_*.orc", SearchOption.TopDirectoryOnly ).Select( e => e.ToLower() ).ToArray();
		}

		public static AGInterfaces.LookUpEditItem[] getSourceItems( IAutoGRAPHShell shellProvider, string currName, string str_Autoselect, ref int currIndex )
		{
			Guid tripsGuid = (shellProvider.Viewer as IViewerProvider).GetTripsSelectorGuid();
			Guid[] dbGuids = (shellProvider.Viewer as IViewerProvider).GetDataBaseGuidArray();
			List<SourceModuleInfo> sourceGuids = new List<SourceModuleInfo>();

			if( tripsGuid != Guid.Empty )
				sourceGuids.Add( new SourceModuleInfo( SourceModuleInfo.Type.TripsSelector, tripsGuid ) );

			if( dbGuids != null )
				sourceGuids.AddRange( dbGuids.Select( e => new SourceModuleInfo( SourceModuleInfo.Type.DataBase, e ) ) );

			if( sourceGuids.Count == 0 )
				return new AGInterfaces.LookUpEditItem[ 0 ];

			int i = 0;
			int len = sourceGuids.Count;
			ModuleInfo[] moduleInfoArray = new ModuleInfo[ len ];
			foreach( var sti in sourceGuids )
				moduleInfoArray[ i++ ] = shellProvider.GetModuleInfo( sti.guid );
			
			//	Sorting
			for( int i1 = 0; i1 < len - 1; i1++ )
			{
				for( int i2 = i1 + 1; i2 < len; i2++ )
				{
					// Swaps whenever the earlier entry compares greater, moving sourceGuids with
					// moduleInfoArray so index k names the same source in both arrays.
					if( ModuleInfo.Compare( moduleInfoArray[ i1 ], moduleInfoArray[ i2 ] ) <= 0 )
						continue;

					var bufIsd = sourceGuids[ i1 ];
					var bufInfo = moduleInfoArray[ i1 ];

					moduleInfoArray[ i1 ] = moduleInfoArray[ i2 ];
					sourceGuids[ i1 ] = sourceGuids[ i2 ];

					moduleInfoArray[ i2 ] = bufInfo;
					sourceGuids[ i2 ] = bufIsd;
				}
			}

			//	Iтем формирования результата.
			var result = new List<AGInterfaces.LookUpEditItem>( 1 + len );
			//	Таблица дублей.
			bool[] unuseItems = new bool[ len ];
			{
				int i1 = 0, i2 = 1;
				// Only neighbours are compared, and both members of a match are flagged; e.g.
				// captions "A", "B", "b" flag items 1 and 2. Two null infos or captions also count
				// as equal.
				while( i2 < len )
				{
					if( String.Compare( (moduleInfoArray[ i1 ] != null) ? moduleInfoArray[ i1 ].Caption : null,
									   (moduleInfoArray[ i2 ] != null) ? moduleInfoArray[ i2 ].Caption : null, StringComparison.CurrentCultureIgnoreCase ) == 0 )
						unuseItems[ i2 ] = unuseItems[ i1 ] = true;

					++i1;
					++i2;
				}
			}

			bool isAutoItem = false;
			//	Добор в лист для вывода.
			for( int k = 0; k < len; ++k )
			{
				var m = moduleInfoArray[ k ];

				if( m == null )
					continue;

				CommonFields cmnfld = GlobalSettings.Container.WithCurrentScope( GlobalSettings.Container.CurrentScope ).Resolve<ILocale>().LocalizationStorage.CommonFields;
				// Device databases are labelled as online data and all others as report data;
				// flagged duplicates get " - Name" appended to tell them apart.
				var star = (m.module is IDeviceDataBase) ? cmnfld.str_OnlineData : cmnfld.str_ReportData;

				if( unuseItems[ k ] )
					star += " - " + m.Name;

				// currIndex is set to the position before the auto-select entry is inserted, and
				// stays unchanged if no name matches.
				if( m.Name == currName )
				{
					isAutoItem = true;
					currIndex = result.Count;
				}

				result.Add( new AGInterfaces.LookUpEditItem( sourceGuids[ k ], star ) );
			}

			// With zero or one source, no auto-select entry is added. E.g. with two sources where
			// the second matches currName, currIndex goes 1 → 2.
			if( result.Count <= 1 )
				return result.ToArray();

			result.Insert( 0, new AGInterfaces.LookUpEditItem( SourceModuleInfo.Empty, str_Autoselect ) );

			if( isAutoItem )
				currIndex += 1;

			return result.ToArray();
		}
	}
}
