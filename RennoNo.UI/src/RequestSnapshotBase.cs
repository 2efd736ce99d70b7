/*
 * Base for snapshots tied to one server: it adds the server Host, which subclasses match against
 * server kits, and the RequestFileType passed on to rebuilt tasks.
 */
using ServerProtocol;

internal abstract class RequestSnapshotBase : FileLoadingTaskSnapshotBase
{
	private string _serverHost;
	private RequestFileType _requestFileType;

	public string Host
	{
		get => _serverHost;
		set => _serverHost = value;
	}

	public RequestFileType RequestFileType
	{
		get => _requestFileType;
		set => _requestFileType = value;
	}

	protected RequestSnapshotBase() { }

	protected RequestSnapshotBase(string serverHost, RequestFileType requestFileType)
	{
		Host = serverHost;
		RequestFileType = requestFileType;
	}
}
