/*
 * Holds the resumable body of an asynchronous scheme-loading step, plus small helper classes whose
 * one field is read by their method. MoveNext either saves the desktop layout or restores module
 * panels and may await a restore import. It then applies constructor and translator settings,
 * picks the right-to-left mode, handles schemes from a newer build, may offer to save a recompiled
 * scheme, and resets the progress bar.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraEditors;
using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;

internal static partial class AppState
{
	private partial struct SchemeLoader2 : IAsyncStateMachine
	{
		void IAsyncStateMachine.MoveNext()
		{
			int state = State;
			try
			{
				// State 0 means resuming after the awaited import; any other value starts from the
				// beginning, and both paths then share the settings code.
				if (state != 0)
				{
					if (IsRecovery)
					{
						if (AppSettings.CurrentScheme != null && !AppSettings.CurrentScheme.WasModified)
						{
							SaveDesktopLayout();
						}
					}
					else
					{
						RestoreModulePanels(MainWindow.dockManager, AppSettings.installedModules.Cast<InstalledModule>().ToList(), MainWindow.ViewOptions.showCaptions, false);
						// The prompt shows only if a panel was added and the configuration value
						// parses as true; TryParse writes into IsRecovery, so a missing or
						// unparsable value sets it false.
						if (LoadResult.AnyPanelAdded && bool.TryParse(ConfigurationManager.AppSettings[StringDecoder.ResolveString("", 58776)], out IsRecovery) && IsRecovery && XtraMessageBox.Show(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_RestoreDesktopQuestion, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							TaskAwaiter taskAwaiter = ImportSchemeAsync(SchemeGuid, SchemeOpenMode.Restore, null).GetAwaiter();
							// An unfinished import stores the awaiter, sets state 0 and schedules
							// MoveNext again, which resumes in the else branch.
							if (!taskAwaiter.IsCompleted)
							{
								State = 0;
								awaiter = taskAwaiter;
								Builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
								return;
							}
							taskAwaiter.GetResult();
							LoadResult.Recompiling = false;
						}
					}
				}
				else
				{
					TaskAwaiter taskAwaiter = awaiter;
					// The awaiter is cleared and the state set to -1 before GetResult, so an
					// exception goes through the catch with no stale awaiter kept.
					awaiter = default(TaskAwaiter);
					State = -1;
					taskAwaiter.GetResult();
					LoadResult.Recompiling = false;
				}
				ShellSettingsStore shellSettingsStore = SettingsStore;
				// A missing store or section falls back to a new default settings object.
				ConstructorSettings constructorSettings = ((shellSettingsStore != null) ? shellSettingsStore.ConstructorSettings : null) ?? new ConstructorSettings();
				ShellSettingsStore shellSettingsStore2 = SettingsStore;
				TranslatorSettings translatorSettings = ((shellSettingsStore2 != null) ? shellSettingsStore2.TranslatorSettings : null) ?? new TranslatorSettings();
				ConstructorOptions = constructorSettings;
				if (ConstructorOptions.Visible)
				{
					MainWindow.ShowConstructor();
				}
				TranslatorOptions = translatorSettings;
				if (TranslatorOptions.Visible)
				{
					MainWindow.ShowTranslator();
				}
				RightToLeft rightToLeft = MainWindow.RightToLeft;
				// The translation for the current language may replace the window's direction; a
				// non-blank RTL setting then overrides it, and a failed case-insensitive parse
				// leaves RightToLeft.No, the enum's zero value.
				AppSettings.TryGetRightToLeftFromTranslation(AppSettings.Lang, ref rightToLeft);
				if (SettingsStore != null)
				{
					ShellSettingsStore shellSettingsStore3 = SettingsStore;
					if (!string.IsNullOrWhiteSpace(shellSettingsStore3?.RTL))
					{
						Enum.TryParse<RightToLeft>(SettingsStore.RTL, true, out rightToLeft);
					}
				}
				if (rightToLeft != MainWindow.RightToLeft && rightToLeft != RightToLeft.Inherit)
				{
					MainWindow.RightToLeft = rightToLeft;
				}
				bool reopenScheme = false;
				// Clearing Recompiling here skips the save prompt below; the user's answer decides
				// the final reload.
				if (IsSchemeFromNewerBuild())
				{
					LoadResult.Recompiling = false;
					IsDesktopPersistenceEnabled = false;
					reopenScheme = ConfirmOpenNewerScheme();
				}
				// The caption is refreshed whether or not the user chooses to save.
				if (LoadResult.Recompiling && bool.TryParse(ConfigurationManager.AppSettings[StringDecoder.ResolveString("", 58218)], out var askToSave) && askToSave)
				{
					if (XtraMessageBox.Show(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_SaveModifiedSchemeQuestion, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						AppSettings.progressBar.Max = 0;
						AppSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Saving;
						SaveCurrentScheme(AppSettings, SchemeSaveMode.Scheme);
					}
					MainWindow.UpdateSchemeCaption();
				}
				AppSettings.progressBar.Max = 0;
				AppSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Ready;
				if (reopenScheme)
				{
					MainWindow.ReloadScheme(true);
				}
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			// State -2 marks the machine finished on both the success and failure paths.
			State = -2;
			Builder.SetResult();
		}

		[DebuggerHidden]
		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine e)
		{
			Builder.SetStateMachine(e);
		}
	}

	private sealed class ElementFilter
	{
		/// <summary>
		/// Must be set before either Matches call; lookup is a linear Contains.
		/// </summary>
		public IList<Guid> AllowedGuids;

		internal bool Matches(GroupStore e)
		{
			return AllowedGuids.Contains(e.GUID);
		}

		internal bool Matches(ElementStore e)
		{
			return AllowedGuids.Contains(e.GUID);
		}
	}

	private sealed class SchemeSaveContext
	{
		public GlobalSettings UiSettings;
	}

	private sealed class CaptionMatcher
	{
		public StoreMultiCaption Caption;

		internal bool MatchesCaption(Layout e)
		{
			// Only the IndividualCaption parts are compared, and both sides are dereferenced.
			return e.LayoutCaption.IndividualCaption.Equals(Caption.IndividualCaption);
		}
	}

	private sealed class RenameDialogInvoker
	{
		public SchemeRenameForm RenameForm;

		internal void ShowRenameDialog()
		{
			// Modal with the main window as owner, so it blocks until the form closes.
			RenameForm.ShowDialog(MainWindow);
		}
	}
}
