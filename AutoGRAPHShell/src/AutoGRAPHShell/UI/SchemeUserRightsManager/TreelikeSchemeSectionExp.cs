using System;


using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
	/// <summary>
	/// Экспонент для секций на основе реализации
	/// <see cref="SchemeTreeNode"/>.
	/// Устанавливает связи с родительскими узловыми объектами.
	/// </summary>
	internal class TreelikeSchemeSectionExp : TreelikeSchemeExpBase, ITreelikeSection
	{
		private readonly SchemeTreeNode _section;

		public override string UniqId =>
			$"{SchemeId}P{Id}";

		public override string UniqParentId =>
			_section.ParentId == Guid.Empty
				? $"{SchemeId}"
				: $"{SchemeId}P{_section.ParentId}";

		/// <inheritdoc cref="ITreelikeSection.SchemeId"/>
		public System.Guid SchemeId => _section.SchemeId;

		/// <inheritdoc cref="ITreelikeSection.SectionType"/>
		public SectionType SectionType => _section.SectionType;

		/// <inheritdoc cref="ITreelikeSection.ParentId"/>
		public System.Guid ParentId => _section.ParentId;

		/// <inheritdoc cref="SchemeTreeNode.Parent"/>
		public ITreelikeScheme Parent => _section.Parent;

		#region constructors
		public TreelikeSchemeSectionExp(SchemeTreeNode section) : base(section)
		{
			_section = section;
		}
		#endregion
	}
}
