/*
 * Create builds an IDataLoader from a server, user credentials and a ProxyTarget.
 */
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using AGInterfaces;

namespace RennoNo.UI.Module
{
	public interface IProxyDataLoaderCreator
	{
		IDataLoader Create(IServer server, IUserCredentials userCredentials, ProxyTarget proxyTarget);
	}
}
