using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

/// <summary>
/// Представляет схему в виде дерева с возможностью прав доступа
/// </summary>
internal partial class TreelikeScheme : ITreelikeScheme
{
	private readonly List<SchemeTreeNode> _children = new List<SchemeTreeNode>();
	private readonly Dictionary<Guid, SchemeTreeNode> _sections = new Dictionary<Guid, SchemeTreeNode>();
	private readonly Guid _id;
	private readonly string _name;
	private UserRightList _rights = new UserRightList();

	/// <inheritdoc/>
	public Guid Id => _id;

	/// <inheritdoc/>
	public string Name => _name;

	/// <inheritdoc/>
	public ReadOnlyCollection<SchemeTreeNode> Children => _children.AsReadOnly();

	/// <inheritdoc/>
	public AutoGRAPHShell.UI.SchemeUserRightsManager.IReadOnlyDictionary<Guid, SchemeTreeNode> NodeLookup => new AutoGRAPHShell.UI.SchemeUserRightsManager.ReadOnlyDictionary<Guid, SchemeTreeNode>(_sections);

	/// <inheritdoc/>
	public UserRightList Rights
	{
		get
		{
			return _rights;
		}
		set
		{
			_rights = value;
		}
	}

	/// <inheritdoc/>
	public RightAssignedState HasAssignedRights
	{
		get
		{
			var result = RightAssignedState.None;
			if (Rights.Any())
			{
				result |= RightAssignedState.Assigned;
			}
			if (Children.Any(item => item.HasAssignedRights != RightAssignedState.None))
			{
				result |= RightAssignedState.AssignedChild;
			}
			return result;
		}
	}

	/// <summary>
	/// Инициализирует новый экземпляр класса <see cref="TreelikeScheme"/>
	/// </summary>
	/// <param name="dataSourceName">Имя источника данных, к которому относится схема</param>
	/// <param name="scheme">Схема</param>
	public TreelikeScheme(string dataSourceName, SchemeStructure scheme)
	{
		_id = scheme.Id;
		_name = dataSourceName;

		foreach (var section in scheme.Sections
			.Select(EditableSection))
		{
			_sections.Add(section.Id, section);
		}

		foreach (var section in _sections.Values)
		{
			var parentId = section.ParentId;
			AttachNode(parentId, section);
		}
	}

	/// <summary>
	/// Инициализирует новый экземпляр класса <see cref="TreelikeScheme"/>, путем копирования экземпляра класса
	/// </summary>
	/// <param name="treelikeScheme">Экземпляр класса, который нужно скопировать</param>
	protected TreelikeScheme(TreelikeScheme treelikeScheme)
	{
		_id = treelikeScheme.Id;
		_name = treelikeScheme.Name;
	}

	/// <summary>
	/// Добавляет секцию в список <see cref="_children"/> или в дочерние секции родительской секции
	/// </summary>
	/// <param name="parentId">Идентификатор родительской секции</param>
	/// <param name="childSection">Экземпляр класса <see cref="SchemeTreeNode"/></param>
	internal void AttachNode(Guid parentId, SchemeTreeNode childSection)
	{
		if (parentId == Guid.Empty)
		{
			AddChild(childSection);
			return;
		}
		else
		{
			var parentSection = _sections[parentId];
			parentSection.AddChild(childSection);
		}
	}

	/// <summary>
	/// Добавляет в список <see cref="_children"/> дочернюю секцию
	/// </summary>
	/// <param name="section">Экземпляр класса <see cref="SchemeTreeNode"/></param>
	internal void AddChild(SchemeTreeNode section)
	{
		section.Parent = this;
		_children.Add(section);
	}

	/// <inheritdoc/>
	public ITreelikeScheme SetRight(RightType right, RightStateAdvanced state)
	{
		SchemeItemRightsHolderImplements.SetRight(Rights, right, state);
		return this;
	}

	/// <inheritdoc/>
	public ITreelikeScheme Allow(RightType right)
	{
		return SetRight(right, RightStateAdvanced.Allow);
	}

	/// <inheritdoc/>
	public ITreelikeScheme Forbid(RightType right)
	{
		return SetRight(right, RightStateAdvanced.Forbid);
	}

	/// <inheritdoc/>
	public ITreelikeScheme Inherit(RightType right)
	{
		return SetRight(right, RightStateAdvanced.Inherit);
	}

	/// <summary>
	/// Создает новый экземпляр класса <see cref="TreelikeScheme"/>, полностью копия экземпляру класса
	/// </summary>
	/// <returns>Скопированный экземпляр класса <see cref="TreelikeScheme"/></returns>
	public TreelikeScheme Clone()
	{
		var result = new TreelikeScheme(this);

		foreach (var section in _sections.Values.Select(item => new SchemeTreeNode(Id, item)))
		{
			result._sections.Add(section.Id, section);
		}

		foreach (var section in result._sections.Values)
		{
			var parentId = section.ParentId;
			result.AttachNode(parentId, section);
		}

		return result;
	}

	private SchemeTreeNode EditableSection(SchemeSection source)
	{
		return new SchemeTreeNode(Id, source);
	}
}
