/*
 * Plugs a property card module into the AutoGRAPH shell and defines the settings types it
 * exchanges with that shell. The shell asks the module which class name fits a selector, which
 * settings objects an element needs, and whether saved settings are valid. The module answers from
 * a scheme-level PropertyControls object whose ApplyTo names the one element kind that gets
 * per-element ElmIndSettings. PropertyControls carries a tree of PropertyControlItem entries, each
 * with optional PropertyControlSubItem value and caption pairs, plus an opaque Layout byte array.
 * The lifecycle hooks are empty, so the module keeps no state between calls besides its caption
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHPropertyCard
{
    /// <summary>
    /// Module entry point registered through ModuleInfoAttribute; the explicitly implemented
    /// IAutoGRAPHModule members can be called only through that interface, not on a PropertyCard
    /// reference.
    /// </summary>
    [ModuleInfoAttribute("Property card", "Basic", "Customizable information card that can be applied to lists: Objects, Geofences, Drivers, Introuments, Tasks", "PropertyCard", false)]
    public class PropertyCard : IViewer, IAutoGRAPHModule, IPropertyCard
    {
        /// <summary>
        /// Matches by exact Type equality against four selector interfaces, so a type deriving from
        /// one of them gets no match; the first tuple item is always empty and an unmatched
        /// selector gets null.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type selectorType)
        {
            if (selectorType == typeof(IDeviceSelector))
                return new Tuple<string, string>(string.Empty, "Objects");
            if (selectorType == typeof(IGeoFenceSelector))
                return new Tuple<string, string>(string.Empty, "Geofences");
            if (selectorType == typeof(ITripsSelector))
                return new Tuple<string, string>(string.Empty, "Trips");
            if (selectorType == typeof(IViewersPlayer))
                return new Tuple<string, string>(string.Empty, "PropertyCard");
            return null;
        }


        /// <summary>
        /// Default list captions marked TranslatableAttribute; these are public instance fields, so
        /// each PropertyCard instance carries its own copies.
        /// </summary>
        [TranslatableAttribute]
        public string DefaultCaptionGF = "Geofences";

        [TranslatableAttribute]
        public string DefaultCaptionDevices = "Objects";

        [TranslatableAttribute]
        public string DefaultCaptionDriver = "Drivers";

        [TranslatableAttribute]
        public string DefaultCaptionImplement = "Instruments";

        [TranslatableAttribute]
        public string DefaultCaptionTask = "Tasks";

        /// <summary>
        /// Only Control settings produce anything; every other SettingsType, and any element
        /// outside Scheme and the five list kinds, returns null.
        /// </summary>
        public virtual IAutoGRAPHSettings[] GetSettingsObject(IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element)
        {
            switch (type)
            {

                case SettingsType.Control:
                    switch (element)
                    {
                        case ElementType.Scheme:
                            // A newly requested scheme configuration makes the card apply to
                            // Objects.
                            return new IAutoGRAPHSettings[] { new PropertyControls() { ApplyTo = ElementType.Object } };
                        case ElementType.Object:
                        case ElementType.GeoFence:
                        case ElementType.Driver:
                        case ElementType.Implement:
                        case ElementType.Task:
                            // Without a shell the scheme cannot be read, so every list element
                            // gets an ElmIndSettings regardless of ApplyTo.
                            if (baseShellProvider == null)
                                return new IAutoGRAPHSettings[] { new ElmIndSettings() };
                            IAutoGRAPHSettings[] schemeSettings = baseShellProvider.GetMySettings(SettingsType.Control, ElementType.Scheme, default(Guid), InheritType.Inherit);
                            // Missing, empty or foreign scheme settings fall back to a fresh
                            // PropertyControls whose ApplyTo is the enum's default value, not the
                            // Object set for a new scheme above.
                            if (schemeSettings == null || schemeSettings.Length < 1 || !(schemeSettings[0] is PropertyControls))
                                schemeSettings = new IAutoGRAPHSettings[] { new PropertyControls() };
                            // Only the element kind named by the scheme's ApplyTo gets per-element
                            // settings; with ApplyTo set to Object, a Driver request returns null
                            // while an Object request returns one ElmIndSettings.
                            if (((PropertyControls)schemeSettings[0]).ApplyTo == element)
                                return new ElmIndSettings[] { new ElmIndSettings() };
                            return null;
                    }
                    return null;
            }
            return null;
        }




        /// <summary>
        /// Does nothing, so a changed ApplyTo takes effect only on the next GetSettingsObject call,
        /// which rereads the scheme settings from the shell each time.
        /// </summary>
        public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        /// <summary>
        /// Replaces an empty array, or one whose first entry is null, with a single default
        /// PropertyControls; a non-array value passes through unchanged, and the result flag is
        /// always false.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shell, object settings, List<string> messages, Guid senderGuid)
        {
            IAutoGRAPHSettings[] settingsArray = settings as IAutoGRAPHSettings[];
            if (settingsArray != null)
            {
                if (!settingsArray.Any() || settingsArray[0] == null)
                    settings = new IAutoGRAPHSettings[] { new PropertyControls() };

            }
            return new SettingsValidateResult(false, settings);
        }

        public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            
        }

        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shell)
        {
            
        }

        /// <summary>
        /// Ignores every argument and leaves the ref parameters as the caller passed them.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second, ref object third, ref object fourth, ref object fifth, ref object sixth, int version)
        {


        }

        void IAutoGRAPHModule.Close(IAutoGRAPHShell shell)
        {
            
        }

        /// <summary>
        /// yield break makes this an empty sequence rather than null, so callers can enumerate it
        /// directly.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shell, Guid senderGuid)
        {
            yield break;
        }

        
    }

    /// <summary>
    /// Scheme-level card configuration: the control tree, an opaque Layout blob, the SaveToScheme
    /// flag and the single ApplyTo element kind that GetSettingsObject compares against.
    /// </summary>
    public class PropertyControls : IAutoGRAPHSettings
    {
        private string _name;
        private PropertyControlItem[] _controls;
        private byte[] _layout;
        private bool _saveToScheme;
        private ElementType _applyTo;

        /// <summary>
        /// Builds a new one-entry array on each read, so callers may keep or change it without
        /// affecting later reads.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions
        {
            get
            {
                return new string[] { "A name: Objects, Geofences, Implements, Drivers" };
            }
        }


        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }


        public PropertyControlItem[] Controls
        {
            get
            {
                return this._controls;
            }
            set
            {
                this._controls = value;
            }
        }

        public byte[] Layout
        {
            get
            {
                return this._layout;
            }
            set
            {
                this._layout = value;
            }
        }

        public bool SaveToScheme
        {
            get
            {
                return this._saveToScheme;
            }
            set
            {
                this._saveToScheme = value;
            }
        }

        public ElementType ApplyTo
        {
            get
            {
                return this._applyTo;
            }
            set
            {
                this._applyTo = value;
            }
        }
    }

    /// <summary>
    /// Per-element settings object that GetSettingsObject hands out for the element kind the scheme
    /// applies to; it stores only the Fake byte.
    /// </summary>
    public class ElmIndSettings : IAutoGRAPHSettings
    {
        private byte _fake;

        string[] IAutoGRAPHSettings.Descriptions
        {
            get
            {
                return new string[] { "Can be changed by customized Properties" };
            }
        }


        public byte Fake
        {
            get
            {
                return this._fake;
            }
            set
            {
                this._fake = value;
            }
        }
    }

    /// <summary>
    /// One card entry, where childItems nests entries into a tree and subItems lists value and
    /// caption choices. Setters store values as given, so nothing here keeps min at most max or the
    /// arrays non-null, and code walking childItems must handle null.
    /// </summary>
    public class PropertyControlItem
    {
        private string _name;
        private string _caption;
        private PropType _propertyType;
        private string _propertyName;
        private string _toolTip;
        private bool _highlighted;
        private bool _isFloat;
        /// <summary>
        /// Decimal fields default to 0, so an item whose min and max are never set has both bounds
        /// at 0.
        /// </summary>
        private decimal _min;
        private decimal _max;
        private PropertyControlSubItem[] _subItems;
        private PropertyControlItem[] _childItems;


        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public string caption
        {
            get
            {
                return this._caption;
            }
            set
            {
                this._caption = value;
            }
        }

        public PropType propertyType
        {
            get
            {
                return this._propertyType;
            }
            set
            {
                this._propertyType = value;
            }
        }


        public string propertyName
        {
            get
            {
                return this._propertyName;
            }
            set
            {
                this._propertyName = value;
            }
        }

        public string toolTip
        {
            get
            {
                return this._toolTip;
            }
            set
            {
                this._toolTip = value;
            }
        }


        public bool hl
        {
            get
            {
                return this._highlighted;
            }
            set
            {
                this._highlighted = value;
            }
        }

        public bool isfloat
        {
            get
            {
                return this._isFloat;
            }
            set
            {
                this._isFloat = value;
            }
        }

        public decimal min
        {
            get
            {
                return this._min;
            }
            set
            {
                this._min = value;
            }
        }

        public decimal max
        {
            get
            {
                return this._max;
            }
            set
            {
                this._max = value;
            }
        }

        public PropertyControlSubItem[] subItems
        {
            get
            {
                return this._subItems;
            }
            set
            {
                this._subItems = value;
            }
        }

        public PropertyControlItem[] childItems
        {
            get
            {
                return this._childItems;
            }
            set
            {
                this._childItems = value;
            }
        }
    }

    /// <summary>
    /// Pairs an integer Value with its display Caption; until set, Value is 0 and Caption is null.
    /// </summary>
    public class PropertyControlSubItem
    {
        private int _value;
        private string _caption;

        public int Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        public string Caption
        {
            get
            {
                return this._caption;
            }
            set
            {
                this._caption = value;
            }
        }
    }
}
