/*
 * Supplies the main grid's cell tooltips, pins grid bands and saves that choice, starts a
 * background export, and gathers parameter names from record text. A tooltip on the record column
 * shows the whole record's text. On a parameter column it shows the current value or, when the row
 * did not update that parameter, the nearest updated values before or after it, each with its time
 * and file position. The band handlers keep fixedParams in step with each band's Fixed style and
 * write the list to the module settings after every change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;

using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DataViewer;

using AGInterfaces;
using AGInterfaces.UI;
using BINParser;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
	public partial class DataViewerPanel : ModuleControl
	{
		/// <summary>
		/// Called by the tooltip controller; every early return leaves e.Info unset, so no tooltip
		/// appears.
		/// </summary>
		private void OnGetToolTipInfo( object sender, ToolTipControllerGetActiveObjectInfoEventArgs e )
		{
			if( e.SelectedControl != MainGrid )
				return;
			if( !( MainGrid.GetViewAt( e.ControlMousePosition ) is GridView gridView ) )
				return;

			var hitInfo = gridView.CalcHitInfo( e.ControlMousePosition );

			if( hitInfo.HitTest != GridHitTest.RowCell )
				return;
			var row = hitInfo.RowHandle;
			// The id joins row handle and column, so each cell counts as a separate tooltip
			// object.
			string id = row.ToString() + Resource.str_DataVwrHintColSeparator + hitInfo.Column.ToString();

			if( hitInfo.Column.FieldName == Resource.str_ProtDataViewerColHeader )
			{
				var rowObject = gridView.GetRow( hitInfo.RowHandle );
				// When the view's row object is an int it is used as the record index; otherwise
				// the row handle is used directly.
				int recordIndex = rowObject is int rowValue ? rowValue : hitInfo.RowHandle;

				string text;
				try
				{
					text = DeviceRecords[recordIndex].ToStringEx();
				}
				catch( Exception exc )
				{
					// A failing record text is logged and shown as the error text instead of an
					// empty tooltip.
					text = str_Error;
					Shell.Logger.LogError( "MyDataViewer", exc );
				}

				if( String.IsNullOrWhiteSpace( text ) == true )
					return;

				e.Info = new ToolTipControlInfo( id, text );
				return;
			}

			var prm = ( hitInfo.Column.Tag as DevPrmInfo );
			if( prm == null )
				return;

			// The update flags for this parameter are read from the slot after its creation index;
			// a zero flag is handled as a row with no update.
			ValueUpdateType[] vals = (ValueUpdateType[])ColumnValueArrays[prm.creationIndex + 1];

			var pos = gridView.GetRow( hitInfo.RowHandle ) is int cellRow ? cellRow : hitInfo.RowHandle;
			// The row did not update this parameter, so the search moves outward to the nearest
			// rows that did.
			if( (byte)vals[pos] == 0 )
			{
				int prev = -1;
				int next = -1;
				switch( prm.kind )
				{
				// Limits and switches search both ways; for example, flags 1,0,0,1 with pos 1 give
				// prev 0 and next 3.
				case DeviceParameterKind.Limit:
				case DeviceParameterKind.BitSwitch:
				case DeviceParameterKind.Switch:
					prev = pos - 1;
					next = pos + 1;
					while( next < vals.Length && (byte)vals[next] == 0 )
						++next;
					while( prev >= 0 && (byte)vals[prev] == 0 )
						--prev;
					break;
				// Manual and event parameters want the next update and search backward only when
				// next ran off the end at vals.Length.
				case DeviceParameterKind.Manual:
				case DeviceParameterKind.Event:
					next = pos + 1;
					while( next < vals.Length && (byte)vals[next] == 0 )
						++next;
					if( next != vals.Length )
						break;
					prev = pos - 1;
					while( prev >= 0 && (byte)vals[prev] == 0 )
						--prev;
					break;
				// Counters and accumulators prefer the previous update and search forward only
				// when prev ended at -1.
				case DeviceParameterKind.Counter:
				case DeviceParameterKind.Accumulator:
					prev = pos - 1;
					while( prev >= 0 && (byte)vals[prev] == 0 )
						--prev;
					if( prev == -1 )
					{
						next = pos + 1;
						while( next < vals.Length && (byte)vals[next] == 0 )
							++next;
					}
					break;
				}

				// The group-one parameter supplies the timestamp column for both neighbours;
				// without it no tooltip is shown.
				var parameter = paramGroups.FirstOrDefault( IsGroupOne ) as DevPrmInfo;
				if( parameter == null )
					return;
				var xCount = Shell.GetFormatters();
				var s = String.Empty;
				try
				{
					if( prev >= 0 )
					{
						var value = GetCellValue( prm, prev );
						var str = xCount.ToCustomString( value, prm.format );
						if( String.IsNullOrWhiteSpace( str ) == false )
						{
							// ColumnIndexes packs the file position: shifting by 24 gives the high
							// byte and masking gives the low 24 bits, so 0x03000010 gives 3 and
							// 16.
							s = String.Format( TitleText, str_HintPrevVal, str, prm.unit,
								str_HintTime, xCount.ToCustomString( ( (DateTime[])ColumnValueArrays[parameter.creationIndex] )[prev], parameter.format ),
								str_HintFilePosition, ColumnIndexes[prev] >> 24, ColumnIndexes[prev] & 0xFFFFFF ) + Environment.NewLine;
						}
					}

					// When next stays -1 or reaches vals.Length, only the previous value is shown;
					// if neither neighbour exists, the not-updated hint is used.
					if( next > 0 && next < vals.Length )
					{
						var value = GetCellValue( prm, next );
						var str = xCount.ToCustomString( value, prm.format );
						if( String.IsNullOrWhiteSpace( str ) == false )
						{
							s += String.Format( TitleText, str_HintNextVal, str, prm.unit,
								str_HintTime, xCount.ToCustomString( ( (DateTime[])ColumnValueArrays[parameter.creationIndex] )[next], parameter.format ),
								str_HintFilePosition, ColumnIndexes[next] >> 24, ColumnIndexes[next] & 0xFFFFFF );
						}
					}
					else if( prev < 0 )
						s = str_HintNotUpdated;
				}
				catch
				{
					// Any failure in formatting or array access turns the whole hint into the
					// error text.
					s = str_Error;
				}

				if( String.IsNullOrWhiteSpace( s ) == true )
					return;

				e.Info = new ToolTipControlInfo( id, s );
				return;
			}

			// The row updated the parameter itself, so its own value is shown with the time from
			// the group-two parameter and the file position.
			var fxm = Shell.GetFormatters();
			String msg = String.Empty;

			var timeParam = paramGroups.FirstOrDefault( IsGroupTwo ) as DevPrmInfo;
			if( timeParam == null )
				return;

			try
			{
				var value = GetCellValue( prm, pos );
				var str = fxm.ToCustomString( value, prm.format );
				if( String.IsNullOrWhiteSpace( str ) == false )
				{
					msg = String.Format( TitleText, str_HintCurVal, str, prm.unit,
						str_HintTime, fxm.ToCustomString( ( (DateTime[])ColumnValueArrays[timeParam.creationIndex] )[pos], timeParam.format ),
						str_HintFilePosition, ColumnIndexes[pos] >> 24, ColumnIndexes[pos] & 0xFFFFFF ) + Environment.NewLine;
				}
			}
			catch
			{
				msg = str_Error;
			}

			if( !string.IsNullOrWhiteSpace( msg ) )
			{
				e.Info = new ToolTipControlInfo( id, msg );
			}
		}

		private void OnFixColumnClick( object sender, ItemClickEventArgs e )
		{
			// The menu item carries its band in Tag, and the band's own Tag holds the field path
			// that is matched against fixedParams entries.
			var band = ( e.Item == null ? null : e.Item.Tag ) as GridBand;
			if( band == null )
				return;

			var itemName = e.Item.Name;

			// Unpinning does nothing for a band that is already unfixed; otherwise the band's
			// entry is removed and the settings are saved.
			if( itemName == StringResolver.Decode( "", 60163 ) )
			{
				if( band.Fixed == FixedStyle.None )
					return;

				fixedParams.Remove( fixedParams.FirstOrDefault( prm => prm.FieldPath == band.Tag as string ) );
				band.Fixed = FixedStyle.None;
				SaveFixedBands();
				return;
			}

			if( itemName == StringResolver.Decode( "", 62482 ) )
			{
				if( band.Fixed == FixedStyle.Left )
					return;

				// An existing entry is updated in place, so pinning does not add a second entry
				// for the same field path.
				var slaves = fixedParams.FirstOrDefault( prm => prm.FieldPath == band.Tag as string );
				if( slaves != null )
				{
					slaves.FixedStyle = AGFixedStyle.Left;
				}
				else
					fixedParams.Add( new FixedPrm( band.Tag as string, AGFixedStyle.Left ) );

				band.Fixed = FixedStyle.Left;
				SaveFixedBands();

				return;
			}

			if( itemName == StringResolver.Decode( "", 61221 ) )
			{
				// Right pinning follows the same steps as left pinning.
				if( band.Fixed == FixedStyle.Right )
					return;
				var prm = fixedParams.FirstOrDefault( x => x.FieldPath == band.Tag as string );
				if( prm != null )
				{
					prm.FixedStyle = AGFixedStyle.Right;
				}
				else
					fixedParams.Add( new FixedPrm( band.Tag as string, AGFixedStyle.Right ) );

				band.Fixed = FixedStyle.Right;
				SaveFixedBands();
			}
		}

		private void SaveFixedBands()
		{
			// Only the first settings object is used, and only if it is a ModIndSettings;
			// otherwise nothing is saved.
			var dev = Shell.GetMySettings( SettingsType.Module, ElementType.System, Guid.Empty, InheritType.Inherited );
			if( dev == null || dev.Length < 1 )
				return;

			ModIndSettings chk = dev[0] as ModIndSettings;
			if( chk == null )
				return;

			chk.fixedBands = fixedParams.CloneObject();

			Shell.SetMySettings( dev, SettingsType.Module, ElementType.System, Guid.Empty );
		}

		private void StartOverflowCheck()
		{
			Array[] arr = ColumnValueArrays;
			if( arr == null )
				return;

			// Visible columns times rows gives the cell count; 50 columns by 50,000 rows is
			// 2,500,000, which is over the limit, so only the message is shown.
			Int32 cellCount = bandedView.VisibleColumns.Count * bandedView.RowCount;
			if( cellCount <= 2000000 )
			{
				// A running export thread is aborted before the field is replaced by a new one.
				if( RefreshThread != null )
				{
					RefreshThread.Abort();
				}
			}
			else
			{
				XtraMessageBox.Show( CellOverflow, Error );
				return;
			}

			RefreshThread = new Thread( ExportToExcel );
			RefreshThread.Start();
		}

		private void BuildParameterMap( object sender, ItemClickEventArgs e )
		{
			DeviceRecord[] records = DeviceRecords;
			if( records == null || records.Length == 0 )
				return;

			// Maps each parameter name to the sorted, distinct full items found for it across all
			// records.
			Dictionary<string, SortedSet<string>> timerData = new Dictionary<string, SortedSet<string>>();

			for( Int32 index = 0; index < records.Length; index++ )
			{
				DeviceRecord record = records[index];
				ParseParameterKey( timerData, record.ToStringEx() );
			}

			ShowParameterMap( timerData );
		}

		private void ParseParameterKey( Dictionary<string, SortedSet<string>> map, string text )
		{
			// Splitting on quotes puts the quoted text at odd indexes, so the loop starts at 1 and
			// steps by 2; a'b/c(1)'d yields the segment b/c(1).
			string[] parts = text.Split( '\'' );
			Int32 partIndex = 1;
			while( partIndex < parts.Length )
			{
				SortedSet<string> names;
				String[] items = parts[partIndex].Split( '/' );
				Int32 itemIndex = 0;
				while( itemIndex < items.Length )
				{
					var value = items[itemIndex];
					Int32 bracket = value.IndexOf( '(' );
					// The key is the text before the first parenthesis, so c(1) and c(2) share the
					// key c while the set keeps both full values.
					var key = bracket < 0 ? value : value.Remove( bracket );
					// Blank keys, such as those from doubled slashes, are skipped.
					if( String.IsNullOrWhiteSpace( key ) == false )
					{
						if( map.TryGetValue( key, out names ) == false )
						{
							// Add a sorted set for each parameter name
							map.Add( key, names = new SortedSet<string>() );
						}

						names.Add( value );
					}

					itemIndex++;
				}

				partIndex += 2;
			}
		}
	}
}
