/*
 * These are the main form's handlers for its bars, popups and window state. refreshDragControlBars
 * gathers every module's control bar plus the main controlBar and pushes apart neighbours that
 * overlap on the same dock row. ControlBarState reads and restores the main bar's docking.
 * ShowPopup and ClosePopupsWithTag move themselves onto the UI thread before touching the alert
 * control. The rest open scheme dialogs, build window captions, switch full-screen mode and save
 * the checked classic panels.
 */
using AGInterfaces.UI;
using DevExpress.Data.Filtering;
using System;
using System.IO.Ports;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AddressBase;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using Maler;
using Microsoft.WindowsAPICodePack.Dialogs;
using USBDevices;
using AutoGRAPHShell.Properties;
using AutoGRAPHShell.UI.Modules.SourceGraphic;
using AutoGRAPHShell.UI.Printing;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.SyncServer;
using DataLoader;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPrinting;
using InstalledModules;
using TKCommon.SystemConfiguration;
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using BINParser;
using NLog;
using ServerProtocol.DRM;
using TKCommon;
using TKCommon.Events;
using System.Net.Sockets;
using Logger = AGInterfaces.Logger;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Customization;
using DevExpress.XtraRichEdit.API.Native;

namespace AutoGRAPHShell.UI
{
	public partial class MainForm : CustomMainForm, IProgressStatus
	{

		#region Координаты перетаскиваемых элементов

		/// <summary>
		/// Applies the drag setting to the menu check item and every bar. It also finds adjacent
		/// bars on one dock row that overlap and shifts each later bar so it starts where the
		/// earlier one ends.
		/// </summary>
		internal override void refreshDragControlBars()
		{
			bool dragEnabled = this.panelsSettings.dragControlBars;
			dragControlBarsItem.Checked = dragEnabled;

			barManager.BeginUpdate();

			List<InstalledModule> modules = global::AppStartup.AppSettings.installedModules;
			// Modules without a control bar are skipped, and the main controlBar joins the same
			// overlap check.
			List<Bar> modules_panel = modules.Select(x => x.moduleControlBar).Where(x=> x != null).ToList();
			modules_panel.Add(this.controlBar);

			var offsetsVertical = new List<Tuple<Bar, Bar>>();
			var offsetsHorizontal = new List<Tuple<Bar, Bar>>();
			foreach (var property in modules_panel.GroupBy(x => x.DockStyle))
			{
				switch (property.Key)
				{
					case BarDockStyle.Top:
					case BarDockStyle.Bottom:
						foreach (var col in property.GroupBy(x => x.DockRow))
						{
							var elements = col.OrderBy(x => x.DockCol).ToArray();
							// i and j walk adjacent pairs in column order, so a row with fewer
							// than two bars adds nothing.
							for (int i = 0, j = 1; j < elements.Length; i++, j++)
							{
								var prev = elements[i];
								var next = elements[j];
								// A pair counts as overlapping when the earlier bar's computed
								// position plus its width reaches or passes the next bar's Offset;
								// touching edges count too.
								if (CalculateHorizontalPosition(prev, offsetsVertical) + prev.Size.Width >= next.Offset)
								{
									offsetsVertical.Add(new Tuple<Bar, Bar>(prev, next));
								}
							}
						}
						break;
					case BarDockStyle.Left:
					case BarDockStyle.Right:
						foreach (var prop in property.GroupBy(x => x.DockRow))
						{
							var elements = prop.OrderBy(x => x.DockCol).ToArray();
							for (int i = 0, j = 1; j < elements.Length; i++, j++)
							{
								var prev = elements[i];
								var next = elements[j];
								// Same test as for top and bottom docks, but along the height of
								// bars docked left or right.
								if (CalculateVerticalPosition(prev, offsetsHorizontal) + prev.Size.Height >= next.Offset)
								{
									offsetsHorizontal.Add(new Tuple<Bar, Bar>(prev, next));
								}
							}
						}
						break;
				}
			}

			foreach (var m in modules_panel)
				m.OptionsBar.DrawDragBorder = dragEnabled;

			barManager.EndUpdate();

			// The shifts are applied after the batch update closes, using each earlier bar's
			// Offset at that moment. Example: prev Offset 40 and Width 120 give next an Offset of
			// 160.
			foreach (var item in offsetsVertical)
			{
				item.Item2.Offset = item.Item1.Offset + item.Item1.Size.Width;
			}
			foreach (var item in offsetsHorizontal)
			{
				item.Item2.Offset = item.Item1.Offset + item.Item1.Size.Height;
			}

			base.refreshDragControlBars();
		}

