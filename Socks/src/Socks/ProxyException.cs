/*
 * Exception type for proxy failures, offering the standard constructor set and serialization
 * support.
 */
using System;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Socks
{
	[Serializable]
	public sealed class ProxyException : Exception
	{
		public ProxyException()
		{
		}

		public ProxyException(string message) : base(message)
		{
		}

		public ProxyException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// The deserialization constructor is internal, but the serialization runtime can still
		/// reach it through reflection.
		/// </summary>
		internal ProxyException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
