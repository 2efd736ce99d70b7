using System;
using System.IO;
using AutoGRAPHShell.UI.SchemesSynchronization;

namespace AutoGRAPHShell
{
    /// <summary>
    /// A scheme as the shell lists it: id, name and caption, when it was made and changed and by which
    /// version, whether it is stored in the current format, and the files of the old per-name format.
    /// </summary>
    public class AGScheme : MultiCaption
    {
        protected AGScheme()
        {
        }

        public AGScheme(string name, Guid guid)
        {
            Name = name;
            GUID = guid;
        }

        public Guid GUID { get; set; }

        /// <summary>The scheme's name; the caption shows it unless the user gave an individual caption.</summary>
        public string Name { get; set; }

        public override string DefaultCaption => Name;

        public string _Caption => Caption;

        public DateTime Created { get; set; }

        public DateTime Modified { get; set; }

        public string CreatedByVersion { get; set; }

        /// <summary>The server copy of the scheme must be taken before working with it.</summary>
        public bool ForceUpdate { get; set; }

        /// <summary>The scheme is stored in the current format (not in the old per-name files).</summary>
        public bool NewFormat { get; set; } = true;

        /// <summary>The scheme was changed since it was opened or saved.</summary>
        public bool WasModified { get; set; }

        protected virtual string SchemesFolder => AutoGRAPHShell.Classes.GlobalSettings.schemesFolder;

        protected virtual string DesktopsFolder => AutoGRAPHShell.Classes.GlobalSettings.desktopsFolder;

        public string OldSchemeFileName => Path.Combine(SchemesFolder, Name + SchemeFileNameGenerator.SchemeFileSuffix);

        public string OldSecurityFileName => Path.Combine(SchemesFolder, Name + SchemeFileNameGenerator.SecurityFileSuffix);

        public string OldDevicesFileName => Path.Combine(SchemesFolder, Name + SchemeFileNameGenerator.DeviceFileSuffix);

        public string OldGeoFencesFileName => Path.Combine(SchemesFolder, Name + ".kml");

        public string OldDriversFileName => Path.Combine(SchemesFolder, Name + SchemeFileNameGenerator.DriverFileSuffix);

        public string OldImplementsFileName => Path.Combine(SchemesFolder, Name + SchemeFileNameGenerator.ImplementFileSuffix);

        public string OldTasksFileName => Path.Combine(SchemesFolder, Name + SchemeFileNameGenerator.TaskFileSuffix);

        public string OldDesktopFileName => Path.Combine(DesktopsFolder, Name + FullSchemeFileNameGenerator.DesktopFileSuffix);

        /// <summary>Stamps the scheme as changed now (in UTC, as the headers keep it); a scheme never saved is also made now.</summary>
        public void SetTimeAttributes()
        {
            Modified = DateTime.UtcNow;
            if (Created == default(DateTime))
                Created = Modified;
        }

        /// <summary>Takes the times and the version from the stored scheme's header.</summary>
        public void SetTimeAttributes(ISchemeInfo info)
        {
            Created = info.Created;
            Modified = info.Modified;
            CreatedByVersion = info.CreatedByVersion;
        }
    }
}
