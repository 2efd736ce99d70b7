
/*
 * Presents a scheme without sections as a top-level tree entry, delegating everything else to the
 * base wrapper.
 */
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
	/// <summary>
	/// Схема без секций.
	/// </summary>
	internal class TreelikeSchemeExp : TreelikeSchemeExpBase
	{
		#region constructors
		#region TreelikeSchemeExp(TreelikeScheme)
		public TreelikeSchemeExp(TreelikeScheme scheme) : base(scheme) { }
		#endregion
		#endregion

		#region TreelikeSchemeExpBase members
		#region UniqId
		public override string UniqId
		{
			get { return Id.ToString(); }
		}
		#endregion

		#region UniqParentId
		public override string UniqParentId
		{
			// A null parent key puts the scheme at the root, while its own key is just its Id as
			// text.
			get { return null; }
		}
		#endregion
		#endregion
	}
}
