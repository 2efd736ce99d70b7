using System;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// Базовый элемент дерева прав
/// </summary>
internal class RightsTreeItemBase
{
    /// <summary>
    /// Базовый конструктор
    /// </summary>
    /// <param name="treeObject">Объект дерева</param>
    /// <param name="sourceType">Источник права</param>
    /// <param name="itemId">Id элемента</param>
    /// <param name="sectionType">Тип секции</param>
    /// <param name="parentId">Id родителя</param>
    public RightsTreeItemBase(TreeUgoObjectAdvBase treeObject, RightSourceType sourceType, Guid itemId, SectionType sectionType, Guid parentId)
    {
        this.TreeObject = treeObject;
        this.SourceType = sourceType;
        this.ItemId = itemId;
        this.SectionType = sectionType;
        this.ParentId = parentId;
    }

    /// <summary>
    /// Объект дерева
    /// </summary>
    public TreeUgoObjectAdvBase TreeObject { get; private set; }

    /// <summary>
    /// Источник права
    /// </summary>
    public RightSourceType SourceType {get; private set; }

    /// <summary>
    /// Id элемента
    /// </summary>
    public Guid ItemId { get; private set; }

    public SectionType SectionType { get; private set; }

    /// <summary>
    /// Id родителя
    /// </summary>
    public Guid ParentId { get; private set; }

    public bool IsExplicit { get; set; }

    public override string ToString()
    {
        string treeObject = TreeObject == null ? null : TreeObject.ToString();
        return string.Format("Owner: {0}, sourceType: {1}",
            treeObject ?? "NULL", //чтобы не возвращал ошибку, если объект не задали
            SourceType);
    }
}
