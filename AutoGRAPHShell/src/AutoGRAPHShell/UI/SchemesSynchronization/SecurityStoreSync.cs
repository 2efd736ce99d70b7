/*
 * Holds one item of the security section while it is compared across three copies: a server copy,
 * a sync copy and a local copy. Callers set ServerItem, ServerSyncItem and LocalItem (null when a
 * copy is absent) and Rights, then call Synchronize. Synchronize builds a presence mask from which
 * copies are set, picks whose content to keep, and records in SyncResult where it must be saved.
 * Every Content assignment also recomputes Hash.
 */
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemesSynchronization;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
	public class SecurityStoreSync : IServerSyncItem, IServerSyncBasic
	{
		private byte[] content;

		private Guid guid;

		private string hash;

		private SyncResult syncResult;

		private IServerSyncBasic serverItem;

		private IServerSyncBasic serverSyncItem;

		private IServerSyncBasic localItem;

		private SchemeItemsRights rights;
		public Guid Guid
		{
			get
			{
				return guid;
			}
			set
			{
				guid = value;
			}
		}
		/// <summary>
		/// Security items always report an empty parent and group status, and their setters ignore
		/// assignments.
		/// </summary>
		public Guid ParentGuid
		{
			get
			{
				return Guid.Empty;
			}
			set
			{
			}
		}
		public bool IsGroup
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		public byte[] Content
		{
			get
			{
				return content;
			}
			set
			{
				content = value;
				// Recomputing here keeps Hash matched to whatever bytes Content holds.
				Hash = value.GetSha1Hash();
			}
		}
		public string FileName
		{
			get
			{
				return Guid.ToString() + "";
			}
		}
		public SectionType SectionType
		{
			get
			{
				return SectionType.Security;
			}
		}
		public string Hash
		{
			get
			{
				return hash;
			}
			set
			{
				hash = value;
			}
		}
		public SyncResult SyncResult
		{
			get
			{
				return syncResult;
			}
			set
			{
				syncResult = value;
			}
		}
		public global::AutoGRAPHShell.SchemesSynchronization.SyncType SyncType
		{
			get
			{
				// Builds a flag mask from the non-null copies; for example, server and local
				// present with no sync copy gives ExistOnServer | ExistOnLocal.
				global::AutoGRAPHShell.SchemesSynchronization.SyncType result = default(global::AutoGRAPHShell.SchemesSynchronization.SyncType);
				if (ServerItem != null)
					result |= global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnServer;
				if (ServerSyncItem != null)
					result |= global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnSync;
				if (LocalItem != null)
					result |= global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnLocal;
				return result;
			}
		}
		public IServerSyncBasic ServerItem
		{
			get
			{
				return serverItem;
			}
			set
			{
				serverItem = value;
			}
		}
		public IServerSyncBasic ServerSyncItem
		{
			get
			{
				return serverSyncItem;
			}
			set
			{
				serverSyncItem = value;
			}
		}
		public IServerSyncBasic LocalItem
		{
			get
			{
				return localItem;
			}
			set
			{
				localItem = value;
			}
		}
		public SchemeItemsRights Rights
		{
			get
			{
				return rights;
			}
			set
			{
				rights = value;
			}
		}
		/// <summary>
		/// Content and Hash stay null until Content is assigned or Synchronize copies one in.
		/// </summary>
		public SecurityStoreSync(Guid guid)
		{
			Guid = guid;
		}
		public SecurityStoreSync(Guid guid, byte[] content)
		{
			Guid = guid;
			Content = content;
		}
		public void Synchronize(GlobalSettings globalSettings, IElementSettingsSerializer serializer = null)
		{
			// Write permission gates every outcome that sends local content to the server; without
			// it those branches return, leaving Content and SyncResult unchanged.
			bool flag = (Rights & SchemeItemsRights.CanWrite) == SchemeItemsRights.CanWrite;
			global::AutoGRAPHShell.SchemesSynchronization.SyncType syncType = SyncType;
			switch (syncType)
			{
				// With no local copy, the server content is taken and marked for saving locally,
				// with or without a sync copy.
				case global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnServer:
					Content = ServerItem.Content;
					SyncResult = SyncResult.SaveToLocal;
					return;
				case global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnServer | global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnSync:
					Content = ServerItem.Content;
					SyncResult = SyncResult.SaveToLocal;
					return;
				case global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnLocal:
					if (!flag)
						return;
					Content = LocalItem.Content;
					SyncResult = SyncResult.SaveToServer;
					return;
				// Server and local exist but no sync copy, so the server content is taken and only
				// the sync copy is marked for saving.
				case global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnServer | global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnLocal:
					Content = ServerItem.Content;
					SyncResult = SyncResult.SaveToSync;
					return;
				case global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnSync | global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnLocal:
					if (!flag)
						return;
					Content = LocalItem.Content;
					SyncResult = SyncResult.SaveToServer;
					return;
				case global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnServer | global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnSync | global::AutoGRAPHShell.SchemesSynchronization.SyncType.ExistOnLocal:
					// All three hashes equal means nothing needs saving.
					if (ServerItem.Hash == ServerSyncItem.Hash && ServerItem.Hash == LocalItem.Hash)
					{
						SyncResult = SyncResult.None;
						return;
					}
					// Server still matches the sync copy, so only the local copy changed and it is
					// pushed to server and sync.
					if (ServerItem.Hash == ServerSyncItem.Hash)
					{
						if (!flag)
							return;
						Content = LocalItem.Content;
						SyncResult = SyncResult.SaveToServer | SyncResult.SaveToSync;
						return;
					}
					// Local matches the sync copy, so the server changed and its content is pulled
					// to local and sync.
					if (ServerSyncItem.Hash == LocalItem.Hash)
					{
						Content = ServerItem.Content;
						SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
						return;
					}
					// All three differ: local wins when writing is allowed, otherwise the server
					// content is kept.
					if (flag)
					{
						Content = LocalItem.Content;
						SyncResult = SyncResult.SaveToServer | SyncResult.SaveToSync;
						return;
					}
					Content = ServerItem.Content;
					SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
					return;
				// No copy present, or only the sync copy, leaves the item untouched.
				default:
					return;
			}
		}
	}
}
