/*
 * Takes requester and request pairs through Add, drops them with Clear, and exposes
 * RequestProcessed.
 */
using System;

namespace RennoNo.UI.Module
{
	public interface ICredentialsRequester : IDisposable
	{
		event EventHandler<RequestProcessedEventArgs> RequestProcessed;
		void Add(IRequester requester, object request);
		void Clear();
	}
}
