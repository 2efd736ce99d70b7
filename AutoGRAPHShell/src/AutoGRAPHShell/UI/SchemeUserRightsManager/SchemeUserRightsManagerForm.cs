using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DryIoc;
using JetBrains.Annotations;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.StartForm;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
	/// <summary>
	/// Представляет форму управления правами доступа пользователей к схемам
	/// </summary>
	public partial class SchemeUserRightsManagerForm : XtraForm
	{
		/// <summary>
		/// Представляет форму управления правами доступа пользователей к схемам
		/// </summary>
		public SchemeUserRightsManagerForm()
		{
			InitializeComponent();
		}

		private void SchemeUserRightsManagerForm_Load([NotNull] object sender, [NotNull] EventArgs e)
		{
			var authElement = new SchemeUserRightsManagerAuthElement();
			authElement.TranslateForm();
			_elementManager.Open(authElement, false);
		}

		private void SchemeUserRightsManagerForm_FormClosing([NotNull] object sender, [NotNull] FormClosingEventArgs e)
		{
			e.Cancel = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// True if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && Components != null)
				Components.Dispose();
			base.Dispose(disposing);
		}
	}
}
