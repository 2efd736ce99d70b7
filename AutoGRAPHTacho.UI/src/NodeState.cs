namespace AutoGRAPHTacho.UI
{
	/// <summary>
	/// The states of a device node in the server files dialog (ENode.State): its files are listed and can be
	/// fetched, none could be listed, or it has not been asked yet (a device node starts so).
	/// </summary>
	internal static class NodeState
	{
		public const int Error = 0;
		public const int Ready = 1;
		public const int Unknown = 2;
	}
}
