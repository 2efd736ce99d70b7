using System;
using System.Linq;

namespace VeldaRel.UI
{
	public partial class Chat
	{
		/// <summary>
		/// A message written to a device's memory waits there under this extension until the device takes it; the
		/// file name is its UTC send time.
		/// </summary>
		const	string			_gss_NotSentMessageExtension		= ".nsm";
		const	string			_gss_NotSentMessageExtensionFormat	= "{0:yyyyMMddHHmmssfff}" + _gss_NotSentMessageExtension;

		/// <summary>
		/// The devices whose new messages or answers the last poll found.
		/// </summary>
		public	Guid[]			GetMessageArray()
		{
			return GetDeviceGuidsSource();
		}
		/// <summary>
		/// Nothing can be sent while the chosen device's server has no connection.
		/// </summary>
		public	bool			IsSendingBlocked()
		{
			return !IsConnectedToCurrHost();
		}
	}
}
