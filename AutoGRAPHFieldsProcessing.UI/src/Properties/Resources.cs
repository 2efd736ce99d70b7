using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace AutoGRAPHFieldsProcessing.UI.Properties
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	internal class Resources
	{
		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(Resources.resourceMan, null))
				{
					Resources.resourceMan = new ResourceManager(y.pq(8744), typeof(Resources).Assembly);
				}
				return Resources.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}

		internal static DevExpress.Utils.Svg.SvgImage AcceptDialogForm16
		{
			get
			{
				return (DevExpress.Utils.Svg.SvgImage)Resources.ResourceManager.GetObject(y.pq(8794), Resources.resourceCulture);
			}
		}

		internal static DevExpress.Utils.Svg.SvgImage FieldsProcessing_32x32
		{
			get
			{
				return (DevExpress.Utils.Svg.SvgImage)Resources.ResourceManager.GetObject(y.pq(8815), Resources.resourceCulture);
			}
		}

		internal static DevExpress.Utils.Svg.SvgImage ability_to_rescue
		{
			get
			{
				return (DevExpress.Utils.Svg.SvgImage)Resources.ResourceManager.GetObject("ability_to_rescue", Resources.resourceCulture);
			}
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}