		#endregion
		
		#region Строка состояния

		/// <summary>
		/// Видимость строки состояния
		/// </summary>
		internal override void refreshShowStatusBar()
		{
			// The menu check item and the status bar visibility both follow the single
			// showStatusBar setting.
			compactItem.Checked = this.panelsSettings.showStatusBar;

			statusBar.Visible = this.panelsSettings.showStatusBar;

			base.refreshShowStatusBar();
		}
		#endregion

		#region Позиция controlBar относительно userDockPanel

		/// <summary>
		/// The getter builds a new BarStore snapshot on each read. The setter treats null as a
		/// reset to the top dock, row 0, column 0, offset 0.
		/// </summary>
		internal BarStore ControlBarState
		{
			get
			{
				return new BarStore()
				{
					DockStyle = this.controlBar.DockStyle,
					DockCol = this.controlBar.DockCol,
					DockRow = this.controlBar.DockRow,
					Offset = this.controlBar.Offset
				};
			}
			set
			{
				if (value != null)
				{
					this.controlBar.DockStyle = value.DockStyle;
				    this.controlBar.DockRow = value.DockRow;
					this.controlBar.DockCol = value.DockCol;
					this.controlBar.Offset = value.Offset;
				}
				else
				{
					this.controlBar.DockStyle = BarDockStyle.Top;
					this.controlBar.DockRow = 0;
					this.controlBar.Offset = 0;
					this.controlBar.DockCol = 0;
				}
			}
		}

		#endregion

		#region СИНХРОНИЗАЦИЯ

		/// <summary>
		/// Обработка нажатия кнопки меню 'Схемы > Синхронизация > с сервером'.
		/// Открытие формы синхронизации с сервером.
		/// </summary>
		private void OnSyncServerClick(object sender, ItemClickEventArgs e)
		{
			using (SyncWithServer f = new SyncWithServer())
			{
				f.TranslateForm();
				f.ShowDialog(this);
			}
		}

		/// <summary>
		/// Обработка нажатия кнопки меню 'Схемы > Управление схемами...'.
		/// Открытие окна менеджера схем.
		/// </summary>
		private void OnSchemesManagerClick(object sender, ItemClickEventArgs e)
		{
			using (SchemesManagerForm f = new SchemesManagerForm())
			{
				f.TranslateForm();
				f.ShowDialog(this);
			}
		}

		/// <summary>
		/// Обработка нажатия кнопки меню 'Схемы > Назначение прав схемы...'
		/// Окно назначения прав схеме.
		/// </summary>
		private void OnUserRightsManagerClick(object sender, ItemClickEventArgs e)
		{
			// This form is shown modeless with the main form as owner, while the two dialogs above
			// are modal and are disposed when closed.
			var frm = new SchemeUserRightsManagerForm();
			frm.TranslateForm();
			frm.Show(this);
		}

		#endregion

		#region Сигналы
		/// <summary>
		/// Maps the popup type to an image through GetImageBy and forwards to the image overload.
		/// </summary>
		internal override void ShowPopup(string header, string Message, PopupType msgType = PopupType.Info, object Tag = null)
		{
			this.ShowPopup(header, Message, GetImageBy(msgType), Tag);
		}

