/*
 * Maps a module explorer view style setting to the grid view kind and WinExplorer style that show
 * it, returning all three in a value whose properties can only be set inside the struct.
 */
using System;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using ExplorerViewStyle = RennoNo.Module.Settings.ExplorerViewStyle;

namespace RennoNo.UI.Module.Form
{
	public struct ViewAndStyle
	{
		public ExplorerViewStyle ViewStyle { get; private set; }
		public GridMainView View { get; private set; }
		public WinExplorerViewStyle Style { get; private set; }

		/// <summary>
		/// Chaining to this() lets the auto-property setters be used in a struct constructor.
		/// </summary>
		private ViewAndStyle(ExplorerViewStyle e, WinExplorerViewStyle s, GridMainView v)
			: this()
		{
			View = v;
			ViewStyle = e;
			Style = s;
		}

		/// <summary>
		/// Every listed style except Grid selects the WinExplorer view with the matching style; for
		/// example, Small gives WinExplorerViewStyle.Small.
		/// </summary>
		public static ViewAndStyle GetViewAndStyle(ExplorerViewStyle style)
		{
			switch (style)
			{
				case ExplorerViewStyle.ExtraLarge:
					return new ViewAndStyle(style, WinExplorerViewStyle.ExtraLarge, GridMainView.WinExplorerView);
				case ExplorerViewStyle.Large:
					return new ViewAndStyle(style, WinExplorerViewStyle.Large, GridMainView.WinExplorerView);
				case ExplorerViewStyle.Medium:
					return new ViewAndStyle(style, WinExplorerViewStyle.Medium, GridMainView.WinExplorerView);
				case ExplorerViewStyle.Small:
					return new ViewAndStyle(style, WinExplorerViewStyle.Small, GridMainView.WinExplorerView);
				case ExplorerViewStyle.Content:
					return new ViewAndStyle(style, WinExplorerViewStyle.Content, GridMainView.WinExplorerView);
				case ExplorerViewStyle.List:
					return new ViewAndStyle(style, WinExplorerViewStyle.List, GridMainView.WinExplorerView);
				case ExplorerViewStyle.Tiles:
					return new ViewAndStyle(style, WinExplorerViewStyle.Tiles, GridMainView.WinExplorerView);
				// Grid uses the plain grid view, so the WinExplorer style is left at Default.
				case ExplorerViewStyle.Grid:
					return new ViewAndStyle(style, WinExplorerViewStyle.Default, GridMainView.GridView);
				default:
					// Any value outside the listed cases throws, so a new ExplorerViewStyle member
					// needs its own case here.
					throw new ArgumentOutOfRangeException("style", style, null);
			}
		}
	}
}
