/*
 * Defines combinable access-right flags and the shared fields of one scheme element: identity,
 * parent, group marker, section, raw content, hash and rights.
 */
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemesSynchronization;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// Unknown is zero, meaning no flag is set, which is not the same as the explicit CanNothing
    /// bit; CanRead|CanWrite gives 0b_0110 = 6.
    /// </summary>
    [Flags]
    public enum SchemeItemsRights : uint
    {
        Unknown = 0,
        CanNothing = 0b_0001,
        CanRead = 0b_0010,
        CanWrite = 0b_0100,
    }

    public interface IServerSyncBasic
    {
        Guid Guid { get; set; }

        Guid ParentGuid { get; set; }

        bool IsGroup { get; set; }

        string FileName { get; }

        SectionType SectionType { get; }

        byte[] Content { get; set; }

        string Hash { get; set; }

        SchemeItemsRights Rights { get; set; }
    }
}
