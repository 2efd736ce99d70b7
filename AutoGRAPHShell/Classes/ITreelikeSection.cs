using System;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    /// <summary>
    /// A section of a scheme in the rights tree: which scheme it belongs to, its kind, the node above
    /// it and the rights set on it.
    /// </summary>
    internal interface ITreelikeSection
    {
        Guid SchemeId { get; }
        Guid Id { get; }
        SectionType SectionType { get; }
        ITreelikeScheme Parent { get; }
        global::UserRightList Rights { get; set; }
    }
}
