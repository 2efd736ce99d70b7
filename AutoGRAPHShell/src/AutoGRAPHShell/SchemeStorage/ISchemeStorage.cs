using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>Where the schemes are kept: the list of them, and loading, saving and removing one by its id.</summary>
    public interface ISchemeStorage
    {
        IEnumerable<AGScheme> GetSchemes();

        bool Exists(Guid schemeId);

        SchemeOpeningResult Load(Guid schemeId);

        bool Save(Guid schemeId, SchemeOpeningResult schemeResult);

        /// <summary>Saves only the desktop of the scheme.</summary>
        bool Save(Guid schemeId, DesktopStore desktopStore);

        void Remove(Guid schemeId);
    }
}
