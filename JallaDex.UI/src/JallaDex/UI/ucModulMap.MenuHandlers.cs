/*
 * Menu and toolbar event handlers for the map module control, most of which forward a menu item's
 * checked state or Tag value to mapViewer and then call RebuildMap and Invalidate so the change
 * shows at once. Address search goes through addressSource.Start, both while the address text
 * changes and when the search mode changes. The refresh timer is kept in captionButton.Tag, so
 * StartRefreshTimer and StopRefreshTimer share it. During export, backgroundWorker is non-null
 * until OnExportCompleted clears it, and UpdateMenuState uses that to keep object export disabled
 * meanwhile.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace JallaDex.UI
{
	public partial class ucModulMap : ModuleControl
	{
		#region Методы

		// Обновить доступность пунктов меню
		private void UpdateMenuState(object sender, EventArgs e)
		{
			this.exportMenu.Enabled = this.mapViewer.CanExportMap();
			// Object export is only offered when no backgroundWorker exists, which keeps a second
			// export from being started while one is running.
			this.exportSubItem.Enabled = (this.backgroundWorker == null) ? this.mapViewer.CanExportObjects() : false;

			// CSV export stays enabled if either the vector-map or the internet-map module is
			// reachable; it is disabled only when both report NoAccess.
			SecurityLevel vecLevel = this.mapViewer.Shell.GetMinimumSecurityLevel(ElementType.Module, SettingsType.Element, typeof(ucModuleCommonVecMaps));
			SecurityLevel inetLevel = this.mapViewer.Shell.GetMinimumSecurityLevel(ElementType.Module, SettingsType.Element, typeof(ucModuleCommonInternetMaps));
			this.exportCsvItem.Enabled = vecLevel != SecurityLevel.NoAccess || inetLevel != SecurityLevel.NoAccess;
		}

		// Копировать изображение карты в буфер обмена
		private void ClearMapView(object sender, ItemClickEventArgs e)
		{
			this.mapViewer.CopyImageToClipboard();
		}

		// Сохранить изображение карты
		private void SaveMapFile(object sender, ItemClickEventArgs e)
		{
			if (this.saveDialog.ShowDialog() == DialogResult.OK)
				this.mapViewer.SaveImage(this.saveDialog.FileName);
		}

		// Установить интервал в минутах
		private void SetIntervalMinutes(object sender, ItemClickEventArgs e)
		{
			// The item's Tag holds minutes as a boxed int, converted here to milliseconds; a Tag
			// of 5 gives 300000.
			this.mapViewer.SetRasterLevel((int)e.Item.Tag * 60000);
		}

		// Сбросить слой интернет-карты
		private void ClearSelection(object sender, ItemClickEventArgs e)
		{
			this.mapViewer.ResetInternetLayer();
		}

		// Применить состояние слоя
		private void ApplyZoomLevel(object sender, ItemClickEventArgs e)
		{
			this.mapViewer.ApplyLayerState((int)e.Item.Tag);
		}

		private void SetOptionTwo(object sender, ItemClickEventArgs e)
		{
			// Passes the item's checked state straight to the viewer.
			this.mapViewer.SetRasterVisible(this.filterInvertItem.Checked);
		}

		private void SetOptionOne(object sender, ItemClickEventArgs e)
		{
			this.mapViewer.SetRasterInteractive(this.filterActiveItem.Checked);
		}

		// Изменение строки адреса
		private void OnMapNameChanging(object sender, ChangingEventArgs e)
		{
			string newValue = e.NewValue as string;

			// Only plain text starts a lookup; any other edit value is ignored.
			if (newValue != null)
				this.addressSource.Start(newValue);
		}

		private void RebuildMap(object sender, ItemClickEventArgs e)
		{
			this.LoadSelectedMap();
		}

		// Изменить режим поиска адреса
		private void OnAddressModeClick(object sender, ItemClickEventArgs e)
		{
			AddressMode mode = (AddressMode)e.Item.Tag;

			// Returning early when the mode is unchanged avoids restarting a search that would
			// give the same results.
			if (this.addressSource.Mode == mode)
				return;

			this.addressSource.Mode = mode;

			// If the editor holds text, the search reruns under the new mode with that text.
			string value = this.addressEditItem.EditValue as string;

			if (value != null)
			{
				this.addressSource.Start(value);
				return;
			}

			// If the editor holds a chosen point instead, it is replaced by the point's label
			// text, which is then searched; a point with no label leaves everything as it is.
			MapPointLabel point = this.addressEditItem.EditValue as MapPointLabel;

			if (point == null || point.Label == null)
				return;

			this.addressEditItem.EditValue = point.Label;
			this.addressSource.Start(point.Label);
		}

		// Обработчик на закрытие формы
		private void OnFormClosing(object sender, CancelEventArgs e)
		{
			this.ApplyEditedLocation();
		}

		private void HandleKeyShortcuts(object sender, KeyEventArgs e)
		{
			// KeyData includes modifiers, so Shift+Enter or Ctrl+Enter is ignored.
			if (e.KeyData != Keys.Enter)
				return;

			// When the typed location cannot be applied, the first suggestion in the combo list is
			// taken instead; an empty list leaves nothing applied.
			if (this.ApplyEditedLocation())
				return;

			if (this.addressComboBox.Items.Count > 0)
			{
				this.addressEditItem.EditValue = this.addressComboBox.Items[0];
				this.ApplyEditedLocation();
			}
		}

		// Запустить таймер обновления
		private void StartRefreshTimer(object sender, ItemClickEventArgs e)
		{
			// The closure carries this control and the timer to the tick handler; the timer fires
			// every 300 ms.
			InvalidateTimerClosure closure = new InvalidateTimerClosure();
			closure.Owner = this;
			closure.RefreshTimer = new System.Windows.Forms.Timer();
			// Stored here so StopRefreshTimer can find the same timer later.
			this.captionButton.Tag = closure.RefreshTimer;
			closure.RefreshTimer.Interval = 300;
			closure.RefreshTimer.Tick += new EventHandler(closure.OnRefreshTick);
			closure.RefreshTimer.Enabled = true;

			// The context flag is set before RebuildMap() and Invalidate() so the redraw already sees the
			// refresh mode.
			this.mapViewer.Context.UseFormatters = true;
			this.mapViewer.RebuildMap();
			this.mapViewer.Invalidate();
		}

		// Остановить таймер обновления
		private void StopRefreshTimer(object sender, ItemClickEventArgs e)
		{
			// A null Tag means no timer was started, so the formatter flag and the map are left
			// untouched.
			System.Windows.Forms.Timer timer = this.captionButton.Tag as System.Windows.Forms.Timer;

			if (timer == null)
				return;

			timer.Enabled = false;
			// Mirrors StartRefreshTimer in reverse: the flag is cleared before the rebuild so the
			// redraw drops the refresh mode.
			this.mapViewer.Context.UseFormatters = false;
			this.mapViewer.RebuildMap();
			this.mapViewer.Invalidate();
		}

		// Общие настройки
		private void ShowCommonSettings(object sender, ItemClickEventArgs e)
		{
			FCommonSettings frm = new FCommonSettings();

			frm.StartPosition = FormStartPosition.CenterScreen;
			this.mapViewer.Shell.TranslateForm(frm);
			frm.Shell = this.mapViewer.Shell;
			frm.IndexNames = this.ClassIndexNames;
			frm.InternetParams = this.internetServiceParams;
			// Moves the dialog so its position fits inside the screen that shows this control.
			frm.Bounds = GraphicsExtenders.getCorrectedBounds(frm.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));

			frm.ShowDialog(this);
		}

		private void ToggleRtOption(object sender, ItemClickEventArgs e)
		{
			// The outline flag only shows after the rebuild and repaint that follow.
			this.mapViewer.chpView.ShowOutline = this.chpEnabledCheck.Checked;
			this.mapViewer.RebuildMap();
			this.mapViewer.Invalidate();
		}

		// Показать подписи
		private void InvokeLabelToggle(object sender, ItemClickEventArgs e)
		{
			// Subscribers get the checked state first, then the MapOpened callback runs; either may be
			// unset.
			if (this.OnLabelToggle != null)
				this.OnLabelToggle(this.labelToggleItem.Checked);

			if (this.MapOpened != null)
				this.MapOpened();
		}

		// Установить прозрачность
		private void ApplyLayerSelection(object sender, EventArgs e)
		{
			// Assumes the editor's value is a boxed int.
			this.mapViewer.SetAlphaLevel((int)this.alphaEdit.EditValue);
		}

		private void TriggerToggle(object sender, AGBarEventArgs e)
		{
			// Routes the toolbar event through the check item's own click, so that item's handlers
			// and checked state are used.
			this.resetCheckItem.PerformClick();
		}

		// Экспорт изображения карты в графический файл
		private void ExportMapImage(object sender, DoWorkEventArgs e)
		{
			// If the argument is not export settings, settings is null and a null result is
			// reported.
			ExternalMapSettings settings = e.Argument as ExternalMapSettings;

			if (settings != null)
			{
				Bitmap bitmap = this.CreateMapBitmap(settings.ExternalOptions, settings.WidthValue, settings.HeightValue, settings.OffsetValue, settings.SettingsFrame, false, false, true, true, false);

				if (bitmap != null)
				{
					try
					{
						// A save failure does not throw out of the worker; its message is kept in
						// Description, and the bitmap is disposed either way.
						bitmap.Save(settings.Label, ImageFormat.Png);
					}
					catch (Exception ex)
					{
						settings.Description = ex.Message;
					}
					finally
					{
						bitmap.Dispose();
					}
				}
			}

			e.Result = settings;
		}

		// Завершение экспорта
		private void OnExportCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Clearing the worker lets UpdateMenuState enable object export again.
			this.backgroundWorker = null;
			this.exportSubItem.Enabled = true;
			this.exportIndicatorItem.Visibility = BarItemVisibility.Never;
		}

		// Запустить экспорт изображения карты
		private void RunExport(object sender, ItemClickEventArgs e)
		{
			int index = 0;

			// Cancelling the dialog leaves the indicator and menu state unchanged.
			if (this.saveDialog.ShowDialog() != DialogResult.OK)
				return;

			this.exportIndicatorItem.EditValue = this.strExportIndicator;
			this.exportIndicatorItem.Visibility = BarItemVisibility.Always;
			this.exportSubItem.Enabled = false;

			// The button's Tag indexes exportTargets; the three indices of that entry go to
			// StartMapWork together with the chosen file name.
			index = (int)(e.Item as BarButtonItem).Tag;

			this.StartMapWork(this.saveDialog.FileName, this.exportTargets[index].FirstIndex, this.exportTargets[index].SecondIndex, this.exportTargets[index].ThirdIndex);
		}

		private void ToggleCmwOption(object sender, ItemClickEventArgs e)
		{
			this.SetCaptionButtonState(this.cmwOptionItem.Checked);
			this.mapViewer.RebuildMap();
			this.mapViewer.Invalidate();
		}

		private void ToggleTrackStopRadius(object sender, ItemClickEventArgs e)
		{
			// Exits when the checkbox already matches the state, so the track picture is neither
			// invalidated nor rebuilt without a change.
			if (this.mapViewer.SelectionState.ShowCarLabels == this.showTrackStopRadiusItem.Checked)
				return;

			this.mapViewer.SelectionState.ShowCarLabels = this.showTrackStopRadiusItem.Checked;
			this.mapViewer.SelectionState.InvalidateTrackPicture();
			this.mapViewer.RebuildMap();
			this.mapViewer.Invalidate();
		}

		private void ToggleColorMultiTrack(object sender, ItemClickEventArgs e)
		{
			// Same guard as above: the picture is rebuilt only when the hide-inactive setting
			// actually changes.
			if (this.mapViewer.SelectionState.HideInactiveTracks == this.colorMultiTrackItem.Checked)
				return;

			this.mapViewer.SelectionState.HideInactiveTracks = this.colorMultiTrackItem.Checked;
			this.mapViewer.SelectionState.InvalidateTrackPicture();
			this.mapViewer.RebuildMap();
			this.mapViewer.Invalidate();
		}

		#endregion
	}
}
