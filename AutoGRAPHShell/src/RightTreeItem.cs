using System;
using System.Collections.Generic;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// Элемент дерева прав, связанный с правом и задающий его статус
/// </summary>
internal class RightTreeItem : RightsTreeItemBase
{
    /// <summary>
    /// Конструктор класса
    /// </summary>
    /// <param name="treeObject">Объект дерева</param>
    /// <param name="sourceType">Источник права</param>
    /// <param name="itemId">Id элемента</param>
    /// <param name="sectionType">Тип секции</param>
    /// <param name="parentId">Id родителя</param>
    /// <param name="right">Тип права</param>
    /// <param name="state">Статус права</param>
    /// <param name="isExplicit">Признак явного задания</param>
    public RightTreeItem(TreeUgoObjectAdvBase treeObject, RightSourceType sourceType, Guid itemId, SectionType sectionType, Guid parentId, RightType right, RightState state, bool isExplicit = false)
        : base(treeObject, sourceType, itemId, sectionType, parentId)
    {
        this.Right = right;
        this.State = state;
        this.IsExplicit = isExplicit;
    }

    /// <summary>
    /// Право, с котором связан элемент
    /// </summary>
    public RightType Right { get; private set; }

    /// <summary>
    /// Статус права
    /// </summary>
    public RightState State {get; private set;}

    public override string ToString()
    {
        return string.Format("{0}, Right: {1}, rightState: {2}", base.ToString(), Right, State);
    }
}

/// <summary>
/// Элемент дерева прав, задающий статусы нескольких прав
/// </summary>
internal class RightStatesTreeItem : RightsTreeItemBase
{
    public RightStatesTreeItem(TreeUgoObjectAdvBase treeObject, RightSourceType sourceType, Guid itemId, SectionType sectionType, Guid parentId, bool isExplicit = false)
        : base(treeObject, sourceType, itemId, sectionType, parentId)
    {
        this.RightStates = new Dictionary<RightType, RightState>();
        this.IsExplicit = isExplicit;
    }

    /// <summary>
    /// Статусы прав
    /// </summary>
    public Dictionary<RightType, RightState> RightStates {get; private set;}
}
