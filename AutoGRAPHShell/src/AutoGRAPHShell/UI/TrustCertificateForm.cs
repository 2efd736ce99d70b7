/*
 * Shows a certificate chain's status messages and lets the user trust the certificate, trust it
 * temporarily, or reject it. Each button stores its choice in Result and closes the form, so
 * callers read Result afterwards.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

#endregion

namespace AutoGRAPHShell.UI
{
	public partial class TrustCertificateForm : DevExpress.XtraEditors.XtraForm
	{
		private readonly X509Certificate _certificate;
		private readonly X509Chain _chain;

		/// <summary>
		/// Keeps the enum's default value if the form is closed without pressing a button.
		/// </summary>
		private TrustCertificateResult _result;

		public TrustCertificateResult Result
		{
			get { return _result; }
			set { _result = value; }
		}

		/// <summary>
		/// Using this constructor is a compile error, so callers must pass a certificate and chain.
		/// </summary>
		[Obsolete("Используй конструктор с параметрами", true)]
		public TrustCertificateForm()
		{
			InitializeComponent();
		}

		public TrustCertificateForm(X509Certificate certificate, X509Chain chain)
		{
			InitializeComponent();
			_chain = chain;
			_certificate = certificate;
		}

		private void form_Load(object sender, EventArgs e)
		{
			// Joins every status message with no separator, so an empty ChainStatus leaves the
			// label blank.
			labelControlStatus.Text =
				string.Join("",
				_chain.ChainStatus.Select(s => s.StatusInformation));
		}

		private void buttonTrust_Click(object sender, EventArgs e)
		{
			Result = TrustCertificateResult.Trusted;
			Close();
		}

		private void buttonTempTrust_Click(object sender, EventArgs e)
		{
			Result = TrustCertificateResult.TemporarilyTrusted;
			Close();
		}

		private void buttonReject_Click(object sender, EventArgs e)
		{
			Result = TrustCertificateResult.Rejected;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing &&
				(components != null)
				)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
