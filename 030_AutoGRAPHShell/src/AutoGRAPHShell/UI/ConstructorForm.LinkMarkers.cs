/*
 * Keeps the link markers in the installed-modules grid up to date and handles a few related grid
 * and form chores. RecalculateLinks reads the focused row, walks globalSettings.installedModules
 * above and below it, and writes border images into each module's _LinkedBy and _LinkTo fields. It
 * then refreshes the grid so they redraw. The busy-state pair locks and unlocks the lookup and
 * action controls and can be called from any thread. The remaining handlers set the skin highlight
 * color, swap editors on the first row, close active editors and dispose components.
 */
using System ;
using System.Linq ;
using System.Collections.Generic ;
using System.Drawing ;

using DevExpress.LookAndFeel ;
using DevExpress.Skins ;
using DevExpress.XtraEditors ;
using DevExpress.XtraGrid.Views.Base ;
using DevExpress.XtraGrid.Views.Grid ;

using AutoGRAPHShell.UI.Classes ;

namespace AutoGRAPHShell.UI
{
	public partial class ConstructorForm : XtraForm
	{
		/// <summary>
		/// Marker arrays hold two variants above and below the selection (index 0 before any
		/// matching row has been met, 1 after), and eight for the selected row.
		/// </summary>
		private void RecalculateLinks(  )
		{
			LinkScope scope = new LinkScope( ) ;
			int focusedRowHandle = installedGridView.FocusedRowHandle ;
			scope.Target = focusedRowHandle < 0 ? null : ( InstalledModule )installedGridView.GetRow( focusedRowHandle ) ;

			// With no focused module every row falls back to the plain variant-0 markers.
			if( scope.Target == null )
			{
				foreach( InstalledModule module in globalSettings.installedModules )
				{
					module._LinkedBy = borderTopLeft[ 0 ] ;
					module._LinkTo = borderRight[ 0 ] ;
				}

				installedGridView.RefreshData( ) ;
				return ;
			}

			List<InstalledModule> modules = globalSettings.installedModules.Cast<InstalledModule>( ).ToList( ) ;
			// The grid's data-source index is used so positions line up with the installedModules
			// order even when the grid is sorted.
			int selectedIndex = installedGridView.GetDataSourceRowIndex( focusedRowHandle ) ;
			int linkedByAbove = 0 ;
			int linkToAbove = 0 ;

			// Walks from the top down to the row just above the selection.
			for( int index = 0 ; index < selectedIndex ; index++ )
			{
				ForwardLinkCursor cursor = new ForwardLinkCursor( ) ;
				cursor.Removed = modules[ index ] ;

				// Hidden modules keep whatever markers they had and do not flip the variant
				// counters.
				if( !IsModuleVisible( cursor.Removed ) )
					continue ;

				if( ( cursor.Removed.LinkedModules != null && cursor.Removed.LinkedModules.Any( scope.IsTargetModule1 ) ) ||
				    ( cursor.Removed.AutoLinkedModules != null && cursor.Removed.AutoLinkedModules.Any( scope.IsTargetModule2 ) ) )
				{
					cursor.Removed._LinkedBy = borderTop[ linkedByAbove ] ;
					// Once one row above has matched, every later row above uses variant 1.
					linkedByAbove = 1 ;
				}
				else
					cursor.Removed._LinkedBy = borderTopLeft[ linkedByAbove ] ;

				if( ( scope.Target.LinkedModules != null && scope.Target.LinkedModules.Any( cursor.IsRemovedModule1 ) ) ||
				    ( scope.Target.AutoLinkedModules != null && scope.Target.AutoLinkedModules.Any( cursor.IsRemovedModule2 ) ) )
				{
					cursor.Removed._LinkTo = borderBottomLeft[ linkToAbove ] ;
					linkToAbove = 1 ;
				}
				else
					cursor.Removed._LinkTo = borderRight[ linkToAbove ] ;
			}

			int linkedByBelow = 0 ;
			int linkToBelow = 0 ;

			// Walks from the bottom up to the row just below the selection, so variant 1 marks
			// rows between a match and the selection.
			for( int index = modules.Count - 1 ; index > selectedIndex ; index-- )
			{
				BackwardLinkCursor cursor = new BackwardLinkCursor( ) ;
				cursor.LinkedTarget = modules[ index ] ;

				if( !IsModuleVisible( cursor.LinkedTarget ) )
					continue ;

				if( ( cursor.LinkedTarget.LinkedModules != null && cursor.LinkedTarget.LinkedModules.Any( scope.IsTargetModule3 ) ) ||
				    ( cursor.LinkedTarget.AutoLinkedModules != null && cursor.LinkedTarget.AutoLinkedModules.Any( scope.IsTargetModule4 ) ) )
				{
					cursor.LinkedTarget._LinkedBy = borderTopRight[ linkedByBelow ] ;
					linkedByBelow = 1 ;
				}
				else
					cursor.LinkedTarget._LinkedBy = borderTopLeft[ linkedByBelow ] ;

				if( ( scope.Target.LinkedModules != null && scope.Target.LinkedModules.Any( cursor.IsLinkedTarget1 ) ) ||
				    ( scope.Target.AutoLinkedModules != null && scope.Target.AutoLinkedModules.Any( cursor.IsLinkedTarget2 ) ) )
				{
					cursor.LinkedTarget._LinkTo = borderBottom[ linkToBelow ] ;
					linkToBelow = 1 ;
				}
				else
					cursor.LinkedTarget._LinkTo = borderRight[ linkToBelow ] ;
			}

			// Bitmask for the selected row: 1 for a match above, 2 for the target's own lists, 4
			// for a match below. For example, matches above and below only give 1 + 4 = 5, so
			// borderLeft[5] is used.
			int linkedByState = 0 ;

			if( linkedByAbove == 1 )
				linkedByState++ ;

			if( ( scope.Target.LinkedModules != null && scope.Target.LinkedModules.Any( scope.IsTargetModule5 ) ) ||
			    ( scope.Target.AutoLinkedModules != null && scope.Target.AutoLinkedModules.Any( scope.IsTargetModule6 ) ) )
				linkedByState += 2 ;

			if( linkedByBelow == 1 )
				linkedByState += 4 ;

			modules[ selectedIndex ]._LinkedBy = borderLeft[ linkedByState ] ;

			// Same bitmask layout, indexing borderBottomRight.
			int linkToState = 0 ;

			if( linkToAbove == 1 )
				linkToState++ ;

			if( ( scope.Target.LinkedModules != null && scope.Target.LinkedModules.Any( scope.IsTargetModule7 ) ) ||
			    ( scope.Target.AutoLinkedModules != null && scope.Target.AutoLinkedModules.Any( scope.IsTargetModule8 ) ) )
				linkToState += 2 ;

			if( linkToBelow == 1 )
				linkToState += 4 ;

			modules[ selectedIndex ]._LinkTo = borderBottomRight[ linkToState ] ;

			installedGridView.RefreshData( ) ;
		}

