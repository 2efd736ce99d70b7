/*
 * Exposes 32 bitmap images kept in the assembly's embedded resources as typed static properties.
 * One ResourceManager is created lazily on first use and cached in a static field. Every bitmap
 * getter goes through it and passes the shared culture override, so lookups follow that culture,
 * or the current UI culture when it is unset. The resource base name and each image name are
 * produced at run time by StringDecoder rather than written inline. The class holds no instance
 * state, and its internal constructor has an empty body.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class DeviceDataHandlerResource {
        
        /// <summary>
        /// Cached manager, null until the ResourceManager getter first runs; after that the same
        /// instance serves every lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to each GetObject call; while it is null, ResourceManager falls back to
        /// the thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Empty internal constructor; the analysis attribute silences the uncalled-private-code
        /// warning, since nothing shown here creates an instance.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DeviceDataHandlerResource() {
        }

        /// <summary>
        /// Builds the manager from a decoded resource base name and this class's own assembly, so
        /// names resolve against the assembly that embeds these images.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // ReferenceEquals tests for null without invoking any overloaded equality
                // operator. If two threads arrive together, each may build a manager; the later
                // store is kept, and both read the same resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The manager is built into a local first and then stored, so the field only
                    // ever holds a fully constructed instance.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::StringDecoder.DecodeString("", 63543), typeof(DeviceDataHandlerResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The field behind this is static, so setting it changes the culture for every later
        /// bitmap lookup in the process; setting null restores the current-UI-culture fallback.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each bitmap getter follows the same two steps: it looks up the object under its own
        /// decoded name, then casts the result to Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DeviceBitmap01 {
            get {
                // GetObject returns null when no resource has that name; the cast then yields null
                // rather than throwing.
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 63376), resourceCulture);
                // A resource that exists but is not a Bitmap makes this cast throw
                // InvalidCastException.
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Same lookup and cast as DeviceBitmap01 under a different decoded name; the property
        /// keeps no cache of its own, so every read calls GetObject again.
        /// </summary>
        internal static System.Drawing.Bitmap DeviceBitmap02 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 60748), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap03 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 61406), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap04 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 61443), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceBitmap05 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 60739), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceBitmap06 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 58705), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap07 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 63009), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap08 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 63474), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap09 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 59626), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap10 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 60453), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap11 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 61919), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceBitmap12 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 62817), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// The numeric suffix in each property name is only an identifier; the image a property
        /// returns is fixed by its decoded resource name, not by its place in the sequence.
        /// </summary>
        internal static System.Drawing.Bitmap DeviceBitmap13 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 57555), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap14 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 58378), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceBitmap15 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 61502), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceBitmap16 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 57678), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap17 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 58012), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap18 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 60135), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Passing resourceCulture here, rather than a fixed culture, is what lets the Culture
        /// setter redirect every image lookup at once.
        /// </summary>
        internal static System.Drawing.Bitmap DeviceBitmap19 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 61989), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap20 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 62078), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceBitmap21 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 61938), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceBitmap22 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 61010), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceBitmap23 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 57419), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap24 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 59879), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceBitmap25 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 63594), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceBitmap26 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 63239), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap27 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 60225), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap28 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 60106), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap29 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 61762), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap30 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 60291), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeviceBitmap31 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 61405), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Last of the 32 bitmap properties; no property is looked up by index, so adding an image
        /// means adding a matching getter with its own resource name.
        /// </summary>
        internal static System.Drawing.Bitmap DeviceBitmap32 {
            get {
                object obj = ResourceManager.GetObject(global::StringDecoder.DecodeString("", 62319), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
