namespace LorneDor.UI.Properties
{
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Globalization;
	using System.Resources;
	using DevExpress.Utils.Svg;

	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("LorneDor.UI.Properties.Resources"
					                                  , typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static SvgImage SvgImageResource
		{
			get
			{
				return (SvgImage)ResourceManager.GetObject("ic_37DevExpress_2017_2_Interfac2", resourceCulture);
			}
		}

		internal static Bitmap ImageResourceOne
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject("pencil", resourceCulture);
			}
		}

		internal static Bitmap ImageResourceTwo
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject("query", resourceCulture);
			}
		}

		internal static Bitmap ImageResourceThree
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject("xsd16", resourceCulture);
			}
		}
	}
}
