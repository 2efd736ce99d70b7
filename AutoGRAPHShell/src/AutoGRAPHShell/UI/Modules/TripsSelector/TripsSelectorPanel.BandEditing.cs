/*
 * Edits and maintains the banded trip grid. Dialogs change a selected band's caption description,
 * or a selected column's parameter, owner band, value-type suffix and row count; a delete removes
 * a band with every nested column, or a single column. The selectedBand and selectedColumn fields
 * decide the target, and a band wins when both are set. Edits finish by refreshing columnsEditForm
 * and the row layout. Band info is resolved per device through GroupBandCache by walking up parent
 * groups, and the cache is pruned against the device tree; grid events handle header highlighting,
 * drag limits, caption refresh and unbound cell values.
 */
using ADDVALUETYPE = AGInterfaces.AddValueType;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	/// <summary>
	/// Class represents trips selector panel
	/// </summary>
	public partial class TripsSelectorPanel : ModuleControl
	{
		#region <добавление и удаление бэндов и колонок>

		/// <summary>
		/// Редактирование выбранной группы или колонки
		/// </summary>
		/// <param name="sender">объект</param>
		/// <param name="e">аргументы</param>
		private void AddBandOrColumnClick( object sender, ItemClickEventArgs e )
		{
			if( selectedBand != null )
			{
				AddNewBand addNewBand = null;
				// Only a band tagged with AGFixedBandInfo gets a dialog; any other band leaves
				// addNewBand null and the method returns without changes.
				AGFixedBandInfo bi = selectedBand.Tag as AGFixedBandInfo;
				if( bi != null )
					addNewBand = new AddNewBand( bi.description, GetBandCaption( selectedBand, false ), GetBandCaption( selectedBand, true ) );
				if( addNewBand == null )
					return;
				this.Shell.TranslateForm( addNewBand );
				addNewBand.ShowDialog();
				if( addNewBand.IsOK )
				{
					// The edit is applied to a clone that replaces the band's Tag, so any other
					// holder of the previous AGFixedBandInfo instance keeps its old description.
					bi = AutoGRAPHShell.Extenders.GlobalSettingsExtenders.CloneObject<AGFixedBandInfo>( bi );
					selectedBand.Tag = bi;
					// An empty description is stored as null, which the caption logic here and in
					// UpdateBandsCaptions treats as "generated caption without default sub
					// caption".
					bi.description = addNewBand.BandMultiCaption.IsEmpty() ? null : addNewBand.BandMultiCaption;
					// An individual caption takes bi.caption as it stands; otherwise the caption
					// is regenerated, with the sub caption only when the description asks for it.
					selectedBand.Caption = bi.description != null && bi.description.UseIndividualCaption ? bi.caption : GetBandCaption( selectedBand, bi.description != null && bi.description.UseDefaultSubCaption );
				}
				return;
			}
			if( selectedColumn != null )
			{
				AddNewColumn addNewColumn = new AddNewColumn( selectedColumn.Caption, ColumnsEditForm.GetAllChildBands( bandedGridView ) );
				this.Shell.TranslateForm( addNewColumn );
				addNewColumn.SelectedBand = selectedColumn.OwnerBand;
				// The dialog is prefilled only when the column carries a TagObject; otherwise it
				// opens with its own defaults.
				if( selectedColumn.Tag is TagObject )
				{
					TagObject tag = (TagObject)selectedColumn.Tag;
					AGInterfaces.DevPrmInfo dpi = tag.devPrmInfo;
					AGFixedColumnInfo fci = tag.agFixedColumnInfo;
					// A caption starting with "½" marks an alias-based column, so the dialog shows
					// the parameter alias instead of its name.
					if( selectedColumn.Caption.StartsWith( "½" ) )
					{
						addNewColumn.byAlias = true;
						if( dpi != null )
							addNewColumn.columnText = dpi.alias;
					}
					else
					{
						addNewColumn.byAlias = false;
						if( dpi != null )
							addNewColumn.columnText = dpi.name;
					}
					if( fci != null )
						addNewColumn.addValueType = fci.addValueType;
					addNewColumn.rowCount = selectedColumn.RowCount;
				}
				addNewColumn.ShowDialog();
				if( addNewColumn.IsOK )
				{
					// A column moved to another band is detached first and then added to the
					// target; a null band from the dialog creates a new root band named bandText.
					if( selectedColumn.OwnerBand != addNewColumn.SelectedBand )
					{
						selectedColumn.OwnerBand.Columns.Remove( selectedColumn );
						GridBand band = addNewColumn.SelectedBand;
						if( band == null )
							band = bandedGridView.Bands.AddBand( addNewColumn.bandText );
						band.Columns.Add( selectedColumn );
					}
					// The caption is the chosen text plus a suffix taken from arr_columnNameAdd by
					// the value type's integer index; _NULL adds no suffix.
					selectedColumn.Caption = addNewColumn.columnText + ( addNewColumn.addValueType == ADDVALUETYPE._NULL ? "" : arr_columnNameAdd[(int)addNewColumn.addValueType] );
					string text = addNewColumn.columnText;
					// Alias lookup needs the bare alias: a leading "½" is dropped and everything
					// from the first "↑" on is cut, so "½Speed↑x" becomes "Speed".
					if( addNewColumn.byAlias )
					{
						if( text.StartsWith( "½" ) )
							text = text.Remove( 0, 1 );
						if( text.IndexOf( "↑" ) != -1 )
							text = text.Remove( text.IndexOf( "↑" ) );
					}
					AGInterfaces.DevPrmsGroupInfo prmGroupInfo;
					// The lookup may yield null, in which case width and alignment below are left
					// as they were.
					AGInterfaces.DevPrmInfo prmInfo = addNewColumn.byAlias ? AGInterfaces.DevPrmsGroupInfo.getPrmInfoByAlias( string.Empty, text, addNewColumn.addValueType, PrmsGroups, out prmGroupInfo ) : AGInterfaces.DevPrmsGroupInfo.getPrmInfoByName( string.Empty, text, addNewColumn.addValueType, PrmsGroups, out prmGroupInfo );
					AGFixedColumnInfo fi = new AGFixedColumnInfo();
					// Exactly one of alias and name is set, depending on how the column is bound.
					fi.alias = addNewColumn.byAlias ? addNewColumn.columnText : null;
					fi.name = addNewColumn.byAlias ? null : addNewColumn.columnText;
					fi.addValueType = addNewColumn.addValueType;
					fi.rowCount = addNewColumn.rowCount;
					if( prmInfo != null )
					{
						fi.width = prmInfo.columnWidth;
						switch( prmInfo.hAlignment )
						{
							case AGInterfaces.HAlignment.Auto:
								// Auto alignment: DateTime is centered; Table, Graph or a format
								// wrapped in brackets such as "[x]" is left-aligned; everything
								// else is right-aligned.
								selectedColumn.AppearanceCell.TextOptions.HAlignment =
								( prmInfo.returnType == AGInterfaces.ReturnType.DateTime )
								? DevExpress.Utils.HorzAlignment.Center
								: (
									( prmInfo.returnType == AGInterfaces.ReturnType.Table ) ||
									( prmInfo.returnType == AGInterfaces.ReturnType.Graph ) ||
									( !String.IsNullOrEmpty( prmInfo.format ) && prmInfo.format.First() == '[' && prmInfo.format.Last() == ']' )
									)
									? DevExpress.Utils.HorzAlignment.Near
									: DevExpress.Utils.HorzAlignment.Far
									;
								break;
							case AGInterfaces.HAlignment.LEFT:
								selectedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
								break;
							case AGInterfaces.HAlignment.RIGHT:
								selectedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
								break;
							case AGInterfaces.HAlignment.CENTER:
								selectedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
								break;
						}
					}
					// Without UseTextOptions the cell alignment set above would not take effect.
					selectedColumn.AppearanceCell.Options.UseTextOptions = true;
					// The tag is rebuilt even when prmInfo is null, pairing the lookup result with
					// the new fixed column info.
					selectedColumn.Tag = new TagObject( prmInfo, fi );
					selectedColumn.RowCount = addNewColumn.rowCount;
					columnsEditForm.UpdateColumnsAndChecked();
					UpdateRowLayout();
				}
			}
		}

		/// <summary>
		/// Удаление выбранной группы или колонки
		/// </summary>
		/// <param name="sender">объект</param>
		/// <param name="e">аргументы</param>
		private void DeleteSelectedClick( object sender, ItemClickEventArgs e )
		{
			if( selectedBand != null )
			{
				// Nested columns are gathered before the band goes, so they are removed from the
				// view's Columns and none stay behind.
				List<BandedGridColumn> bgs = GetAllBandColumns( selectedBand );
				foreach( BandedGridColumn bandedGridColumn in bgs )
						bandedGridView.Columns.Remove( bandedGridColumn );
				// A nested band is detached from its parent's Children; a root band is removed
				// from the view's Bands.
				if( selectedBand.ParentBand != null )
						selectedBand.ParentBand.Children.Remove( selectedBand );
				else
						bandedGridView.Bands.Remove( selectedBand );
			}
			else if( selectedColumn != null )
			{
				bandedGridView.Columns.Remove( selectedColumn );
			}
			// The edit form is refreshed in every case, including when nothing was selected.
			columnsEditForm.UpdateColumnsAndChecked();
		}

		/// <summary>
		/// Получение колонок из группы
		/// </summary>
		/// <param name="gridBand">группа</param>
		/// <returns>колонки</returns>
		private static List<BandedGridColumn> GetAllBandColumns( GridBand gridBand )
		{
			// Depth-first: the band's own columns come first, then those of each child band in
			// order.
			List<BandedGridColumn> list = gridBand.Columns.Cast<BandedGridColumn>().ToList();
			foreach( GridBand current in gridBand.Children )
			{
				list.AddRange( GetAllBandColumns( current ) );
			}
			return list;
		}

		/// <summary>
		/// Получение информации о группах для устройства
		/// </summary>
		/// <param name="devGuid">GUID устройства</param>
		/// <returns>информация о группах</returns>
		private List<AGFixedBandInfo> GetFixedBandsForGroup( Guid devGuid )
		{
			List<AGFixedBandInfo> list;
			// A cache hit returns the stored list instance itself.
			if( this.GroupBandCache.TryGetValue( devGuid, out list ) )
				return list;
			AGInterfaces.GroupOrElementInfo[] elementNodes = this.Shell.GetElementNodes( AGInterfaces.ElementType.Device, default(Guid), true );
			AGInterfaces.GroupOrElementInfo groupOrElementInfo = ( elementNodes != null ) ? elementNodes.FirstOrDefault( ( f ) => f.GUID == devGuid ) : null;
			// Each level up the parent chain checks the cache again; results found here are not
			// written back to the cache.
			if( groupOrElementInfo != null && groupOrElementInfo.Parent != null )
				return GetFixedBandsForGroup( groupOrElementInfo.Parent.GUID );
			// Default columns apply when the device is missing from the tree or has no parent.
			return AutoGRAPHShell.Modules.TripsSelector.ModComSettings.defFixedColumns();
		}

		#endregion

		#region <прочее>

		/// <summary>
		/// Extracts all existing device guids and checks if dictionary contains some that are not included there. Removes key - value pair for device guid with all corresponding data 
		/// if it is not included in the list of existing in tree
		/// </summary>
		internal void RemoveStaleGroups()
		{
			AGInterfaces.GroupOrElementInfo[] elementNodes = this.Shell.GetElementNodes( AGInterfaces.ElementType.Device, default(Guid), true );
			// Keys are copied to a list because removing from the dictionary while enumerating its
			// Keys would throw.
			foreach( Guid current in this.GroupBandCache.Keys.ToList<Guid>() )
			{
				if( elementNodes.All<AGInterfaces.GroupOrElementInfo>( ( f ) => f.GUID != current ) )
				{
					this.GroupBandCache.Remove( current );
				}
			}
		}

		/// <summary>
		/// Удаление из кэша групп всех дочерних элементов объекта
		/// </summary>
		/// <param name="element">объект</param>
		private void RemoveElementTreeFromCache( AGInterfaces.GroupOrElementInfo element )
		{
			// Only descendants are removed; the element's own cache entry stays.
			if( element.Children == null )
				return;
			if( element.Children.Length < 1 )
				return;
			foreach( AGInterfaces.GroupOrElementInfo elem in element.Children )
			{
				this.GroupBandCache.Remove( elem.GUID );
				this.RemoveElementTreeFromCache( elem );
			}
		}

		/// <summary>
		/// Подсветка колонки, заголовок которой находится под курсором
		/// </summary>
		/// <param name="sender">объект</param>
		/// <param name="e">аргументы</param>
		private void OnGridMouseDownHighlight( object sender, MouseEventArgs e )
		{
			if( this.columnsEditForm == null )
				return;
			AdvBandedGridView advBandedGridView = this.gridControl.GetViewAt( e.Location ) as AdvBandedGridView;
			if( advBandedGridView != null )
			{
				BandedGridHitInfo bandedGridHitInfo = advBandedGridView.CalcHitInfo( e.Location );
				// A column header hit highlights that column; any other spot clears the highlight
				// by passing null.
				if( bandedGridHitInfo != null && bandedGridHitInfo.HitTest == BandedGridHitTest.Column )
				{
					this.columnsEditForm.HighlightColumn( bandedGridHitInfo.Column );
					return;
				}
			}
			this.columnsEditForm.HighlightColumn( null );
		}

		/// <summary>
		/// Heighlight column
		/// </summary>
		/// <param name="column">column</param>
		/// <param name="resetAppearence">reset appearance</param>
		public void HighlightColumn( BandedGridColumn column, bool resetAppearence )
		{
			if( column == null ) return;
			// A highlight paints the header text red at alpha 50; a reset restores the view's
			// header panel fore color.
			column.AppearanceHeader.ForeColor = resetAppearence ? this.bandedGridView.Appearance.HeaderPanel.ForeColor : Color.FromArgb( 50, Color.Red );
		}

		/// <summary>
		/// Обновление заголовков и раскладки после перетаскивания
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void OnBandDragDrop( object sender, DevExpress.XtraGrid.Views.Base.DragObjectDropEventArgs e )
		{
			// Captions are regenerated for the whole band tree after a drop, and the row layout is
			// then updated.
			this.UpdateBandsCaptions( this.bandedGridView.Bands );
			this.UpdateRowLayout();
		}

		/// <summary>
		/// Запрет перетаскивания в область закреплённых слева групп
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void OnBandDragOver( object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e )
		{
			// The drop is rejected when its right edge falls within the total width of left-fixed
			// root bands; with fixed widths 100 and 50 the limit is 150, so X=120, Width=30 gives
			// 150 and is refused.
			int num = 0;
			foreach( GridBand gridBand in this.bandedGridView.Bands )
			{
				if( gridBand.Fixed == DevExpress.XtraGrid.Columns.FixedStyle.Left )
					num += gridBand.Width;
			}
			if( e.DropInfo.Bounds.X + e.DropInfo.Bounds.Width <= num )
				e.DropInfo.Valid = false;
		}

		/// <summary>
		/// UpdateBandsCaptions
		/// </summary>
		/// <param name="bandsCollection">bandsCollection</param>
		public void UpdateBandsCaptions( GridBandCollection bandsCollection )
		{
			// Only bands tagged with AGFixedBandInfo and not using an individual caption are
			// renamed; children are always visited.
			foreach( GridBand gridBand in bandsCollection )
			{
				AGFixedBandInfo agBandInfo = gridBand.Tag as AGFixedBandInfo;
				if( agBandInfo != null && ( agBandInfo.description == null || !agBandInfo.description.UseIndividualCaption ) )
				{
					gridBand.Caption = GetBandCaption( gridBand, agBandInfo.description != null && agBandInfo.description.UseDefaultSubCaption );
				}
				if( gridBand.Children.Count > 0 )
				{
					this.UpdateBandsCaptions( gridBand.Children );
				}
			}
		}

		/// <summary>
		/// Закрывает форму редактирования колонок
		/// </summary>
		public void HideEditForm()
		{
			this.columnsEditForm.Close();
		}

		/// <summary>
		/// Получение значений несвязанных колонок
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void OnCustomColumnData( object sender, CustomColumnDataEventArgs e )
		{
			bool isGetData = e.IsGetData;
			// Only get requests are served; set requests are ignored.
			if( isGetData )
			{
				// Without custom text the value comes from the event args directly; with it, the
				// list source index is first turned into a row handle.
				if( !this.customTextEnabled )
				{
					e.Value = GetCaptionValueByColumnAndRowHandle( this.bandedGridView, e, this.Aga2Object );
					return;
				}
				int rowHandle = this.bandedGridView.GetRowHandle( e.ListSourceRowIndex );
				e.Value = ShowCaptionValueByColumnAndRowHandle( e.Column, rowHandle, this.Aga2Object );
			}
		}

		/// <summary>
		/// Сброс цвета фона
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void OnResetAppearanceClick( object sender, ItemClickEventArgs e )
		{
			DevExpress.Utils.AppearanceObject appearance = this.backColorEdit.Appearance;
			// After clearing the background the edit items are re-enabled and the panel refreshed
			// with the same flags as the refresh button.
			if( appearance.BackColor != Color.Empty )
				appearance.BackColor = Color.Empty;
			this.UpdateEditItemEnabled();
			this.RefreshAction( this.Shell, false, false, false );
		}

		/// <summary>
		/// Вызов обновления
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void OnInvokeCallbackClick( object sender, ItemClickEventArgs e )
		{
			this.RefreshAction( this.Shell, false, false, false );
		}

		#endregion
	}
}
