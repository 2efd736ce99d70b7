/*
 * Builds and runs the main form's language menu, along with a few other menu and dialog helpers.
 * InitLanguage reads the language XML files and adds one check item per usable file to cpr, kept
 * in sorted order. It then picks the item that matches the current ILocale, or adds a fallback
 * item, and records that item's code as the selected language. ApplyLanguage later finds the item
 * for a culture code, sets the thread cultures, and OnUiCultureChange copies that item's state
 * onto cpr. The field cot holds the selected item that these methods share, so InitLanguage must
 * run before ApplyLanguage can match anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList.Columns;

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Editors;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using Proxy;
using static AutoGRAPHShell.Classes.GlobalSettings.SettingsServiceLocator;
using static AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.UI.StartForm;
using DryIoc;

namespace AutoGRAPHShell.UI
{
	public partial class MainForm
	{
		internal void ApplyLanguage(string culture)
		{
			// Trimming is needed because the match below ignores only case, so a code with stray
			// spaces would match no item.
			culture = culture.Trim();

			// Only the language items are scanned; they sit before the first link that begins a
			// group, and each one's Tag is a Tuple whose Item1 is its culture code.
			foreach (LinkPersistInfo link in cpr.LinksPersistInfo)
			{
				if (link.BeginGroup)
					break;

				string tagItem1 = ((Tuple<string, string>)link.Item.Tag).Item1;
				if (string.Compare(culture, tagItem1, StringComparison.InvariantCultureIgnoreCase) != 0)
					continue;

				// When no item matches, cot keeps its previous value and the thread cultures stay
				// unchanged.
				cot = (BarCheckItem)link.Item;
				AppStartup.AppSettings.SelectedLang = culture;

				// One specific code is replaced by another before the culture is created, and
				// every other code is passed on unchanged.
				CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture(
					culture == StringResolver.DecodeString("", 62752) ? StringResolver.DecodeString("", 63166) : culture);
				Thread.CurrentThread.CurrentCulture = cultureInfo;
				Thread.CurrentThread.CurrentUICulture = cultureInfo;
				break;
			}

			// A language is still recorded when no menu item matched the requested code.
			if (string.IsNullOrEmpty(AppStartup.AppSettings.SelectedLang))
				AppStartup.AppSettings.SelectedLang = culture;

			OnUiCultureChange(culture);
		}

		void OnUiCultureChange(string culture)
		{
			cpr.Caption = culture;

			// The glyph is copied into a new Bitmap so cpr does not share an image object with the
			// item.
			if (cot != null)
			{
				cpr.Glyph = cot.Glyph != null ? new Bitmap(cot.Glyph) : null;
				cot.Checked = true;
				return;
			}

			// With no selected item, cpr falls back to the built-in resource glyph.
			cpr.Glyph = Properties.Resources.wia;
		}

		// Sets callback event and initial item glypth or lang.
		void InitLanguage()
		{
			BarCheckItem defaultItem = null;
			bool found = false;

			var languagesFolder = new DirectoryInfo(GlobalSettings.intLanguagesFolder);
			if (!languagesFolder.Exists)
				return;

			FileInfo[] files = languagesFolder.GetFiles(StringResolver.DecodeString("", 59093));
			try
			{
				foreach (FileInfo file in files)
				{
					// A file name shorter than 17 characters throws here, outside the per-file
					// handler, so the outer handler logs it and the remaining files are not read.
					string lang = file.Name.Substring(15, 2).ToUpper();
					if (StringExtenders.getCultureInfoByTwoLetter(lang) == null)
						continue;

					try
					{
						var doc = new XmlDocument();
						try
						{
							doc.Load(file.FullName);
						}
						catch
						{
							// A null doc makes the next call throw, and the inner handler logs
							// that and moves on to the next file.
							doc = null;
						}

						// Files without the root element are skipped without a log entry; the info
						// and native elements are optional, so iconPath may be null.
						var root = doc.SelectSingleNode(StringResolver.DecodeString("", 58987)) as XmlElement;
						if (root == null)
							continue;

						var info = doc.SelectSingleNode(StringResolver.DecodeString("", 61841)) as XmlElement;
						var native = info != null ? info.SelectSingleNode(StringResolver.DecodeString("", 60714)) as XmlElement : null;
						string caption = root.GetAttribute(StringResolver.DecodeString("", 59280));
						string iconPath = native != null ? native.GetAttribute(StringResolver.DecodeString("", 58942)) : null;

						BarCheckItem item = CreateLanguageItem(lang, iconPath, caption);
						found = true;

						// This is an exact, case-sensitive match of the upper-cased code against
						// the current ILocale's Locale.
						if (lang == GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale)
							defaultItem = item;

						XmlAttribute iconAttribute = root.GetAttributeNode(StringResolver.DecodeString("", 61559));
						if (iconAttribute != null)
						{
							try
							{
								// The icon is copied before the stream and source bitmap are
								// disposed, and any icon larger than 16×16 is ignored, so the item
								// keeps no glyph.
								using (var stream = new MemoryStream(Convert.FromBase64String(iconAttribute.Value)))
								using (var source = new Bitmap(stream))
								{
									var icon = new Bitmap(source);
									if (icon.Width <= 16 && icon.Height <= 16)
										item.Glyph = icon;
								}
							}
							catch (Exception ex)
							{
								GlobalSettings.LogWarn(StringResolver.DecodeString("", 60775) + ex.Message);
							}
						}
					}
					catch (Exception ex)
					{
						GlobalSettings.LogWarn(StringResolver.DecodeString("", 57933) + ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
				GlobalSettings.LogWarn(StringResolver.DecodeString("", 62517) + ex.Message);
			}

			// When no file was usable, no items are added, and cot and SelectedLang stay as they
			// were.
			if (!found)
				return;

			if (defaultItem != null)
			{
				cot = defaultItem;
			}
			else
			{
				// When no file matches the current locale, a fallback item for that locale is
				// added, so the menu still shows the active language.
				cot = CreateLanguageItem(
					GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale,
					GlobalSettings.CommonFields.str_RebootShellQuestion,
					StringResolver.DecodeString("", 62490));
				cot.Glyph = Properties.Resources.wia;
			}

			AppStartup.AppSettings.SelectedLang = ((Tuple<string, string>)cot.Tag).Item1;
		}

		BarCheckItem CreateLanguageItem(string cultureName, string iconPath, string caption)
		{
			var r = new BarCheckItem(barManager);
			r.Name = "brItem" + cultureName + "_" + "Lang";
			r.Caption = cultureName;

			if (!string.IsNullOrWhiteSpace(caption))
				r.Caption = r.Caption + " - " + caption;

			r.Tag = new Tuple<string, string>(cultureName, iconPath);
			// The shared GroupIndex makes the language check items act as a radio group, so
			// checking one unchecks the rest.
			r.GroupIndex = 2;
			r.PaintStyle = BarItemPaintStyle.CaptionGlyph;

			r.ItemClick += itemClick;

			// Insert in sort position
			BarItemLink brItemLink = null;
			// The loop stops at the first item whose code is not less than the new one; for
			// example, with DE and RU present, EN stops at RU and is inserted before it.
			foreach (LinkPersistInfo link in cpr.LinksPersistInfo)
			{
				brItemLink = link.Link;
				if (brItemLink == null) break;

				if (brItemLink.BeginGroup) break;

				string tagItem1 = ((Tuple<string, string>)link.Item.Tag).Item1;
				if (cultureName.CompareTo(tagItem1) > 0) continue;  // Next in list.
				break; // Target position.
			}

			this.cpr.InsertItem(brItemLink, r);

			return r;
		}

		string FormatCreatedModified(AGScheme scheme, string text, string soft)
		{
			// The result stays null when both dates equal DateTime.MinValue; each set date adds a
			// newline-prefixed line in local time, using the current culture's full pattern.
			string createdModified = null;
            if (scheme.Created != DateTime.MinValue)
            {
				createdModified += string.Format("{0}{1} {2}", Environment.NewLine, text,
					scheme.Created.ToLocalTime().ToString(DateTimeFormatInfo.CurrentInfo.FullDateTimePattern));
            }
            if (scheme.Modified != DateTime.MinValue)
            {
                createdModified += string.Format("{0}{1} {2}", Environment.NewLine, soft,
                    scheme.Modified.ToLocalTime().ToString(DateTimeFormatInfo.CurrentInfo.FullDateTimePattern));
            }
			return createdModified;
		}

		void CleanupMenuSections(params string[] menuSections)
		{
			foreach (String menuSection in menuSections)
			{
				CleanupMenuSection(menuSection);
			}
		}

		void CleanupMenuSection(string menuTarget)
		{
			// Only the first link whose string Tag equals the target is removed, at top level or
			// inside a BarSubItem, and the method returns at once so the loop never continues over
			// the changed collection.
			foreach (BarItemLink moduleLink in cpv.ItemLinks)
			{
				if (moduleLink.Item.Tag as string != null && (string)moduleLink.Item.Tag == menuTarget)
				{
					cpv.ItemLinks.Remove(moduleLink);
					return;
				}

				if (!(moduleLink.Item is BarSubItem))
					continue;

				var subItem = (BarSubItem)moduleLink.Item;
				foreach (BarItemLink link in subItem.ItemLinks)
				{
					if (link.Item.Tag is string && (string)link.Item.Tag == menuTarget)
					{
						subItem.ItemLinks.Remove(link);
						// A submenu left empty by the removal is removed from cpv as well.
						if (subItem.ItemLinks.Count == 0)
							cpv.ItemLinks.Remove(moduleLink);
						return;
					}
				}
			}
		}

		private void ApplyTheme(object sender, EventArgs e)
		{
			// The sender must be a UserLookAndFeel, or this cast throws.
			var userLookAndFeel = (DevExpress.LookAndFeel.UserLookAndFeel)sender;

            InstalledModuleExtenders.LoadSkinPens(userLookAndFeel);
		}

		private DialogResult ShowStartForm()
		{
            DialogResult userChoice = default(DialogResult);
            var f = new StartForm.StartForm();
            try
			{
                // While the dialog is shown, com is owned by the start form so it stays above it;
                // the finally block hides com and gives ownership back to the main form even if
                // the dialog throws.
                com.Owner = f;
                TranslateExtendersUi.TranslateForm(f);
                userChoice = f.ShowDialog(this);
            }
            finally
            {
                com.Hide();
                com.Owner = this;
            }
            return userChoice;
        }
	}
}
