namespace AutoGRAPHShell.UI.Controls
{
	// Members AuthControl.cs calls and does not hold.
	public partial class AuthControl
	{
		/// <summary>
		/// Tells the subscribers that connecting to the server failed.
		/// </summary>
		/// <param name="message">What went wrong.</param>
		protected virtual void OnError(string message)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(() => this.OnError(message));
				return;
			}

			this.Error?.Invoke(this, new ErrorEventArgs(message));
		}

		/// <summary>
		/// With Windows authentication the login and password are not asked for.
		/// </summary>
		private void UpdateCredentialsEnabled()
		{
			bool enabled = !this.chWindowsAuthentication.Checked;

			this.txtLogin.Enabled = enabled;
			this.txtPassword.Enabled = enabled;
		}

		/// <summary>
		/// Offers the login in the login list from now on.
		/// </summary>
		private void AddRecentLogin(string login)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(() => this.AddRecentLogin(login));
				return;
			}

			if (string.IsNullOrWhiteSpace(login))
				return;

			if (!this.txtLogin.Properties.Items.Contains(login))
				this.txtLogin.Properties.Items.Add(login);
		}
	}
}
