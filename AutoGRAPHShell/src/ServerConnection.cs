/*
 * Tracks the server connection of the selected scheme and builds data loaders from it.
 * SelectScheme sets the scheme id and loads its stored RecentConnectionInfo. GetDataLoader,
 * IsLoaderMissing and ConnectionUsername then create a new loader on each call. SaveConnection
 * resolves credentials against the recent-connection list read from recent.xml before writing them
 * back, and ClearStoredSecrets drops the password and Windows-auth flag in memory and on disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.SchemesSynchronization;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Structure.Version5;

internal partial class ServerConnection
{
	private readonly Form _dialogOwnerForm;
	private readonly IDataLoaderCreator _dataLoaderFactory;
	private Guid _schemeGuid = Guid.Empty;

	private RecentConnectionInfo _recentConnectionInfo;

	public ServerConnection(Form dialogOwnerForm, IDataLoaderCreator dataLoaderFactory)
	{
		if (dataLoaderFactory == null)
			throw new ArgumentNullException("Фабрика");

		_dialogOwnerForm = dialogOwnerForm;
		_dataLoaderFactory = dataLoaderFactory;
	}

	public bool HasConnection
	{
		get { return _recentConnectionInfo != null; }
	}

	public bool IsLoaderMissing
	{
		get
		{
			// With nothing selected this reports false, not missing, so only a selected connection
			// whose loader cannot be built counts as missing.
			if (_recentConnectionInfo == null)
				return false;

			return GetDataLoader() == null;
		}
	}

    public string ConnectionAddress 
    {
        get 
        {
            var ri = _recentConnectionInfo;
            if (ri == null) return null;
            
            // For example, host "srv" with port 2231 gives "srv:2231", while port 0 gives just
            // "srv".
            return (ri.Port > 0) ? (ri.Host + ':' + ri.Port) : ri.Host;
        }
    }

    /// <summary>The scheme's server as its modules are told of it: the server the sign-in speaks the newest protocol to.</summary>
    public HostSetting HostSetting => new HostSetting { Host = _recentConnectionInfo.Host, Port = _recentConnectionInfo.Port == 0 ? 2231 : _recentConnectionInfo.Port,
        Login = _recentConnectionInfo.Login, Password = _recentConnectionInfo.Password, Version = AGInterfaces.ServerVersion.DEFAULT };

    public string ConnectionUsername
    {
        get
        {
            // Each read builds a whole new data loader just to get the user name.
            var dl = GetDataLoader();
            if (dl == null) return null;

            return dl.Username;
        }
    }
    
    public void SelectScheme(Guid schemeId)
	{
		_schemeGuid = schemeId;
		_recentConnectionInfo = SchemeServerInfoCrypt.LoadDataFromFile(schemeId);
	}

	public void ClearSelection()
	{
		_schemeGuid = Guid.Empty;
        _recentConnectionInfo = null;
	}

	public IDataLoader GetDataLoader()
	{
		// Checks the scheme id rather than the info, so a loader is only built after SelectScheme.
		if (_schemeGuid == Guid.Empty)
			return null;

		return CreateDataLoader(_recentConnectionInfo);
	}

	public IDataLoader CreateDataLoader(RecentConnectionInfo recentConnectionInfo)
	{
		if (recentConnectionInfo == null)
			return null;

		try
		{
			// Port 0 falls back to 2231, the same default HostSetting uses.
			var port = recentConnectionInfo.Port;
			if (port == 0)
				port = 2231;

			var address = new NetServerAddress(recentConnectionInfo.Host, port);
			var s = new ServerV5 { Address = address };

			var credentials = UserCredentialsCreator.CreateUserCredentials(recentConnectionInfo.WinAuth, recentConnectionInfo.Login, recentConnectionInfo.Password, false);
			var dataLoader = _dataLoaderFactory.Create(s, credentials, 30000); 
			(new ShellProvider()).ProxyProvider.AttachProxyTo(dataLoader, ProxyTarget.Server);

			return dataLoader;
		}
		catch (ArgumentNullException)
		{
			return null;
		}
	}
	
	public bool SaveConnection()
	{
		if (_schemeGuid == Guid.Empty)
            return false;
	    if (_recentConnectionInfo == null)
	        return false;

	    var servers = GetServerGroup();

	    RecentConnectionInfo connectionInfo;
	    bool savePassword;
	    // If no connection info can be resolved from the matching recent entries, nothing is
	    // changed or written.
	    if (!TryGetConnectionInfo(servers, out connectionInfo, out savePassword))
	        return false;

	    _recentConnectionInfo = connectionInfo;
		// The written copy is a separate object, so when the password is not to be kept the file
		// gets a null password while the in-memory info keeps it.
		var groupedRCI = new RecentConnectionInfo(_recentConnectionInfo);
		if (!savePassword)
			groupedRCI.Password = null;

        SchemeServerInfoCrypt.SaveDataToFile(_schemeGuid, groupedRCI);
	    return true;
	}

	private IList<Tuple<string, string>> GetServerGroup()
	{
		// Uses the recent entries stored under the AuthControl type's full name.
		var recentStorage = AutoGRAPHShell.UI.Extenders.RecentStorageExtenders.Load(AutoGRAPHShell.Classes.GlobalSettings.userDataFolder + @"\recent.xml");
		var recent = AutoGRAPHShell.UI.Extenders.RecentStorageExtenders.GetValues(recentStorage, typeof(AuthControl).FullName);
	    var host = ConnectionAddress;

		// Compares against ConnectionAddress, which carries ":port" when the port is positive, so
		// an entry matches only if its Host text has that exact form.
		return recent.Where(a => a.Host == host).Select(a => new Tuple<string, string>(a.Login, a.Password)).ToArray();
	}

	public void ClearStoredSecrets()
	{
		if (_schemeGuid == Guid.Empty)
			return;
		if (_recentConnectionInfo == null)
			return;

		// This changes the in-memory info as well, so later loaders are built without a password
		// or Windows auth.
		_recentConnectionInfo.Password = null;
		_recentConnectionInfo.WinAuth = false;
		SchemeServerInfoCrypt.SaveDataToFile(_schemeGuid, _recentConnectionInfo);
	}
}
