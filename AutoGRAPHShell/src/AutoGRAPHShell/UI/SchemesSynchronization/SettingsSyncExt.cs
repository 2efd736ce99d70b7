/*
 * Merges three optional copies of one settings object (server, sync and local) into this object's
 * own Content or NewSettings. SyncType turns the set of non-null copies into flags, and Merge
 * switches on them. Lone server or local copies are copied as they are, and other partial sets
 * clear Content. Server plus local, with or without sync, are deserialized and merged entry by
 * entry, then serialized back. The three fields must be assigned before Merge is called.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemesSynchronization;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
	public class SettingsSyncExt : SettingsSync
	{
		public SettingsSync ServersSettings;
		public SettingsSync SyncSettings;
		public SettingsSync LocalSettings;

		[SuppressMessage("ReSharper", "InvertIf")]
		public SyncType SyncType
		{
			get
			{
				// Starts with no flags, and each non-null copy adds its own; for example, server
				// and local set gives ServerSettings | LocalSettings.
				SyncType syncType = 0;
				if (ServersSettings != null)
				{
					syncType |= SyncType.ServerSettings;
				}

				if (SyncSettings != null)
				{
					syncType |= SyncType.SyncSettings;
				}

				if (LocalSettings != null)
				{
					syncType |= SyncType.LocalSettings;
				}
				
				return syncType;
			}
		}

		public SettingsSyncExt(string name, SettingsType settingsType) : base(name, settingsType)
		{
		}
		
		public void Merge(IElementSettingsSerializer serializer)
		{
			// Every case except the two merge cases returns early, so only a merge reaches
			// Serialize below.
			switch (SyncType)
			{
				case 0:
					Content = null;
					return;
				case SyncType.ServerSettings:
					Content = ServersSettings.Content;
					return;
				case SyncType.SyncSettings:
					Content = null;
					return;
				case SyncType.LocalSettings:
					Content = LocalSettings.Content;
					return;
				case SyncType.SyncSettings | SyncType.LocalSettings:
					Content = null;
					return;
				case SyncType.ServerSettings | SyncType.SyncSettings:
					Content = null;
					return;
				
				case SyncType.ServerSettings | SyncType.LocalSettings:
				case SyncType.ServerSettings | SyncType.SyncSettings | SyncType.LocalSettings:
					//настройки могут содержать больше строк, чем на клиенте
					ServersSettings.Deserialize(serializer);
					SyncSettings?.Deserialize(serializer);
					LocalSettings.Deserialize(serializer);
					// A null array counts as length 0, so the result spans the longest copy; for
					// example, server 5, local 3 and sync absent gives 5 slots.
					var max1 = ServersSettings.NewSettings?.Length ?? 0;
					var max2 = SyncSettings?.NewSettings?.Length ?? 0;
					var max3 = LocalSettings.NewSettings?.Length ?? 0;
					//ищем сначала в локальных настройка, потом на сервере, потом в саме синхронизации
					var max = ExpressionBase.maxOf(new[] { max1, max2, max3 });
				
					NewSettings = new AutoGRAPHSettings[max];
					for (var i = 0; i < max; i++)
					{
						// The first entry found, looking in local, then server, then sync, decides
						// whether the slot is merged by IMergeSettings or chosen whole.
						var local = GetSetting(LocalSettings.NewSettings, i);
						if (local == null)
						{
							local = GetSetting(ServersSettings.NewSettings, i);
							if (local == null)
							{
								local = GetSetting(SyncSettings?.NewSettings, i);
							}
						}
						var merge = local?.Settings as IMergeSettings;
						if (merge != null)
						{
							// Missing copies or positions reach Merge as null settings.
							NewSettings[i] = new AutoGRAPHSettings
								{
									Settings = merge.Merge(GetSetting(ServersSettings.NewSettings, i)?.Settings, GetSetting(SyncSettings?.NewSettings, i)?.Settings,
										GetSetting(LocalSettings.NewSettings, i)?.Settings)
								};
						}
						else
						{
							var localSetting = LocalSettings.NewSettings is not null &&
											   LocalSettings.NewSettings.Length > i
								? LocalSettings.NewSettings[i]
								: null;
							var localContainsSyncSetting = SyncSettings?.NewSettings is not null &&
														   SyncSettings.NewSettings.Length > i;
							var localSyncSetting = localContainsSyncSetting ? SyncSettings?.NewSettings?[i] : null;
							var serverSetting = ServersSettings.NewSettings is not null &&
												ServersSettings.NewSettings.Length > i
								? ServersSettings.NewSettings[i]
								: null;

							// When the sync entry and the local entry compare equal, the server
							// entry is taken; otherwise the local entry is kept.
							NewSettings[i] = SettingsEqualsExtenders.settingsEquals(localSyncSetting?.Settings, localSetting?.Settings)
								? serverSetting
								: localSetting;

							// An empty placeholder fills a slot that has no entry from either
							// source.
							if (NewSettings[i] is null)
							{
								NewSettings[i] = new AutoGRAPHSettings();
							}
						}
					}

					// If no slot ended up with settings, the merged result is dropped to null.
					if (NewSettings.All(e => e?.Settings == null))
					{
						NewSettings = null;
					}
					break;
				default:
					return;
			}
			
			Serialize(serializer);
		}

		/// <summary>
		/// Returns null for a null array or an index past its end, which lets shorter copies pad
		/// out to the longest length.
		/// </summary>
		private static AutoGRAPHSettings GetSetting(AutoGRAPHSettings[] settings, int index)
		{
			return settings != null && settings.Length > index ? settings[index] : null;
		}
	}
}
