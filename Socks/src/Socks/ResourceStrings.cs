using System.Globalization;

namespace Socks
{
	/// <summary>
	/// Hidden-string helper. The strings are not decoded: each call gives back the string's
	/// number as text, as a visible placeholder.
	/// </summary>
	internal static class ResourceStrings
	{
		public static string DecodeResourceString(string value, int id)
		{
			return id.ToString(CultureInfo.InvariantCulture);
		}
	}
}
