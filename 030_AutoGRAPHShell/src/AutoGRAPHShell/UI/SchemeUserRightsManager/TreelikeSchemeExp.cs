/*
 * Wraps scheme tree items so that a rights tree can address scheme roots and sections by flat
 * string keys. TreelikeSchemeExpBase forwards identity, children, rights and every right-changing
 * call to the wrapped ITreelikeScheme, and adds only UniqId and UniqParentId. A root is keyed by
 * its Guid and has no parent key. A section is keyed by its scheme id plus its own id, and its
 * parent key points either at its parent section or, for a top-level section, at the bare scheme
 * id.
 */
using System;
using System.Collections.ObjectModel;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal.Version5.SchemeItems;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
	internal abstract class TreelikeSchemeExpBase : ITreelikeSchemeExp, ITreelikeScheme
	{
		private readonly ITreelikeScheme _item;

		public abstract string UniqId { get; }
		public abstract string UniqParentId { get; }

		public RightAssignedState HasAssignedRights => _item.HasAssignedRights;

		protected TreelikeSchemeExpBase(ITreelikeScheme item) { _item = item; }

		public Guid Id => _item.Id;
		public string Name => _item.Name;
		public ReadOnlyCollection<SchemeSectionNode> Children => _item.Children;
		/// <summary>
		/// The setter writes straight through, so assigning Rights here changes the wrapped item
		/// itself.
		/// </summary>
		public UserRightList Rights { get => _item.Rights; set => _item.Rights = value; }

		public ITreelikeScheme SetRight(RightType rightType, RightStateAdvanced rightState)
			=> _item.SetRight(rightType, rightState);
		public ITreelikeScheme Allow(RightType rightType) => _item.Allow(rightType);
		public ITreelikeScheme Forbid(RightType rightType) => _item.Forbid(rightType);
		public ITreelikeScheme Inherit(RightType rightType) => _item.Inherit(rightType);
	}

	internal class TreelikeSchemeExp : TreelikeSchemeExpBase
	{
		public override string UniqId => Id.ToString();
		/// <summary>
		/// A null parent key marks the scheme root as a top node of the tree.
		/// </summary>
		public override string UniqParentId => null;

		public TreelikeSchemeExp(SchemeRoot scheme) : base(scheme) { }
	}

	internal class TreelikeSchemeSectionExp : TreelikeSchemeExpBase, ITreelikeSchemeSection, ITreelikeScheme
	{
		private readonly SchemeSectionNode _section;

		/// <summary>
		/// The SchemeId prefix keeps section keys distinct across schemes, and the text between the
		/// two parts comes from StringResolver.
		/// </summary>
		public override string UniqId => SchemeId + StringResolver.Decode("", 57835) + Id;

		public override string UniqParentId
		{
			get
			{
				// A Guid.Empty ParentId marks a top-level section, so its parent key is the plain
				// SchemeId string, the same form TreelikeSchemeExp.UniqId produces.
				if (_section.ParentId != Guid.Empty)
					return SchemeId + StringResolver.Decode("", 63148) + _section.ParentId;
				else
					return SchemeId.ToString();
			}
		}

		public TreelikeSchemeSectionExp(SchemeSectionNode section) : base(section) { _section = section; }

		public Guid SchemeId => _section.SchemeId;
		public SectionType SectionType => _section.SectionType;
		public Guid ParentId => _section.ParentId;
		public ITreelikeScheme Parent => _section.Parent;
	}
}
