/*
 * Edits a user-defined toolbar of action buttons and nested drop-down menus, and converts it to
 * and from a list of ItemSettingsBase objects. Loading goes through getBarItems and toBarItem,
 * which build ActionButtonItem and MenuFolderItem objects; every menu gets a trailing AddSubMenu
 * of two LinkedButtonItem entries, and these create new children in place. Clicking any item makes
 * it currentItem, the one piece of shared state; the caption box, begin-group check box, image
 * buttons and actionSettingsForm all read and write that item. Saving runs in the
 * SetControlSettings handler: it first copies the action editor into the selected button, then
 * walks barMain.ItemLinks recursively and skips every IItemMenuLink helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHUserPanel.Settings;
using AutoGRAPHUserPanel.UI.Helpers;
using AutoGRAPHUserPanel.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;

namespace AutoGRAPHUserPanel.UI.Form
{
	/// <summary>
	/// Панель настроек для пользовательской панели управления линий
	/// </summary>
	public partial class UserPanelSettingsForm : ModuleControl
	{
		/// <summary>
		/// Стиль отрисовки элементов верхнего уровня панели
		/// </summary>
		private const BarItemPaintStyle RootItemPaintStyle = BarItemPaintStyle.CaptionInMenu;

		/// <summary>
		/// Список расширений, являющихся исполняемыми файлами
		/// </summary>
		private static readonly string[] _executableExtensions = new[] {".exe", ".exm", ".acm"};
		
		/// <summary>
		/// Размер иконок элементов панели
		/// </summary>
		private static readonly Size _itemImageSize = new Size(32, 32);

		/// <summary>
		/// Set from the constructor argument by an explicit cast; in the shown code it is used only
		/// to translate the icon selector dialog.
		/// </summary>
		private readonly AGInterfaces.UI.IAutoGRAPHShell ApplicationShell;

		/// <summary>
		/// Holds the image after it is fitted to _itemImageSize; null means the item has no image
		/// of its own.
		/// </summary>
		private Image _image;

		/// <summary>
		/// Редактируемый элемент бара
		/// </summary>
		private BarItem _currentItem;

		/// <summary>
		/// Последний отсоединённый от панели элемент
		/// </summary>
		private BarItem _detachedItem;

		/// <summary>
		/// Изображение редактируемого элемента
		/// </summary>
		private Image Image
		{
			// Returns the stored image, never the placeholder shown on the button.
			get { return _image; }
			// Assigning this edits the selected item live: the image is fitted to 32x32, the
			// preview button shows it or the BitmapThree placeholder, and it is written to
			// currentItem when that item implements IImageCheckable.
			set
			{
				_image = AGInterfaces.Extenders.ImageHelper.Inscribe(value, _itemImageSize, true);
				buttonSettingsImage.Image = _image ?? Resources.BitmapThree;

				var checkable = currentItem as IImageCheckable;
				if (checkable != null)
				{
					checkable.ItemImage = _image;
				}
			}
		}

		/// <summary>
		/// Кнопка панели с действием
		/// </summary>
		private class ActionButtonItem : BarButtonItem, IImageCheckable
		{
			/// <summary>
			/// Image as the user set it; it may be null while the button displays the placeholder,
			/// and toItemSettings saves this value, not the placeholder.
			/// </summary>
			private Image _image;
			/// <summary>
			/// Begin-group flag kept on the item itself, because the link that draws the separator
			/// may not exist yet when the flag is set.
			/// </summary>
			private bool _beginGroup;
			private IAction _action;

			/// <summary>
			/// Изображения элемента
			/// </summary>
			public Image ButtonImage
			{
				get { return _image; }
				set
				{
					_image = value;
					// A null image is shown as BitmapThree but stays null in _image.
					ImageOptions.Image = _image ?? Resources.BitmapThree;
				}
			}

			/// <summary>
			/// Признак группировки элементов
			/// </summary>
			public bool BeginGroupEnabled
			{
				get { return _beginGroup; }
				set
				{
					_beginGroup = value;
					// Applies the flag at once if the item is already linked; otherwise the Links
					// change handler applies it later.
					UpdateItemVisuals();
				}
			}

			/// <summary>
			/// Действие, выполняемое при активации кнопки
			/// </summary>
			public IAction Action
			{
				get { return _action; }
				set { _action = value; }
			}

			/// <summary>
			/// IImageCheckable lets the form's Image setter and check box edit buttons and menus
			/// through one interface.
			/// </summary>
			Image IImageCheckable.ItemImage
			{
				get { return ButtonImage; }
				set { ButtonImage = value; }
			}

			/// <summary>
			/// IsChecked maps to the begin-group flag, not to a pressed state.
			/// </summary>
			bool IImageCheckable.IsChecked
			{
				get { return BeginGroupEnabled; }
				set { BeginGroupEnabled = value; }
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			public ActionButtonItem(BarManager manager) : base(manager, string.Empty)
			{
				// Every constructor subscribes, so a flag set in an object initializer before the
				// item is added to a menu still reaches its link once AddItem creates it.
				initializeUpdateLinkStateHandler();
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			/// <param name="caption">Подпись</param>
			public ActionButtonItem(BarManager manager, string caption)
				: base(manager, caption)
			{
				initializeUpdateLinkStateHandler();
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			/// <param name="caption">Подпись</param>
			/// <param name="action">Действие, выполняемое при активации кнопки</param>
			public ActionButtonItem(BarManager manager, string caption, IAction action) : base(manager, caption)
			{
				Action = action;
				initializeUpdateLinkStateHandler();
			}

			/// <summary>
			/// Must run in each constructor; without it BeginGroup set before linking would be
			/// lost.
			/// </summary>
			void initializeUpdateLinkStateHandler()
			{
				Links.CollectionChanged += linksCollectionChangeHandler;
			}

			void linksCollectionChangeHandler(object sender, CollectionChangeEventArgs e)
			{
				UpdateItemVisuals();
			}

			/// <summary>
			/// Only the first link carries the flag; the rest of the form also reads and writes
			/// Links[0] alone.
			/// </summary>
			void UpdateItemVisuals()
			{
				if (Links.Any())
				{
					Links[0].BeginGroup = _beginGroup;
				}
			}
		}

		/// <summary>
		/// Меню добавления дочерних элементов
		/// </summary>
		private class AddSubMenu : BarSubItem, IItemMenuLink
		{
			/// <summary>
			/// Конструктор
			/// </summary>
			public AddSubMenu()
			{
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			/// <param name="caption">Подпись</param>
			public AddSubMenu(BarManager manager, string caption) : base(manager, caption)
			{
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			/// <param name="caption">Подпись</param>
			/// <param name="itemLinks">Ссылки на дочерние подменю</param>
			public AddSubMenu(BarManager manager, string caption, BarItem[] itemLinks) : base(manager, caption, itemLinks)
			{
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			/// <param name="caption">Подпись</param>
			/// <param name="id">Идентификатор элемента</param>
			public AddSubMenu(BarManager manager, string caption, int id) : base(manager, caption, id)
			{
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			/// <param name="caption">Подпись</param>
			/// <param name="id">Идентификатор элемента</param>
			/// <param name="itemLinks">Ссылки на дочерние подменю</param>
			public AddSubMenu(BarManager manager, string caption, int id, BarItem[] itemLinks) : base(manager, caption, id, itemLinks)
			{
			}
		}

		/// <summary>
		/// Кнопка создания элемента, связанная с коллекцией ссылок, в которую добавляется новый элемент
		/// </summary>
		private class LinkedButtonItem : BarButtonItem, IItemMenuLink
		{
			/// <summary>
			/// Ссылки, в которые добавляется новый элемент
			/// </summary>
			public BarItemLinkCollection ChildLinks { get; private set; }

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			/// <param name="caption">Подпись</param>
			/// <param name="childLinks">Ссылки, в которые добавляется новый элемент</param>
			public LinkedButtonItem(BarManager manager, string caption, BarItemLinkCollection childLinks) : base(manager, caption)
			{
				// The collection the new item is inserted into; its last element is expected to be
				// the AddSubMenu that holds this button, and addAddingChildItemToCurrent relies on
				// that.
				ChildLinks = childLinks;
			}
		}
		
		/// <summary>
		/// Выпадающее меню пользовательской панели
		/// </summary>
		private class MenuFolderItem : BarSubItem, IImageCheckable
		{
			private Image _image;
			private bool _beginGroup;

			/// <summary>
			/// Изображение элемента
			/// </summary>
			public Image MenuImage
			{
				get { return _image; }
				set
				{
					_image = value;
					// Same placeholder rule as ActionButtonItem: null is stored but drawn as
					// BitmapThree.
					ImageOptions.Image = _image ?? Resources.BitmapThree;
				}
			}

			/// <summary>
			/// Признак группировки элементов
			/// </summary>
			public bool BeginGroupEnabled
			{
				get { return _beginGroup; }
				set
				{
					_beginGroup = value;
					// Reapplies the flag to the first link if one exists.
					UpdateItemVisuals();
				}
			}

			Image IImageCheckable.ItemImage
			{
				get { return MenuImage; }
				set { MenuImage = value; }
			}

			bool IImageCheckable.IsChecked
			{
				get { return BeginGroupEnabled; }
				set { BeginGroupEnabled = value; }
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			public MenuFolderItem()
			{
				// Every constructor overload, this parameterless one included, hooks Links changes
				// so the begin-group flag follows the item onto its link.
				initializeUpdateLinkStateHandler();
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			public MenuFolderItem(BarManager manager) : base(manager, string.Empty)
			{
				initializeUpdateLinkStateHandler();
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			/// <param name="caption">Подпись</param>
			public MenuFolderItem(BarManager manager, string caption) : base(manager, caption)
			{
				initializeUpdateLinkStateHandler();
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			/// <param name="caption">Подпись</param>
			/// <param name="itemLinks">Дочерние элементы</param>
			public MenuFolderItem(BarManager manager, string caption, BarItem[] itemLinks) : base(manager, caption, itemLinks)
			{
				initializeUpdateLinkStateHandler();
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			/// <param name="caption">Подпись</param>
			/// <param name="id">Идентификатор элемента</param>
			public MenuFolderItem(BarManager manager, string caption, int id) : base(manager, caption, id)
			{
				initializeUpdateLinkStateHandler();
			}

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер элементов</param>
			/// <param name="caption">Подпись</param>
			/// <param name="id">Идентификатор элемента</param>
			/// <param name="itemLinks">Дочерние элементы</param>
			public MenuFolderItem(BarManager manager, string caption, int id, BarItem[] itemLinks) : base(manager, caption, id, itemLinks)
			{
				initializeUpdateLinkStateHandler();
			}
			
			void initializeUpdateLinkStateHandler()
			{
				Links.CollectionChanged += linksCollectionChangeHandler;
			}
			
			void linksCollectionChangeHandler(object sender, CollectionChangeEventArgs e)
			{
				UpdateItemVisuals();
			}
			
			void UpdateItemVisuals()
			{
				if (Links.Any())
				{
					// Only Links[0] is updated, matching toItemSettings and showItemSettings,
					// which read only the first link.
					Links[0].BeginGroup = _beginGroup;
				}
			}
		}

		/// <summary>
		/// Признак служебного элемента меню добавления
		/// </summary>
		private interface IItemMenuLink
		{
			
		}

		/// <summary>
		/// Элемент с изображением и признаком начала группы
		/// </summary>
		private interface IImageCheckable
		{
			/// <summary>
			/// Изображение элемента
			/// </summary>
			Image ItemImage { get; set; }
			
			/// <summary>
			/// Признак начала группы
			/// </summary>
			bool IsChecked { get; set; }
		}
		
		/// <summary>
		/// Public Translatable fields hold the captions for the add menus and new items, the
		/// settings header, the open-file filter names and the error title.
		/// </summary>
		[Translatable]
		public string str_AddCaption = "Создать";
		[Translatable]
		public string str_AddMenuCaption = "Создать меню";
		[Translatable]
		public string str_AddButtonCaption = "Создать кнопку";
		[Translatable]
		public string str_NewButton = "Кнопка";
		[Translatable]
		public string str_NewMenu = "Меню";
		[Translatable]
		public string str_ItemSettingsBase = "Параметры элемента";
		[Translatable]
		public string str_Images = "Изображения";
		[Translatable]
		public string str_Applications = "Приложения";
		[Translatable]
		public string str_AllFiles = "Все файлы";
		[Translatable]
		public string str_ErrorOpeningFile = "Ошибка открытия файла";
		
		/// <summary>
		/// Используй с параметром
		/// </summary>
		[Obsolete("Используй с параметром", true)]
		public UserPanelSettingsForm()
		{
			// Uses only the designer setup and ClearData; ApplicationShell stays null here.
			InitializeComponent();
			// Starts with the editor disabled and blank until an item is selected.
			ClearData();
		}

		public UserPanelSettingsForm(AGInterfaces.IAutoGRAPHShell shellProvider)
		{
			InitializeComponent();
			ClearData();
			
			// Throws InvalidCastException if the passed shell does not also implement the UI shell
			// interface.
			ApplicationShell = (AGInterfaces.UI.IAutoGRAPHShell)shellProvider;
		}

		private void UserPanelSettingsForm_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// Must run before getItems, so the selected button's Action holds what is in the
			// action editor at save time.
			updateItemActionModel();

			// Any other settings type is left untouched.
			var controlData = e.SettingsObject as ModIndSettings;

			if (controlData != null)
			{
				// ToList forces the lazy walk now, while the bar still holds the current items.
				controlData.Items = getItems(barMain.ItemLinks).ToList();
			}
		}

		IEnumerable<ItemSettingsBase> getItems(BarItemLinkCollection itemLinks)
		{
			// Lazy: nothing is read from the bar until the result is enumerated; nulls from helper
			// or unsupported items are dropped.
			return itemLinks.Select(linkToOwnerItem).Select(toItemSettings).Where(item => item != null);
		}

		ItemSettingsBase toItemSettings(BarItem item)
		{
			// Helper add menus and their create buttons are never saved.
			if (item is IItemMenuLink) return null;
			ItemSettingsBase result = null;

			// Menus recurse into their own links with the same mapping, so nesting depth in the
			// settings matches the bar.
			var menu = item as BarSubItem;
			if (menu != null)
			{
				result = new MenuItemSettings
				{
					Items = menu.ItemLinks.Select(linkToOwnerItem).Select(toItemSettings).Where(i => i != null).ToList()
				};
			}
			
			// Button settings come from the button's IAction through CreateActionSettings.
			var button = item as ActionButtonItem;
			if (button != null)
			{
				result = new ButtonItemSettings
				{
					Action = button.Action.CreateActionSettings()
				};
			}

			// Item types that are neither menus nor action buttons are dropped from the saved
			// list.
			if (result == null) return null;

			// Saves the stored image, so an item showing the placeholder saves null.
			result.Image = (item as IImageCheckable)?.ItemImage; 

			result.Caption = item.Caption;
			// BeginGroup is read from the first link, not from the item's own field, so the item
			// must be linked when saved.
			result.BeginGroup = item.Links[0].BeginGroup;

			return result;
		}
		
		BarItem linkToOwnerItem(BarItemLink link)
		{
			// Used as a method group by both getItems and toItemSettings.
			return link.Item;
		}
		
		IEnumerable<BarItem> getBarItems(List<ItemSettingsBase> items)
		{
			// A null list yields an empty array; entries that toBarItem cannot map are skipped.
			return items?.Select(toBarItem).Where(item => item != null) ?? new BarItem[0]; // дефолтный пустой элемент, если список элементов не указан
		}

		/// <summary>
		/// Builds an unlinked bar item from settings and returns null for settings types other than
		/// buttons and menus; the caller links it.
		/// </summary>
		BarItem toBarItem(ItemSettingsBase item)
		{
			BarItem result = null;

			var buttonItem = item as ButtonItemSettings;

			if (buttonItem != null)
			{
				// Image and begin-group are set before the item has a link; the Links handler
				// applies begin-group once it is added.
				result = new ActionButtonItem(barManager)
				{
					ButtonImage = item.Image,
					BeginGroupEnabled = item.BeginGroup,
					Action = ActionHelper.CreateAction(buttonItem.Action)
				};
			}

			var menuItem = item as MenuItemSettings;

			if (menuItem != null)
			{
				// The menu gets the same image and begin-group values, with its children built
				// recursively below.
				var menu = new MenuFolderItem(barManager)
				{
					BeginGroupEnabled = item.BeginGroup, 
					MenuImage = item.Image
				};

				// Children are built depth first and keep their saved order; children that map to
				// null are skipped.
				foreach (var child in menuItem.Items)
				{
					var childBarItem = toBarItem(child);
					if (childBarItem != null)
					{
						menu.AddItem(childBarItem);
					}
				}
				
				// Добавляем меню для добавления дочерних элементов
				menu.AddItem(createAddMenu(menu.ItemLinks));
				result = menu;
			}

			// Both kinds get the saved caption and the click hook that makes them selectable.
			if (result != null)
			{
				result.Caption = item.Caption;
				hookMenuForEditing(result);
			}

			return result;
		}

		/// <summary>
		/// Sets the settings header to the base text plus the item's path; with no selection only
		/// the base text is shown.
		/// </summary>
		void updateItemActionEditor()
		{
			string itemPath = null;

			if (currentItem != null)
			{
				// Example: a button "Notepad" inside a menu "Tools" gives "Tools; Notepad", so the
				// header reads the base text, a space, then that path.
				itemPath = itemActionToString(currentItem);
			}
			
			groupControlItemActionSettings.Text = str_ItemSettingsBase + (itemPath != null ? " " + itemPath + "" : string.Empty);
		}
		
		string itemActionToString(BarItem barItem)
		{
			// Joins the path with "; ", outermost owner first.
			var act = string.Join("; ", itemActionToString2(barItem));
			return act;
		}

		/// <summary>
		/// Recurses up through the owner of the first link before yielding the item's own caption,
		/// so captions come out from the root down; it stops when an item or owner is null.
		/// </summary>
		IEnumerable<string> itemActionToString2(BarItem barItem)
		{
			if (barItem == null)
			{
				yield break;
			}

			if (barItem.Links != null
			    && barItem.Links.Any()
			    && barItem.Links[0] != null)
			{
				foreach (var item in itemActionToString2(barItem.Links[0].OwnerItem))
				{
					yield return item;
				}
			}

			yield return barItem.Caption;
		}

		/// <summary>
		/// Создаёт подменю для добавления дочерних элементов для редактируемых кнопок и подменюшек
		/// </summary>
		/// <param name="childItems">Дочерние элементы для данного элемента</param>
		/// <returns>Элемент бара для добавления дочерних элементов</returns>
		BarItem createAddMenu(BarItemLinkCollection childItems)
		{
			var createMenu = new LinkedButtonItem(barManager, str_AddMenuCaption, childItems);
			var createButton = new LinkedButtonItem(barManager, str_AddButtonCaption, childItems);

			createMenu.ItemClick += createMenu_ItemClick;
			createButton.ItemClick += createButton_ItemClick;

			// Keeps the menu open after a create click, so several items can be added in a row.
			createMenu.CloseSubMenuOnClick = false;
			createButton.CloseSubMenuOnClick = false;

			// AddSubMenu implements IItemMenuLink, so it is skipped when saving and by findItems.
			return new AddSubMenu(barManager, str_AddCaption, new BarItem[] {createMenu, createButton});
		}

		void createMenu_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Null if the clicked item is not a LinkedButtonItem; addAddingChildItemToCurrent then
			// does nothing.
			var item = e.Item as LinkedButtonItem;
			// The new caption comes from createNewCaption with the menu type and the base text
			// str_NewMenu.
			var caption = createNewCaption<MenuFolderItem>(str_NewMenu);
			
			addAddingChildItemToCurrent(item, createMenuItem(caption));
		}

		void createButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			var item = e.Item as LinkedButtonItem;
			// Same flow as createMenu_ItemClick, but with ActionButtonItem and str_NewButton.
			var caption = createNewCaption<ActionButtonItem>(str_NewButton);
			
			addAddingChildItemToCurrent(item, createButtonItem(caption));
		}

		/// <summary>
		/// Перечисляет элементы заданного типа, включая вложенные в подменю
		/// </summary>
		/// <typeparam name="T">Тип искомых элементов</typeparam>
		/// <param name="itemLinks">Ссылки на элементы</param>
		IEnumerable<BarItem> findItems<T>(BarItemLinkCollection itemLinks)
		{
			foreach (var item in itemLinks.Select(link => link.Item))
			{
				if (item is IItemMenuLink) continue;

				if (item is T)
				{
					yield return item;
				}

				var subMenu = item as BarSubItem;
				// Only submenus are searched further; a menu is still searched even when it is not
				// of type T.
				if (subMenu == null) continue;

				foreach (var child in findItems<T>(subMenu.ItemLinks))
				{
					yield return child;
				}
			}
		}

		/// <summary>
		/// Добавляет новый элемент перед меню добавления и делает его редактируемым
		/// </summary>
		/// <param name="linkedBarItem">Кнопка создания, связанная с коллекцией дочерних ссылок</param>
		/// <param name="newItem">Новый элемент</param>
		void addAddingChildItemToCurrent(LinkedButtonItem linkedBarItem, BarItem newItem)
		{
			if (linkedBarItem == null)
			{
				// Ничего не выбрано
				return;
			}

			// Reference comparison: only items added directly to the main bar get the root paint
			// style.
			if (linkedBarItem.ChildLinks == barMain.ItemLinks)
			{
				newItem.PaintStyle = RootItemPaintStyle;
			}

			// Precondition: the collection is not empty and ends with the add submenu. Example: a
			// menu holding two items plus its add menu has Count 3, so the new item goes to index
			// 2 and the add menu moves to index 3.
			var insertIndex = linkedBarItem.ChildLinks.Count - 1;
			
			linkedBarItem.ChildLinks.Insert(insertIndex, newItem);
			
			// The new item is selected at once, so the editor switches to it.
			currentItem = newItem;
		}

		/// <summary>
		/// Создаёт новое меню с меню добавления дочерних элементов
		/// </summary>
		/// <param name="caption">Подпись меню</param>
		BarSubItem createMenuItem(string caption)
		{
			var menu = new MenuFolderItem(barManager, caption);

			// Menus default to BitmapTwo, matching buttonSettingsImageDefault_Click.
			menu.MenuImage = Resources.BitmapTwo;
			hookMenuForEditing(menu);
			// Every new menu starts with only its add submenu, so its first insert lands at index
			// 0.
			menu.AddItem(createAddMenu(menu.ItemLinks));

			return menu;
		}

		/// <summary>
		/// Создаёт новую кнопку
		/// </summary>
		/// <param name="caption">Подпись кнопки</param>
		ActionButtonItem createButtonItem(string caption)
		{
			var button = new ActionButtonItem(barManager, caption);

			// Buttons default to BitmapOne; their Action stays unset until the editor supplies
			// one.
			button.ButtonImage = Resources.BitmapOne;
			hookMenuForEditing(button);

			return button;
		}

		/// <summary>
		/// Добавляет обработки для изменения параметров элемента
		/// </summary>
		/// <param name="newItem"></param>
		void hookMenuForEditing(BarItem newItem)
		{
			// Every editable item routes clicks to item_ItemClick, which is the only way an
			// existing item becomes selected.
			newItem.ItemClick += item_ItemClick;
			// Lets the item be clicked with the right mouse button inside a menu as well.
			newItem.AllowRightClickInMenu = true;
		}

		void item_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Selection is driven only by clicks on hooked items; helper items are never hooked.
			currentItem = e.Item;
		}

		void barButtonItem11_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Unlike the close button, this keeps a reference to the detached item in
			// _detachedItem.
			_detachedItem = detachCurrentItem();
		}

		void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// Изменяет действие для предложения подгрузки действия
		/// </summary>
		private void updateItemActionModel()
		{
			// Menus have no action, so only buttons are updated.
			var selected = currentItem as ActionButtonItem;
			
			if(selected == null) return;

			// Replaces the button's action with a new object built from the editor's current
			// state.
			selected.Action = actionSettingsForm.CreateAction();
		}

		/// <summary>
		/// Показывает изменённые параметры элемента
		/// </summary>
		/// <param name="item">Элемент, для которого надо вывести настройки</param>
		void showItemSettings(BarItem item)
		{
			// EndUpdate sits in finally, so the layout resumes after the early return for null and
			// after any exception.
			layoutControlGroupItemAction.BeginUpdate();
			try
			{
				if (item == null)
				{
					// No selection: the editor returns to its disabled, blank state.
					ClearData();
					
					return;
				}
				
				layoutControlGroupItemAction.Enabled = true;
				
				// Goes through the Image setter, which also writes the fitted copy back to
				// whatever currentItem holds.
				Image = (item as IImageCheckable)?.ItemImage;

				textSettingsCaption.Text = item.Caption;

				// Reads the first link, so the item must be linked to a bar or menu.
				checkSettingsBeginGroup.Checked = item.Links[0].BeginGroup;

				var buttonContainer = item as ActionButtonItem;

				if (buttonContainer != null)
				{
					// Only buttons show the action editor; menus get an empty space in its place.
					actionSettingsForm.LoadFrom(buttonContainer.Action);

					layoutControlItemItemActionSettings.Visibility = LayoutVisibility.Always;
					layoutItemEmptyActionSettings.Visibility = LayoutVisibility.Never;
				}
				else
				{
					layoutControlItemItemActionSettings.Visibility = LayoutVisibility.Never;
					layoutItemEmptyActionSettings.Visibility = LayoutVisibility.Always;
				}
			}
			finally
			{
				layoutControlGroupItemAction.EndUpdate();
			}
		}

		/// <summary>
		/// Сбрасывает выбранный элемент для редактирования
		/// </summary>
		private void ClearData()
		{
			// Disables the editor group and resets image, caption and check box; it does not clear
			// currentItem, so callers that deselect set it to null first.
			layoutControlGroupItemAction.Enabled = false;

			Image = null;
			
            textSettingsCaption.Text = string.Empty;

            checkSettingsBeginGroup.Checked = false;

			layoutControlItemItemActionSettings.Visibility = LayoutVisibility.Never;
			layoutItemEmptyActionSettings.Visibility = LayoutVisibility.Always;
		}

		void itemSettingsClose_Click(object sender, EventArgs e)
		{
            // Detaches the selected item and drops the returned reference.
            detachCurrentItem();
		}

		void buttonSettingsImageOpen_Click(object sender, EventArgs e)
		{
			// Диалог для открытия изображения или приложения
			var openImageDialog = new System.Windows.Forms.OpenFileDialog();

			// Three filter groups: image files, executables (the same extensions as
			// _executableExtensions) and all files.
			openImageDialog.Filter =
				str_Images + "|*.bmp;*.gif;*.ico;*.jpg;*.jpeg;*.png;*.tiff" + 
				"|" + str_Applications + "|*.exm;*.exe;*.acm" + 
				"|" + str_AllFiles + "|*.*";
			openImageDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonPictures);
						
			openImageDialog.CheckPathExists = true;
			openImageDialog.CheckFileExists = true;
			openImageDialog.Multiselect = false;

			// The dialog is disposed on both the cancel path and the success path.
			if (openImageDialog.ShowDialog() != DialogResult.OK)
			{
				openImageDialog.Dispose();
				return;
			}

			var filename = openImageDialog.FileName;
			openImageDialog.Dispose();

			// For executables, the icons inside the file are offered for selection instead of
			// loading the file as an image.
			if (isExecutableFile(filename))
			{
				// Если есть исполняемые файлы, значит будем извлекать иконку из них и выбирать её
				var icons = ApplicationIconExtractor.ExtractFrom(filename);
				// Icons are converted to bitmaps first, then every icon is disposed; only the
				// bitmaps are used from here on.
				var imagesFromIcons = icons.Select(icon => icon.ToBitmap()).ToArray();
				foreach (var icon in icons)
				{
					icon.Dispose();
				}
				
				if (!imagesFromIcons.Any())
				{
					XtraMessageBox.Show(this, "", "");
					return;
				}
				
				var iconSelector = new ImageSelector(imagesFromIcons, _itemImageSize);

				ApplicationShell.TranslateForm(iconSelector);

				var selectorResult = iconSelector.ShowDialog();
				// On cancel selectedImage is null, so the loop below disposes every bitmap.
				var selectedImage = selectorResult == DialogResult.OK ? iconSelector.SelectedImage : null;
				iconSelector.Dispose();

				// Disposes every bitmap except the chosen one, which becomes the item's image.
				foreach (var bitmap in imagesFromIcons.Where(bitmap => bitmap != selectedImage))
				{
					bitmap.Dispose();
				}

				if (selectorResult != DialogResult.OK)
				{
					// Выбор был отменён
					return;
				}

				Image = selectedImage;
				
				return;
			}

			// Other files are loaded as images first; if loading throws, the file's associated
			// shell icon is used instead, and only if that is null is the exception message shown.
			try
			{
				Image = Image.FromFile(filename);
			}
			catch (Exception ex)
			{
				var fileIconImage = Icon.ExtractAssociatedIcon(filename)?.ToBitmap();
			
				if (fileIconImage != null)
				{
					// Если есть иконка у файла, то ставим её
					Image = fileIconImage;
					return;
				}
            
				XtraMessageBox.Show(this, ex.Message, str_ErrorOpeningFile);	
			}
		}

		/// <summary>
		/// Проверяет, является ли файл исполняемым
		/// </summary>
		/// <param name="fileName">Путь к файлу</param>
		private static bool isExecutableFile(string fileName)
		{
			// Path.GetExtension keeps the leading dot, and the comparison ignores case: "tool.EXE"
			// gives ".EXE", which matches ".exe"; a name with no extension gives an empty string
			// and never matches.
			return _executableExtensions.Any(ext => string.Equals(Path.GetExtension(fileName), ext, StringComparison.InvariantCultureIgnoreCase));
		}

		private void buttonSettingsImageDefault_Click(object sender, EventArgs e)
		{
			// Menus default to BitmapTwo; buttons, and the case with nothing selected, get
			// BitmapOne.
			if (currentItem is MenuFolderItem)
			{
				Image = Resources.BitmapTwo;
				return;
			}
			
			Image = Resources.BitmapOne;
		}

		void buttonSettingsImageClear_Click(object sender, EventArgs e)
		{
			// Stores null, so the item shows the placeholder and saves no image.
			Image = null;
		}

		void textSettingsCaption_EditValueChanged(object sender, EventArgs e)
		{
			// The do/while(false) block only gives an early break; with no selection nothing
			// changes.
			do
			{
				if (currentItem == null) break;
				
				currentItem.Caption = textSettingsCaption.Text;
								
				// The header is refreshed because the caption is part of the item's path.
				updateItemActionEditor();
			} while (false);
		}

		void checkSettingsBeginGroup_CheckedChanged(object sender, EventArgs e)
		{
			// Routes through IsChecked to BeginGroupEnabled, which updates the item's first link.
			var checker = currentItem as IImageCheckable;

			if (checker != null)
			{
				(checker).IsChecked = checkSettingsBeginGroup.Checked;
			}
		}

		/// <summary>
		/// Отсоединяет редактируемый элемент от панели. Последующие изменения в форме его не меняют
		/// </summary>
		/// <returns>Отсоединённый элемент</returns>
		private BarItem detachCurrentItem()
		{
			// Precondition: an item is selected and linked; its first link is removed, which takes
			// it off its bar or menu.
			var item = currentItem;

			currentItem.Links.RemoveAt(0);
			// Cleared before ClearData, so ClearData's Image = null does not wipe the detached
			// item's image.
			currentItem = null;
			
            ClearData();

			// The returned item keeps its caption, image and action but is no longer on the panel.
			return item;
		}
		
		/// <summary>
		/// Only the action-type column is rewritten; the value is expected to be an IAction.
		/// </summary>
		void listItems_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == columnTreeItemActionType)
			{
				var actionModel = e.Value as IAction;

				e.DisplayText = itemActionToString(actionModel);
			}
		}

		/// <summary>
		/// Maps an action to a display name by its concrete type; null and other types show an
		/// empty string.
		/// </summary>
		string itemActionToString(IAction action)
		{
			switch (action)
			{
				case null:
					return string.Empty;
				
				case ActionApplication _:
					return actionSettingsForm.str_ActionTypeApplication;
				
				case ActionPowerShell _:
					return actionSettingsForm.str_ActionTypePowerShell;
				
				default:
					return string.Empty;
			}
        }

		/// <summary>
		/// While a test action runs, the bar and the upper settings group are disabled so the
		/// selection and item fields cannot change.
		/// </summary>
		void actionSettingsForm_TestActionStarted(object sender, EventArgs e)
		{
			disableItemActionEditor();
		}

		/// <summary>
		/// Re-enables what disableItemActionEditor turned off once the test completes.
		/// </summary>
		void actionSettingsForm_TestActionCompleted(object sender, EventArgs e)
		{
			enableItemActionEditor();
		}

		/// <summary>
		/// The bar control is reached by casting barMain through IDockableObject to
		/// DockedBarControl.
		/// </summary>
		void disableItemActionEditor()
		{
			((DockedBarControl)((IDockableObject)barMain).BarControl).Enabled = false;
			layoutGroupItemAction.Enabled = false;
		}

		void enableItemActionEditor()
		{
			((DockedBarControl)((IDockableObject)barMain).BarControl).Enabled = true;
			layoutGroupItemAction.Enabled = true;
		}

		/// <summary>
		/// Disposes the designer container, which owns barManager and popupMenu and, through them,
		/// their items.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: barMain is docked at the top, the popup menu groups barButtonItem1-11,
		/// the item tree is hidden, and the settings group holds the image buttons, caption box,
		/// begin-group check box and actionSettingsForm.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPanelSettingsForm));
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barMain = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.listItems = new DevExpress.XtraTreeList.TreeList();
			this.columnTreeItemCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.columnTreeItemActionType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
			this.groupControlItemActionSettings = new DevExpress.XtraEditors.GroupControl();
			this.layoutControlItemSettings = new DevExpress.XtraLayout.LayoutControl();
			this.buttonItemSettingsClose = new DevExpress.XtraEditors.SimpleButton();
			this.buttonSettingsImageDefault = new DevExpress.XtraEditors.SimpleButton();
			this.buttonSettingsImageClear = new DevExpress.XtraEditors.SimpleButton();
			this.actionSettingsForm = new ActionSettingsForm();
			this.buttonSettingsImage = new DevExpress.XtraEditors.SimpleButton();
			this.checkSettingsBeginGroup = new DevExpress.XtraEditors.CheckEdit();
			this.textSettingsCaption = new DevExpress.XtraEditors.TextEdit();
			this.layoutControlGroupItemAction = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemItemActionSettings = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemEmptyActionSettings = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutGroupItemAction = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutItemSettingsImage = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemSettingsImageDefault = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItemSettings = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutItemSettingsClose = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemSettingsImageClear = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemSettingsCaption = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutItemSettingsBeginGroup = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemList = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemGroupSettings = new DevExpress.XtraLayout.LayoutControlItem();
			this.simpleSeparator = new DevExpress.XtraLayout.SimpleSeparator();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
			this.layoutControlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlItemActionSettings)).BeginInit();
			this.groupControlItemActionSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSettings)).BeginInit();
			this.layoutControlItemSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkSettingsBeginGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textSettingsCaption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupItemAction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemItemActionSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemEmptyActionSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutGroupItemAction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsImageDefault)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsClose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsImageClear)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsBeginGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroupSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.simpleSeparator)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowMoveBarOnToolbar = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.barMain});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barButtonItem1,
				this.barButtonItem2,
				this.barButtonItem3,
				this.barButtonItem4,
				this.barButtonItem5,
				this.barButtonItem6,
				this.barButtonItem7,
				this.barButtonItem8,
				this.barButtonItem9,
				this.barButtonItem10,
				this.barButtonItem11});
			this.barManager.MaxItemId = 14;
			this.barManager.UseAltKeyForMenu = false;
			this.barManager.UseF10KeyForMenu = false;
			// 
			// barMain
			// 
			this.barMain.BarName = "";
			this.barMain.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.barMain.DockCol = 0;
			this.barMain.DockRow = 0;
			this.barMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barMain.OptionsBar.DisableClose = true;
			this.barMain.OptionsBar.DrawDragBorder = false;
			this.barMain.Text = "";
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size(544, 29);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 655);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(544, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 626);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(544, 29);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 626);
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Caption = "";
			this.barButtonItem1.Id = 3;
			this.barButtonItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.Image")));
			this.barButtonItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.LargeImage")));
			this.barButtonItem1.Name = "barButtonItem1";
			this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
			// 
			// barButtonItem2
			// 
			this.barButtonItem2.Caption = "";
			this.barButtonItem2.Id = 4;
			this.barButtonItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
			this.barButtonItem2.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.LargeImage")));
			this.barButtonItem2.Name = "barButtonItem2";
			this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
			// 
			// barButtonItem3
			// 
			this.barButtonItem3.Caption = "";
			this.barButtonItem3.Id = 5;
			this.barButtonItem3.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.Image")));
			this.barButtonItem3.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.LargeImage")));
			this.barButtonItem3.Name = "barButtonItem3";
			this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
			// 
			// barButtonItem4
			// 
			this.barButtonItem4.Caption = "";
			this.barButtonItem4.Id = 6;
			this.barButtonItem4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.Image")));
			this.barButtonItem4.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.LargeImage")));
			this.barButtonItem4.Name = "barButtonItem4";
			this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
			// 
			// barButtonItem5
			// 
			this.barButtonItem5.Caption = "";
			this.barButtonItem5.Id = 7;
			this.barButtonItem5.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.Image")));
			this.barButtonItem5.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.LargeImage")));
			this.barButtonItem5.Name = "barButtonItem5";
			this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
			// 
			// barButtonItem6
			// 
			this.barButtonItem6.Caption = "";
			this.barButtonItem6.Id = 8;
			this.barButtonItem6.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.ImageOptions.Image")));
			this.barButtonItem6.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.ImageOptions.LargeImage")));
			this.barButtonItem6.Name = "barButtonItem6";
			this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
			// 
			// barButtonItem7
			// 
			this.barButtonItem7.Caption = "";
			this.barButtonItem7.Id = 9;
			this.barButtonItem7.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.ImageOptions.Image")));
			this.barButtonItem7.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.ImageOptions.LargeImage")));
			this.barButtonItem7.Name = "barButtonItem7";
			this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
			// 
			// barButtonItem8
			// 
			this.barButtonItem8.Caption = "";
			this.barButtonItem8.Id = 10;
			this.barButtonItem8.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem8.ImageOptions.Image")));
			this.barButtonItem8.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem8.ImageOptions.LargeImage")));
			this.barButtonItem8.Name = "barButtonItem8";
			this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
			// 
			// barButtonItem9
			// 
			this.barButtonItem9.Caption = "";
			this.barButtonItem9.Id = 11;
			this.barButtonItem9.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem9.ImageOptions.Image")));
			this.barButtonItem9.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem9.ImageOptions.LargeImage")));
			this.barButtonItem9.Name = "barButtonItem9";
			this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);
			// 
			// barButtonItem10
			// 
			this.barButtonItem10.Caption = "";
			this.barButtonItem10.Id = 12;
			this.barButtonItem10.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem10.ImageOptions.Image")));
			this.barButtonItem10.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem10.ImageOptions.LargeImage")));
			this.barButtonItem10.Name = "barButtonItem10";
			this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
			// 
			// barButtonItem11
			// 
			this.barButtonItem11.Caption = "";
			this.barButtonItem11.Id = 13;
			this.barButtonItem11.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem11.ImageOptions.Image")));
			this.barButtonItem11.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem11.ImageOptions.LargeImage")));
			this.barButtonItem11.Name = "barButtonItem11";
			this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem11_ItemClick);
			// 
			// popupMenu
			// 
			this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true)});
			this.popupMenu.Manager = this.barManager;
			this.popupMenu.Name = "popupMenu";
			// 
			// listItems
			// 
			this.listItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.columnTreeItemCaption,
				this.columnTreeItemActionType});
			this.listItems.Cursor = System.Windows.Forms.Cursors.Default;
			this.listItems.DataSource = null;
			this.listItems.Location = new System.Drawing.Point(5, 21);
			this.listItems.Name = "listItems";
			this.listItems.OptionsBehavior.Editable = false;
			this.listItems.Size = new System.Drawing.Size(534, 183);
			this.listItems.TabIndex = 1;
			this.listItems.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.listItems_CustomColumnDisplayText);
			// 
			// columnTreeItemCaption
			// 
			this.columnTreeItemCaption.Caption = "";
			this.columnTreeItemCaption.FieldName = "";
			this.columnTreeItemCaption.Name = "columnTreeItemCaption";
			this.columnTreeItemCaption.Visible = true;
			this.columnTreeItemCaption.VisibleIndex = 0;
			// 
			// columnTreeItemActionType
			// 
			this.columnTreeItemActionType.Caption = "";
			this.columnTreeItemActionType.FieldName = "";
			this.columnTreeItemActionType.Name = "columnTreeItemActionType";
			this.columnTreeItemActionType.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.columnTreeItemActionType.Visible = true;
			this.columnTreeItemActionType.VisibleIndex = 1;
			// 
			// layoutControlMain
			// 
			this.layoutControlMain.Controls.Add(this.groupControlItemActionSettings);
			this.layoutControlMain.Controls.Add(this.listItems);
			this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControlMain.Location = new System.Drawing.Point(0, 29);
			this.layoutControlMain.Name = "layoutControlMain";
			this.layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(927, 240, 650, 400);
			this.layoutControlMain.Root = this.layoutControlGroupRoot;
			this.layoutControlMain.Size = new System.Drawing.Size(544, 626);
			this.layoutControlMain.TabIndex = 9;
			this.layoutControlMain.Text = "";
			// 
			// groupControlItemActionSettings
			// 
			this.groupControlItemActionSettings.Controls.Add(this.layoutControlItemSettings);
			this.groupControlItemActionSettings.Location = new System.Drawing.Point(5, 210);
			this.groupControlItemActionSettings.Name = "groupControlItemActionSettings";
			this.groupControlItemActionSettings.Size = new System.Drawing.Size(534, 411);
			this.groupControlItemActionSettings.TabIndex = 4;
			this.groupControlItemActionSettings.Text = "";
			// 
			// layoutControlItemSettings
			// 
			this.layoutControlItemSettings.Controls.Add(this.buttonItemSettingsClose);
			this.layoutControlItemSettings.Controls.Add(this.buttonSettingsImageDefault);
			this.layoutControlItemSettings.Controls.Add(this.buttonSettingsImageClear);
			this.layoutControlItemSettings.Controls.Add(this.actionSettingsForm);
			this.layoutControlItemSettings.Controls.Add(this.buttonSettingsImage);
			this.layoutControlItemSettings.Controls.Add(this.checkSettingsBeginGroup);
			this.layoutControlItemSettings.Controls.Add(this.textSettingsCaption);
			this.layoutControlItemSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControlItemSettings.Location = new System.Drawing.Point(2, 20);
			this.layoutControlItemSettings.Name = "layoutControlItemSettings";
			this.layoutControlItemSettings.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(908, 222, 650, 400);
			this.layoutControlItemSettings.Root = this.layoutControlGroupItemAction;
			this.layoutControlItemSettings.Size = new System.Drawing.Size(530, 389);
			this.layoutControlItemSettings.TabIndex = 0;
			this.layoutControlItemSettings.Text = "";
			// 
			// buttonItemSettingsClose
			// 
			this.buttonItemSettingsClose.AutoWidthInLayoutControl = true;
			this.buttonItemSettingsClose.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemSettingsClose.ImageOptions.Image")));
			this.buttonItemSettingsClose.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.buttonItemSettingsClose.Location = new System.Drawing.Point(402, 21);
			this.buttonItemSettingsClose.Name = "buttonItemSettingsClose";
			this.buttonItemSettingsClose.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.buttonItemSettingsClose.Size = new System.Drawing.Size(120, 22);
			this.buttonItemSettingsClose.StyleController = this.layoutControlItemSettings;
			this.buttonItemSettingsClose.TabIndex = 9;
			this.buttonItemSettingsClose.Text = "";
			this.buttonItemSettingsClose.ToolTip = "";
			this.buttonItemSettingsClose.Click += new System.EventHandler(this.itemSettingsClose_Click);
			// 
			// buttonSettingsImageDefault
			// 
			this.buttonSettingsImageDefault.AutoWidthInLayoutControl = true;
			this.buttonSettingsImageDefault.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonSettingsImageDefault.ImageOptions.Image")));
			this.buttonSettingsImageDefault.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.buttonSettingsImageDefault.Location = new System.Drawing.Point(96, 8);
			this.buttonSettingsImageDefault.Name = "buttonSettingsImageDefault";
			this.buttonSettingsImageDefault.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.buttonSettingsImageDefault.Size = new System.Drawing.Size(104, 22);
			this.buttonSettingsImageDefault.StyleController = this.layoutControlItemSettings;
			this.buttonSettingsImageDefault.TabIndex = 8;
			this.buttonSettingsImageDefault.Text = "";
			this.buttonSettingsImageDefault.Click += new System.EventHandler(this.buttonSettingsImageDefault_Click);
			// 
			// buttonSettingsImageClear
			// 
			this.buttonSettingsImageClear.AutoWidthInLayoutControl = true;
			this.buttonSettingsImageClear.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonSettingsImageClear.ImageOptions.Image")));
			this.buttonSettingsImageClear.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.buttonSettingsImageClear.Location = new System.Drawing.Point(96, 34);
			this.buttonSettingsImageClear.Name = "buttonSettingsImageClear";
			this.buttonSettingsImageClear.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.buttonSettingsImageClear.Size = new System.Drawing.Size(94, 22);
			this.buttonSettingsImageClear.StyleController = this.layoutControlItemSettings;
			this.buttonSettingsImageClear.TabIndex = 8;
			this.buttonSettingsImageClear.Text = "";
			this.buttonSettingsImageClear.Click += new System.EventHandler(this.buttonSettingsImageClear_Click);
			// 
			// actionSettingsForm
			// 
			this.actionSettingsForm.Location = new System.Drawing.Point(3, 108);
			this.actionSettingsForm.Name = "actionSettingsForm";
			this.actionSettingsForm.Size = new System.Drawing.Size(524, 240);
			this.actionSettingsForm.TabIndex = 7;
			this.actionSettingsForm.TestActionStarted += new System.EventHandler(this.actionSettingsForm_TestActionStarted);
			this.actionSettingsForm.TestActionCompleted += new System.EventHandler(this.actionSettingsForm_TestActionCompleted);
			// 
			// buttonSettingsImage
			// 
			this.buttonSettingsImage.AutoWidthInLayoutControl = true;
			this.buttonSettingsImage.ImageOptions.Image = Resources.BitmapThree;
			this.buttonSettingsImage.Location = new System.Drawing.Point(52, 13);
			this.buttonSettingsImage.Name = "buttonSettingsImage";
			this.buttonSettingsImage.Size = new System.Drawing.Size(40, 38);
			this.buttonSettingsImage.StyleController = this.layoutControlItemSettings;
			this.buttonSettingsImage.TabIndex = 6;
			this.buttonSettingsImage.Click += new System.EventHandler(this.buttonSettingsImageOpen_Click);
			// 
			// checkSettingsBeginGroup
			// 
			this.checkSettingsBeginGroup.Location = new System.Drawing.Point(8, 84);
			this.checkSettingsBeginGroup.MenuManager = this.barManager;
			this.checkSettingsBeginGroup.Name = "checkSettingsBeginGroup";
			this.checkSettingsBeginGroup.Properties.Caption = "";
			this.checkSettingsBeginGroup.Size = new System.Drawing.Size(514, 19);
			this.checkSettingsBeginGroup.StyleController = this.layoutControlItemSettings;
			this.checkSettingsBeginGroup.TabIndex = 5;
			this.checkSettingsBeginGroup.ToolTip = "";
			this.checkSettingsBeginGroup.CheckedChanged += new System.EventHandler(this.checkSettingsBeginGroup_CheckedChanged);
			// 
			// textSettingsCaption
			// 
			this.textSettingsCaption.Location = new System.Drawing.Point(52, 60);
			this.textSettingsCaption.MenuManager = this.barManager;
			this.textSettingsCaption.Name = "textSettingsCaption";
			this.textSettingsCaption.Size = new System.Drawing.Size(470, 20);
			this.textSettingsCaption.StyleController = this.layoutControlItemSettings;
			this.textSettingsCaption.TabIndex = 4;
			this.textSettingsCaption.EditValueChanged += new System.EventHandler(this.textSettingsCaption_EditValueChanged);
			// 
			// layoutControlGroupItemAction
			// 
			this.layoutControlGroupItemAction.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroupItemAction.GroupBordersVisible = false;
			this.layoutControlGroupItemAction.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlItemItemActionSettings,
				this.layoutItemEmptyActionSettings,
				this.layoutGroupItemAction});
			this.layoutControlGroupItemAction.Name = "layoutControlGroupItemAction";
			this.layoutControlGroupItemAction.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			this.layoutControlGroupItemAction.Size = new System.Drawing.Size(530, 389);
			this.layoutControlGroupItemAction.Text = "";
			this.layoutControlGroupItemAction.TextVisible = false;
			// 
			// layoutControlItemItemActionSettings
			// 
			this.layoutControlItemItemActionSettings.Control = this.actionSettingsForm;
			this.layoutControlItemItemActionSettings.CustomizationFormText = "";
			this.layoutControlItemItemActionSettings.Location = new System.Drawing.Point(0, 105);
			this.layoutControlItemItemActionSettings.Name = "layoutControlItemItemActionSettings";
			this.layoutControlItemItemActionSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItemItemActionSettings.Size = new System.Drawing.Size(524, 240);
			this.layoutControlItemItemActionSettings.Text = "";
			this.layoutControlItemItemActionSettings.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemItemActionSettings.TextVisible = false;
			// 
			// layoutItemEmptyActionSettings
			// 
			this.layoutItemEmptyActionSettings.AllowHotTrack = false;
			this.layoutItemEmptyActionSettings.CustomizationFormText = "layoutItemEmptyActionSettings";
			this.layoutItemEmptyActionSettings.Location = new System.Drawing.Point(0, 345);
			this.layoutItemEmptyActionSettings.Name = "layoutItemEmptyActionSettings";
			this.layoutItemEmptyActionSettings.Size = new System.Drawing.Size(524, 38);
			this.layoutItemEmptyActionSettings.Text = "";
			this.layoutItemEmptyActionSettings.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutGroupItemAction
			// 
			this.layoutGroupItemAction.CustomizationFormText = "";
			this.layoutGroupItemAction.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutItemSettingsImage,
				this.layoutItemSettingsImageDefault,
				this.emptySpaceItemSettings,
				this.layoutItemSettingsClose,
				this.layoutItemSettingsImageClear,
				this.layoutItemSettingsCaption,
				this.layoutItemSettingsBeginGroup});
			this.layoutGroupItemAction.Location = new System.Drawing.Point(0, 0);
			this.layoutGroupItemAction.Name = "layoutGroupItemAction";
			this.layoutGroupItemAction.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutGroupItemAction.Size = new System.Drawing.Size(524, 105);
			this.layoutGroupItemAction.Text = "";
			this.layoutGroupItemAction.TextVisible = false;
			// 
			// layoutItemSettingsImage
			// 
			this.layoutItemSettingsImage.Control = this.buttonSettingsImage;
			this.layoutItemSettingsImage.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.layoutItemSettingsImage.Location = new System.Drawing.Point(0, 0);
			this.layoutItemSettingsImage.Name = "layoutItemSettingsImage";
			this.layoutItemSettingsImage.Size = new System.Drawing.Size(88, 52);
			this.layoutItemSettingsImage.Text = "";
			this.layoutItemSettingsImage.TextSize = new System.Drawing.Size(41, 13);
			this.layoutItemSettingsImage.TrimClientAreaToControl = false;
			// 
			// layoutItemSettingsImageDefault
			// 
			this.layoutItemSettingsImageDefault.Control = this.buttonSettingsImageDefault;
			this.layoutItemSettingsImageDefault.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.layoutItemSettingsImageDefault.CustomizationFormText = "";
			this.layoutItemSettingsImageDefault.Location = new System.Drawing.Point(88, 0);
			this.layoutItemSettingsImageDefault.Name = "layoutItemSettingsImageDefault";
			this.layoutItemSettingsImageDefault.Size = new System.Drawing.Size(108, 26);
			this.layoutItemSettingsImageDefault.Text = "";
			this.layoutItemSettingsImageDefault.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemSettingsImageDefault.TextVisible = false;
			// 
			// emptySpaceItemSettings
			// 
			this.emptySpaceItemSettings.AllowHotTrack = false;
			this.emptySpaceItemSettings.Location = new System.Drawing.Point(196, 0);
			this.emptySpaceItemSettings.MinSize = new System.Drawing.Size(1, 1);
			this.emptySpaceItemSettings.Name = "emptySpaceItemSettings";
			this.emptySpaceItemSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.emptySpaceItemSettings.Size = new System.Drawing.Size(198, 52);
			this.emptySpaceItemSettings.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItemSettings.Text = "";
			this.emptySpaceItemSettings.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutItemSettingsClose
			// 
			this.layoutItemSettingsClose.Control = this.buttonItemSettingsClose;
			this.layoutItemSettingsClose.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.layoutItemSettingsClose.CustomizationFormText = "";
			this.layoutItemSettingsClose.Location = new System.Drawing.Point(394, 0);
			this.layoutItemSettingsClose.Name = "layoutItemSettingsClose";
			this.layoutItemSettingsClose.Size = new System.Drawing.Size(124, 52);
			this.layoutItemSettingsClose.Text = "";
			this.layoutItemSettingsClose.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemSettingsClose.TextVisible = false;
			this.layoutItemSettingsClose.TrimClientAreaToControl = false;
			// 
			// layoutItemSettingsImageClear
			// 
			this.layoutItemSettingsImageClear.Control = this.buttonSettingsImageClear;
			this.layoutItemSettingsImageClear.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.layoutItemSettingsImageClear.CustomizationFormText = "";
			this.layoutItemSettingsImageClear.Location = new System.Drawing.Point(88, 26);
			this.layoutItemSettingsImageClear.Name = "layoutItemSettingsImageClear";
			this.layoutItemSettingsImageClear.Size = new System.Drawing.Size(108, 26);
			this.layoutItemSettingsImageClear.Text = "";
			this.layoutItemSettingsImageClear.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemSettingsImageClear.TextVisible = false;
			this.layoutItemSettingsImageClear.TrimClientAreaToControl = false;
			// 
			// layoutItemSettingsCaption
			// 
			this.layoutItemSettingsCaption.Control = this.textSettingsCaption;
			this.layoutItemSettingsCaption.Location = new System.Drawing.Point(0, 52);
			this.layoutItemSettingsCaption.Name = "layoutItemSettingsCaption";
			this.layoutItemSettingsCaption.Size = new System.Drawing.Size(518, 24);
			this.layoutItemSettingsCaption.Text = "";
			this.layoutItemSettingsCaption.TextSize = new System.Drawing.Size(41, 13);
			// 
			// layoutItemSettingsBeginGroup
			// 
			this.layoutItemSettingsBeginGroup.Control = this.checkSettingsBeginGroup;
			this.layoutItemSettingsBeginGroup.CustomizationFormText = "";
			this.layoutItemSettingsBeginGroup.Location = new System.Drawing.Point(0, 76);
			this.layoutItemSettingsBeginGroup.Name = "layoutItemSettingsBeginGroup";
			this.layoutItemSettingsBeginGroup.Size = new System.Drawing.Size(518, 23);
			this.layoutItemSettingsBeginGroup.Text = "";
			this.layoutItemSettingsBeginGroup.TextSize = new System.Drawing.Size(0, 0);
			this.layoutItemSettingsBeginGroup.TextVisible = false;
			// 
			// layoutControlGroupRoot
			// 
			this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroupRoot.GroupBordersVisible = false;
			this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlItemList,
				this.layoutControlItemGroupSettings,
				this.simpleSeparator});
			this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
			this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			this.layoutControlGroupRoot.Size = new System.Drawing.Size(544, 626);
			this.layoutControlGroupRoot.Text = "";
			this.layoutControlGroupRoot.TextVisible = false;
			// 
			// layoutControlItemList
			// 
			this.layoutControlItemList.Control = this.listItems;
			this.layoutControlItemList.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItemList.Name = "layoutControlItemList";
			this.layoutControlItemList.Size = new System.Drawing.Size(538, 203);
			this.layoutControlItemList.Text = "";
			this.layoutControlItemList.TextLocation = DevExpress.Utils.Locations.Right;
			this.layoutControlItemList.TextSize = new System.Drawing.Size(93, 13);
			this.layoutControlItemList.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// layoutControlItemGroupSettings
			// 
			this.layoutControlItemGroupSettings.Control = this.groupControlItemActionSettings;
			this.layoutControlItemGroupSettings.Location = new System.Drawing.Point(0, 205);
			this.layoutControlItemGroupSettings.Name = "layoutControlItemGroupSettings";
			this.layoutControlItemGroupSettings.Size = new System.Drawing.Size(538, 415);
			this.layoutControlItemGroupSettings.Text = "";
			this.layoutControlItemGroupSettings.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemGroupSettings.TextVisible = false;
			// 
			// simpleSeparator
			// 
			this.simpleSeparator.AllowHotTrack = false;
			this.simpleSeparator.Location = new System.Drawing.Point(0, 203);
			this.simpleSeparator.Name = "simpleSeparator";
			this.simpleSeparator.Size = new System.Drawing.Size(538, 2);
			this.simpleSeparator.Text = "";
			// 
			// UserPanelSettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControlMain);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.MinimumSize = new System.Drawing.Size(326, 386);
			this.Name = "UserPanelSettingsForm";
			this.Size = new System.Drawing.Size(544, 655);
			this.Text = "";
			this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.UserPanelSettingsForm_SetControlSettings);
			this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.UserPanelSettingsForm_GetControlSettings);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
			this.layoutControlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControlItemActionSettings)).EndInit();
			this.groupControlItemActionSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSettings)).EndInit();
			this.layoutControlItemSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkSettingsBeginGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSettingsCaption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupItemAction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemItemActionSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemEmptyActionSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutGroupItemAction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsImageDefault)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsClose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsImageClear)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutItemSettingsBeginGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroupSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.simpleSeparator)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Passed to every bar item created in this file, so runtime-created items belong to the
		/// same manager as the designer items.
		/// </summary>
		private DevExpress.XtraBars.BarManager barManager;
		/// <summary>
		/// Its ItemLinks are the root collection that is saved and that gets the root paint style.
		/// </summary>
		private DevExpress.XtraBars.Bar barMain;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarButtonItem barButtonItem3;
		private DevExpress.XtraBars.PopupMenu popupMenu;
		private DevExpress.XtraBars.BarButtonItem barButtonItem4;
		private DevExpress.XtraBars.BarButtonItem barButtonItem5;
		private DevExpress.XtraBars.BarButtonItem barButtonItem6;
		private DevExpress.XtraBars.BarButtonItem barButtonItem7;
		private DevExpress.XtraBars.BarButtonItem barButtonItem8;
		private DevExpress.XtraBars.BarButtonItem barButtonItem9;
		private DevExpress.XtraBars.BarButtonItem barButtonItem10;
		private DevExpress.XtraBars.BarButtonItem barButtonItem11;
		private DevExpress.XtraTreeList.TreeList listItems;
		private DevExpress.XtraLayout.LayoutControl layoutControlMain;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemList;
		private DevExpress.XtraLayout.SimpleSeparator simpleSeparator;
		private DevExpress.XtraTreeList.Columns.TreeListColumn columnTreeItemCaption;
		private DevExpress.XtraEditors.GroupControl groupControlItemActionSettings;
		private DevExpress.XtraLayout.LayoutControl layoutControlItemSettings;
		private DevExpress.XtraEditors.SimpleButton buttonItemSettingsClose;
		private DevExpress.XtraEditors.SimpleButton buttonSettingsImageClear;
		/// <summary>
		/// Loads the selected button's action for editing and builds a new IAction from its state
		/// on save.
		/// </summary>
		private ActionSettingsForm actionSettingsForm;
		private DevExpress.XtraEditors.SimpleButton buttonSettingsImage;
		private DevExpress.XtraEditors.CheckEdit checkSettingsBeginGroup;
		private DevExpress.XtraEditors.TextEdit textSettingsCaption;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupItemAction;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemSettingsCaption;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemSettingsBeginGroup;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemSettingsImage;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemSettings;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemItemActionSettings;
		private DevExpress.XtraLayout.EmptySpaceItem layoutItemEmptyActionSettings;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemSettingsImageClear;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemSettingsClose;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGroupSettings;
		private DevExpress.XtraTreeList.Columns.TreeListColumn columnTreeItemActionType;
		private DevExpress.XtraEditors.SimpleButton buttonSettingsImageDefault;
		private DevExpress.XtraLayout.LayoutControlItem layoutItemSettingsImageDefault;
		private DevExpress.XtraLayout.LayoutControlGroup layoutGroupItemAction;
	}
}
