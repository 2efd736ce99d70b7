/*
 * Declares how a scheme Guid, or an element Guid together with its SectionType, is turned into
 * file names, per-section directory names and file suffixes.
 */
using ServerProtocol.Universal.Version5.SchemeItems;
using System;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public interface ISchemeFileNameGenerator
    {
        string GetSchemeFileName(Guid schemeId);
        string GetInfoFileName(Guid schemeId);
        string GetSecurityFileName(Guid schemeId);
        string GetElementsDirectory(SectionType sectionType);
        string GetElementFileSuffix(SectionType sectionType);
        string GetElementFileNameWithoutDir(Guid elementId, SectionType sectionType);
        string GetElementFileName(Guid elementId, SectionType sectionType);
    }
}
