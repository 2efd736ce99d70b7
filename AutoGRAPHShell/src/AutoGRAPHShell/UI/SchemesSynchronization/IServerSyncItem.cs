/*
 * Extends the basic item so that it holds server, server-sync and local versions, a sync type and
 * a SyncResult that records the actions to take.
 */
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.SchemeStorage;
using System;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// Each value is a separate bit, so actions combine: SaveToServer|SaveToSync is 0b_00101000,
    /// which is 40.
    /// </summary>
    [Flags]
    public enum SyncResult : uint
    {
        None = 0,
        DeleteFromServer = 0b_00000001,
        DeleteFromLocal  = 0b_00000010,
        DeleteFromSync   = 0b_00000100,
        SaveToServer     = 0b_00001000,
        SaveToLocal      = 0b_00010000,
        SaveToSync       = 0b_00100000,
    }

    public interface IServerSyncItem : IServerSyncBasic
    {
        IServerSyncBasic ServerItem { get; set; }

        IServerSyncBasic ServerSyncItem { get; set; }

        IServerSyncBasic LocalItem { get; set; }

        AutoGRAPHShell.SchemesSynchronization.SyncType SyncType { get; }

        SyncResult SyncResult { get; set; }

        /// <summary>
        /// The serializer parameter is optional and defaults to null.
        /// </summary>
        void Synchronize(GlobalSettings globalSettings, IElementSettingsSerializer serializer = null);
    }
}
