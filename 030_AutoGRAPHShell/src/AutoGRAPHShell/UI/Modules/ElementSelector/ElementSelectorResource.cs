/*
 * Supplies the element selector's bitmaps from resources embedded in this assembly, all through
 * one shared ResourceManager that is created on first use. Each image property looks up a resource
 * whose name comes from StringResolver.Decode, using whatever Culture was last assigned, and casts
 * the result to Bitmap.
 */
namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class ElementSelectorResource
	{

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal ElementSelectorResource()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager Resources
		{
			get
			{
				// The manager is built only on the first read and the same instance is returned
				// from then on.
				if ((resourceMan == null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::StringResolver.Decode("", 60316), typeof(ElementSelectorResource).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				// This stays null until a caller sets it, and a null culture makes ResourceManager
				// fall back to the current UI culture.
				return resourceCulture;
			}
			set
			{
				// The new value affects every image lookup that follows, not just the next one.
				resourceCulture = value;
			}
		}

		internal static global::System.Drawing.Bitmap ElementSelectorImage1
		{
			get
			{
				object obj = Resources.GetObject(global::StringResolver.Decode("", 59120), resourceCulture);
				// A missing resource name gives null, which passes through the cast unchanged,
				// while a stored object that is not a Bitmap throws InvalidCastException.
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap ElementSelectorImage2
		{
			get
			{
				object obj = Resources.GetObject(global::StringResolver.Decode("", 57911), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap SelectorImage3
		{
			get
			{
				object obj = Resources.GetObject(global::StringResolver.Decode("", 62301), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap ElementSelectorImage4
		{
			get
			{
				object obj = Resources.GetObject(global::StringResolver.Decode("", 62514), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap ElementSelectorImage5
		{
			get
			{
				object obj = Resources.GetObject(global::StringResolver.Decode("", 60968), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap ElementSelectorImage6
		{
			get
			{
				object obj = Resources.GetObject(global::StringResolver.Decode("", 61195), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap ElementSelectorImage7
		{
			get
			{
				// Each read makes a fresh lookup, so callers should keep the returned Bitmap
				// rather than read the property again.
				object obj = Resources.GetObject(global::StringResolver.Decode("", 59318), resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
	}
}
