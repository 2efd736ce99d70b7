/*
 * Path-building contract that extends ISchemeFileNameGenerator. It exposes scheme and desktop root
 * folders and derives per-scheme directories and file names from a root, a scheme Guid, a section
 * type and an element Guid.
 */
using System;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public interface IFullSchemeFileNameGenerator : ISchemeFileNameGenerator
    {
        string SchemesDir { get; }
        string DesktopDir { get; }

        /// <summary>
        /// Each method here except GetDesktopFileName takes the root as a schemesDir argument
        /// instead of reading SchemesDir. GetDesktopFileName takes only the scheme Guid.
        /// </summary>
        string GetSchemeDirectory(string schemesDir, Guid schemeId);
        string GetSchemeFileName(string schemesDir, Guid schemeId);
        string GetInfoFileName(string schemesDir, Guid schemeId);
        string GetSecurityFileName(string schemesDir, Guid schemeId);
        string GetElementsDirectory(string schemesDir, Guid schemeId, SectionType sectionType);
        string GetElementFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId);
        string GetFullFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId);
        string GetDesktopFileName(Guid schemeId);
    }
}