		private void ApplySkinColor( UserLookAndFeel lookAndFeel )
		{
			Color controlColor = CommonSkins.GetSkin( lookAndFeel ).Colors[ CommonColors.Control ] ;
			// An alpha of 153 out of 255 gives the skin's control color about 60 percent opacity.
			highlightColor = Color.FromArgb( 153, controlColor ) ;
		}

		private bool HasModuleType( ColumnView view, int rowHandle )
		{
			int dataSourceRowIndex = installedGridView.GetDataSourceRowIndex( rowHandle ) ;

			// Row handles with no data-source record give an index outside the list and report
			// false.
			if( dataSourceRowIndex < 0 || dataSourceRowIndex >= globalSettings.installedModules.Count )
				return false ;

			return ( int )globalSettings.installedModules[ dataSourceRowIndex ].ModuleInfo.moduleType != 0 ;
		}

		internal void BeginBusyState(  )
		{
			if( base.InvokeRequired )
			{
				// Invoke blocks until the method has rerun on the UI thread.
				base.Invoke( new Action( BeginBusyState ) ) ;
				return ;
			}

			isLocked = true ;
			moduleLookUp.Enabled = false ;
			actionButton.Enabled = false ;
			base.UseWaitCursor = true ;
			UpdateButtons( ) ;
		}

		internal void EndBusyState(  )
		{
			if( base.InvokeRequired )
			{
				base.Invoke( new Action( EndBusyState ) ) ;
				return ;
			}

			isLocked = false ;
			moduleLookUp.Enabled = true ;
			// The action button comes back only when a module is selected.
			actionButton.Enabled = hasSelectedModule ;
			base.UseWaitCursor = false ;
			UpdateButtons( ) ;
		}

		private void CloseGridEditors( object sender, EventArgs e )
		{
			installedGrid.FocusedView.CloseEditor( ) ;
			linksGrid.FocusedView.CloseEditor( ) ;
			panelsGrid.FocusedView.CloseEditor( ) ;
		}

		private void CustomizeRowCellEdit( object sender, CustomRowCellEditEventArgs e )
		{
			// Only the first row handle gets the badge editor, and only in the link and
			// hidden-property columns.
			if( e.RowHandle != 0 )
				return ;

			if( e.Column == linkColumn || e.Column == propHiddenColumn )
				e.RepositoryItem = badgeRepository ;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose( ) ;

			base.Dispose( disposing ) ;
		}
	}
}
