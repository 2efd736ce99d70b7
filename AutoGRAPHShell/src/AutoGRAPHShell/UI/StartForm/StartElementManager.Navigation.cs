using System.Linq;

namespace AutoGRAPHShell.UI.StartForm
{
	// The two members StartElementManager.cs calls and does not hold: the current element's navigation buttons
	// (setting them rebuilds the buttons panel) and the step back to the previous element.
	public partial class StartElementManager
	{
		/// <summary>
		/// Navigation buttons of the element shown; setting them replaces the element's buttons in the panel.
		/// </summary>
		private ManagerNavigationButton[] NavigationButtons
		{
			get { return navigationButtons; }
			set
			{
				ClearNavigationButtons();
				navigationButtons = value;
				AddNavigationButtons(navigationButtons);
			}
		}

		/// <summary>
		/// Closes (and releases) the element shown and shows the one opened before it again.
		/// </summary>
		private void PopPreviousElement()
		{
			if (!history.Any())
				return;

			UnloadCurrentElement(true);
			LoadElement(history.Pop());
			UpdateNavigationState();
		}
	}
}
