/*
 * Wraps a copy of a protocol server record as an activatable tree item, exposing the record's
 * fields as properties and creating data loaders for it. The constructor rejects null arguments
 * and stores the clone of the given record, so every getter and setter here reads and writes that
 * copy. Each setter writes the value through and then raises PropertyChanged with the property's
 * name. Data loaders come from the injected creator, and both overloads target the server with the
 * stored copy.
 */
#region

using System;
using System.ComponentModel;
using AGInterfaces;
using RennoNo.UI.Module;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

#endregion

abstract internal class ServerNodeBase : ActivatableItem, IServer, IActivatable, INotifyPropertyChanged
{
	private readonly IProxyDataLoaderCreator proxyDataLoaderCreator;

	/// <summary>
	/// The cloned record held for the node's lifetime; callers reach it through ServerInstance,
	/// while CloneServer hands out a further copy instead.
	/// </summary>
	private readonly ServerProtocol.Structure.Server server;

	public abstract void Initialize();

	public ServerProtocol.Structure.Server ServerInstance
	{
		get { return server; }
	}

	public ServerType Type
	{
		get { return ServerInstance.Type; }
	}

	public AuthenticationType SupportedAuthenticationTypes
	{
		get { return ServerInstance.SupportedAuthenticationTypes; }
	}

	public bool SupportRoles
	{
		get { return ServerInstance.SupportRoles; }
	}

	public override String Name
	{
		get { return ServerInstance.Name; }
		set
		{
			ServerInstance.Name = value;
			OnPropertyChanged(nameof(Name));
		}
	}

	public IServerAddress Address
	{
		get { return ServerInstance.Address; }
		set
		{
			ServerInstance.Address = value;
			OnPropertyChanged(nameof(Address));
		}
	}

	public bool IsActive
	{
		get { return ServerInstance.IsActive; }
		set
		{
			ServerInstance.IsActive = value;
			OnPropertyChanged(nameof(IsActive));
		}
	}

	public ServerErrorCode LastErrorCode
	{
		get { return ServerInstance.LastErrorCode; }
		set
		{
			ServerInstance.LastErrorCode = value;
			OnPropertyChanged(nameof(LastErrorCode));
		}
	}

	public IProxyDataLoaderCreator ProxyLoaderCreator
	{
		get { return proxyDataLoaderCreator; }
	}

	protected ServerNodeBase(Type elementType, ServerProtocol.Structure.Server wrapServer, IProxyDataLoaderCreator proxyLoaderCreator) : base(elementType)
	{
		if (wrapServer == null)
		{
			throw new ArgumentNullException(nameof(wrapServer));
		}
		if (proxyLoaderCreator == null)
		{
			throw new ArgumentNullException(nameof(proxyLoaderCreator));
		}
		proxyDataLoaderCreator = proxyLoaderCreator;
		// Keeps the clone rather than wrapServer itself, so later edits through the setters go to
		// this node's copy.
		server = (ServerProtocol.Structure.Server) wrapServer.Clone();
	}

	public virtual ServerProtocol.Structure.Server CloneServer()
	{
		return (ServerProtocol.Structure.Server) ServerInstance.Clone();
	}

	public IDataLoader CreateDataLoader(IUserCredentials creds)
	{
		return ProxyLoaderCreator.Create(ServerInstance, creds, ProxyTarget.Server);
	}

	public IDataLoader CreateDataLoader(IUserCredentials creds, int timeout)
	{
		return ProxyLoaderCreator.Create(ServerInstance, creds, ProxyTarget.Server);
	}

	public virtual bool OnlyActiveEquals(IServer other)
	{
		return Equals(other);
	}
}
