#region Using Directives

using System;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.StartForm.Controls;
#endregion

namespace AutoGRAPHShell.UI.StartForm
{
	/// <summary>
	///     Class that represents the visual representation of the form.
	/// </summary>
	public sealed partial class StartForm
	{
		#region Public properties

		/// <summary>
		///     Gets or sets a value indicating whether [show at startup].
		/// </summary>
		/// <value><c>true</c> if [show at startup]; otherwise, <c>false</c>.</value>
		public static bool ShowAtStartup
		{
			get { return m_ShowAtStartup; }
			set { m_ShowAtStartup = value; }
		}

		#endregion

		#region Translatable Texts

		/// <summary>
		///     Title of the window.
		/// </summary>
		[Translatable]
		public string str_Title = ""; //Window title

		#endregion

		#region Form event handlers

		/// <summary>
		///     Handles the Load event of the StartForm control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">
		///     The <see cref="EventArgs" /> instance containing the event data.
		/// </param>
		private void OnLoad(object sender, EventArgs e)
		{
               // Assigning the value of the variable to the header
               Text = string.Format("{0} {1}", AppState.AppSettings.GetLocalizedApplicationName(), str_Title);
		}

		/// <summary>
		///     Handles the SchemeOpening event of the MainStartElement control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">
		///     The <see cref="EventArgs" /> instance containing the event data.
		/// </param>
		private void SchemeOpeningHandler(object sender, EventArgs e)
		{
			// closing the window means that the document has opened so there is no need to do anything here
			// (hidden first: Mono raises FormClosing as soon as a modal form gets its DialogResult, and a form still
			// shown would ask whether to end the program)
			Hide();
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		///     Handles the FormClosing event of the StartForm control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// checking if the program is still displayed
			// the program can be completed at this stage only in the case of closing the form by user and documents that require withdrawal
			// the form will close the program
			var showingWhenProgramExit = Visible;

			if(showingWhenProgramExit
				&& e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = !startElementManager.CanClose;

				// checking if the program can be closed
				if(e.Cancel)
					return;

				var showingAreYouSureCloseProgram = AppState.AppSettings.CurrentScheme == null;

				if(showingAreYouSureCloseProgram)
				{
					if(DevExpress.XtraEditors.XtraMessageBox.Show(
					str_AreYouSureCloseProgram,
					AppState.AppSettings.GetLocalizedApplicationName(),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.No)
					{
						e.Cancel = true;
					}
					else
					{
						// sending the information that the user wants to close the program
						DialogResult = DialogResult.Abort;
					}
				}
			}
		}


		/// <inheritdoc />
		/// <summary>
		///     Releases the unmanaged resources used by the
		///     <see cref="T:System.Windows.Forms.Control" /> and its
		///     child controls and optionally releases the managed resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		/// <summary>
		///     The value determining the need to show the window at startup next time.
		/// </summary>
		private static bool m_ShowAtStartup = true;

		/// <summary>
		///     Text of the question asked before closing the program.
		/// </summary>
		[Translatable]
		public string str_AreYouSureCloseProgram = ""; // Do you really want to close the program? 

		#endregion
	}
}
