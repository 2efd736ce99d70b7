/*
 * Plugs a fields-processing module into the host shell. It hands out settings objects, imports
 * implement units, and reads and writes units for each implement. Initialize must run first, since
 * GetUnits and SetUnits go through the stored shell. Units live in a GrpComSettings object inside
 * the implement's composition-group settings. GetGrpComSettings reads that object, and SetUnits
 * writes it back. Both area calculations return empty results, and the other interface members do
 * nothing or return fixed values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using AGInterfaces;


namespace AutoGRAPHFieldsProcessing
{
    [ModuleInfo("Fields processing", "Basic", "Calculation of the cultivated area", "FieldsProcessingModule", true)]
    public class FieldsProcessingModule : IAutoGRAPHModule, IViewer, IFieldsProcessing
    {
        /// <summary>
        /// Set by Initialize; GetUnits and SetUnits dereference it.
        /// </summary>
        protected IAutoGRAPHShell shellProvider;

        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
        {
            this.shellProvider = shellProvider;
        }

        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element)
        {
            // View settings are returned for any element, and device settings only for groups.
            // Every other combination, such as device settings for a device element, yields null.
            if (types != SettingsType.device)
            {
                if (types == SettingsType.view)
                {
                    return new IAutoGRAPHSettings[]
                    {
                        new ViewSettings()
                    };
                }
            }
            else
            {
                if (element == ElementType.group)
                {
                    return new IAutoGRAPHSettings[]
                    {
                        new ModIndSettings()
                    };
                }
            }

            return null;
        }

        public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, AGInterfaces.PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string moduleClassName, Dictionary<string, string> propertyList, object mergeGroups, object mergeDevices, ref object groupsSettings, ref object devicesSettings, ref object compositionGroupSettings, ref object compositionDeviceSettings, int importExportDataVersion)
        {
            // Only implement imports are handled; for any other element type the ref settings are
            // left untouched.
            if (elementType != ElementType.implement)
            {
                return;
            }

            List<AGInterfaces.Unit> importedUnits = new List<AGInterfaces.Unit>();
            foreach (KeyValuePair<string, string> propertyEntry in propertyList)
            {
                // Only keys starting with the looked-up prefix count as unit entries, and all
                // other entries are skipped.
                if (!propertyEntry.Key.StartsWith(StringResources.Lookup(28215)))
                {
                    continue;
                }

                // Each value is split on semicolons as name;width;offset;sensor. For example,
                // "A;2.5;0;S1" gives width 2.5 and offset 0. Fewer than four fields, or a width or
                // offset that double.Parse can't read in the current culture, throws.
                string[] unitFields = propertyEntry.Value.Split(new char[]
                {
                    ';'
                });
                importedUnits.Add(new AGInterfaces.Unit
                {
                    Name = unitFields[0],
                    Width = double.Parse(unitFields[1]),
                    Offset = double.Parse(unitFields[2]),
                    Sensor = unitFields[3]
                });
            }

            // A new GrpComSettings is created only when no groups settings came in. An existing
            // array must hold a GrpComSettings first or the cast throws. Units are replaced even
            // when no entry matched, which leaves an empty array.
            if (groupsSettings == null)
            {
                groupsSettings = new IAutoGRAPHSettings[]
                {
                    new GrpComSettings()
                };
            }
            ((GrpComSettings)((IAutoGRAPHSettings[])groupsSettings)[0]).Units = importedUnits.ToArray();
        }

        public virtual void Close(IAutoGRAPHShell shellProvider)
        {
        }

        [Obsolete("Use version with \"deviceGuids\" parameter", false)]
        public AreaInfo CalculateSquare(TrackPoint[] trackPoints, Guid gfGuid, System.Threading.CancellationToken cancellationToken)
        {
            // Returns an empty result whatever the input.
            return AreaInfo.Empty;
        }

        public AGInterfaces.Unit[] GetUnits(Guid id)
        {
            // Returns null when the implement has no settings or when its first settings object is
            // not a GrpComSettings.
            GrpComSettings grpComSettings = this.GetGrpComSettings(id);
            if (grpComSettings == null)
            {
                return null;
            }
            return grpComSettings.Units;
        }

        /// <summary>
        /// Stores the units in the implement's composition-group settings; null clears them.
        /// </summary>
        public void SetUnits(Guid id, AGInterfaces.Unit[] units)
        {
            // An existing settings object is reused so its other values are kept, and a new one is
            // created and saved on first use.
            GrpComSettings grpComSettings = this.GetGrpComSettings(id) ?? new GrpComSettings();
            grpComSettings.Units = units;
            this.shellProvider.SetMySettings(new IAutoGRAPHSettings[] { grpComSettings }, SettingsType.compositionGroup, ElementType.implement, id);
        }

        private GrpComSettings GetGrpComSettings(Guid id)
        {
            // Only the first returned settings object is considered.
            IAutoGRAPHSettings[] mySettings = this.shellProvider.GetMySettings(SettingsType.compositionGroup, ElementType.implement, id, InheritType.onlyGranted);
            if (mySettings == null || mySettings.Length == 0)
            {
                return null;
            }
            return mySettings[0] as GrpComSettings;
        }

        public virtual IEnumerable<AreaInfo> CalculateSquare(Guid[] geoFenceGuids, Guid[] deviceGuids, ReportTimeSpan period, SourceType source, System.Threading.CancellationToken cancellationToken)
        {
            // Returns an empty sequence whatever the input.
            return new AreaInfo[0];
        }

        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            return null;
        }

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settings, List<string> propertyNames, Guid guid)
        {
            return new SettingsValidateResult(false, settings);
        }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shell, Guid id)
        {
            // Yields nothing, so no settings are reported as affecting calculations.
            yield break;
        }

        public void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
        }
    }
}