		internal override void ShowPopup(string header, string Message, Image image = null, object Tag = null)
		{
			// Calls from other threads are re-run on the UI thread through a synchronous Invoke.
			if (!this.InvokeRequired) //Выполнение в текущем потоке
			{
				// Alerts carrying the same tag are closed first, so a repeated tag replaces the
				// earlier alert instead of stacking.
				ClosePopupsWithTag(Tag);

				var info = new AlertInfo(header, Message)
				{
					Image = image,
					Tag = Tag,
				};
				alertControl.Show(this, info);
			}
			else
			{
				this.Invoke(new Action(() => ShowPopup(header, Message, image, Tag)));
			}
		}

		private void ClosePopupsWithTag(object Tag)
		{
			// A null tag closes nothing, so untagged popups accumulate.
			if (Tag == null)
				return;

			if (!this.InvokeRequired) //Выполнение в текущем потоке
			{
				foreach (var alertForm in alertControl.AlertFormList)
				{
					// Matching uses Equals, so tags that are equal in value match, not only the
					// same instance.
					if (alertForm.AlertInfo.Tag != null && alertForm.AlertInfo.Tag.Equals(Tag))
					{
						alertForm.Close();
					}
				}
			}
			else
			{
				this.Invoke(new Action(() => ClosePopupsWithTag(Tag)));
			}
		}

		#endregion

		#region Заголовок
		/// <summary>
		/// Выводит активную схему в заголовок формы и окна полноэкранного режима
		/// </summary>
		/// <param name="scheme">Активная схема</param>
		internal override void UpdateCaptions(AGScheme scheme)
		{
			// The default caption is the localized application name and the login name. Example:
			// "App - user".
			string myContent = global::AppStartup.AppSettings.GetLocalizedApplicationName() +
				   " - " +
				   global::AppStartup.LoginName;

			string str_FullScreen = GlobalSettings.CommonFields.str_FullScreen;

			if (scheme != null)
			{
				// With a save time set, a scheme captioned "S1" gives "S1 (file saved <local
				// time>) - App - user". A Modified of DateTime.MinValue means no save time, which
				// gives "S1 - App - user".
				myContent = scheme.Modified != DateTime.MinValue
					? string.Format("{0} (file saved {1}) - {2}", scheme._Caption, scheme.Modified.ToLocalTime(), myContent)
					: scheme._Caption + " - " + myContent;
				// The full-screen window caption is prefixed with the scheme caption only when a
				// scheme is given.
				str_FullScreen = scheme._Caption + " - " + str_FullScreen;
			}

			this.Text = myContent;
			global::AppStartup.FullScreenWindow.Text = str_FullScreen;
		}

		#endregion

		#region Полноэкранный режим и все такое общее

		internal override bool FullScreen
		{
			get
			{
				return global::AppStartup.FullScreenWindow.Visible;
			}
			set
			{
				// Full-screen state is read from the full-screen window's visibility, and
				// ToggleFullScreen runs only when the requested value differs, so setting the
				// current state does nothing.
				if (this.FullScreen != value)
					ToggleFullScreen();
			}
		}

		#endregion

		#region Старые панели

		///Сохранение состояния классика
		internal override void saveClassicControl()
		{
			base.saveClassicControl();

			var storelist = new List<ClassicPanelStore>();
			// Walks the classic menu links in order and stops at the first link that begins a
			// group, so only items before the first separator are saved.
			foreach (LinkPersistInfo item in classicMenuItem.LinksPersistInfo)
			{

				if (item.BeginGroup)
				{
					break;
				}

				var itemcheck = item.Item as DevExpress.XtraBars.BarCheckItem;
				// Links that are not check items, or are unchecked, are skipped.
				if (itemcheck == null) continue;

				if (!itemcheck.Checked) continue;
				// The item's Tag is cast directly to ModuleCaption, which supplies the stored
				// module name and display order.
				var module = (ModuleCaption)item.Item.Tag;

				storelist.Add(new ClassicPanelStore()
				{
					moduleName = module.OwnerModule.Name,
					index = module.DisplayOrder
				});
			}
			// When no panel is checked, null is stored instead of an empty array.
			this.classicControlStore.topPanels = storelist.Any() ? storelist.ToArray() : null;
		}

		#endregion

	}

}
