using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Controls;

// The member ServerConnection.cs calls and does not hold: asking the user how to sign in to the scheme's server.
internal partial class ServerConnection
{
	/// <summary>
	/// Shows the sign-in window for the scheme's server (the users known for that server offered in it).
	/// </summary>
	/// <param name="servers">Logins and passwords remembered for the server.</param>
	/// <param name="connectionInfo">The connection the user confirmed.</param>
	/// <param name="savePassword">The user wants the password kept.</param>
	/// <returns>False when the user cancelled.</returns>
	private bool TryGetConnectionInfo(IList<Tuple<string, string>> servers, out RecentConnectionInfo connectionInfo, out bool savePassword)
	{
		connectionInfo = null;
		savePassword = false;

		using (var form = new LoginForm(_recentConnectionInfo, CreateDataLoader, servers))
		{
			if (form.ShowDialog(_dialogOwnerForm) != DialogResult.OK)
				return false;

			connectionInfo = form.GetConnectionInfo();
			savePassword = form.GetRememberPassword();
		}

		return connectionInfo != null;
	}
}
