/*
 * Defines a scheme tree element with an Id and a name whose rights per right type can be set, each
 * setter returning the element so calls chain.
 */
using System;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public interface ITreelikeScheme
    {
        Guid Id { get; }
        string Name { get; }

        ITreelikeScheme SetRight(RightType rightType, RightStateAdvanced state);
        ITreelikeScheme Allow(RightType rightType);
        ITreelikeScheme Forbid(RightType rightType);
        ITreelikeScheme Inherit(RightType rightType);
    }
}
