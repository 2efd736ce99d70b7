/*
 * Wraps a list of UserRight behind IList and tracks whether it changed. Reads go straight to the
 * inner list. Each mutating call sets IsModified after the inner list succeeds, and AcceptChanges
 * clears it again, for example after saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal;
// ReSharper disable once CheckNamespace

/// <summary>
/// Обертка 
/// </summary>
class UserRightList : IList<UserRight>
{
    /// <summary>
    /// Флаг изменения 
    /// </summary>
    public bool IsModified { get; private set; } = false;
    /// <summary>
    /// The list every member forwards to; the constructor decides whether it is shared with the
    /// caller or a private copy.
    /// </summary>
    private readonly List<UserRight> _list;
    /// <summary>
    /// Обертка 
    /// </summary>
    public UserRightList()
    {
        _list = new List<UserRight>();
    }
    /// <summary>
    /// Обертка 
    /// </summary>
    /// <param name="list"></param>
    public UserRightList(List<UserRight> list)
    {
        // Keeps the caller's list by reference, so edits made to it directly change this wrapper's
        // contents without setting IsModified.
        _list = list;
    }
    /// <summary>
    /// Обертка 
    /// </summary>
    /// <param name="list"></param>
    public UserRightList(IEnumerable<UserRight> list)
    {
        // ToList copies the items, so later edits to the source sequence do not reach this
        // wrapper.
        _list = list.ToList();
    }
    /// <summary>
    /// Обертка 
    /// </summary>
    public void AcceptChanges()
    {
        IsModified = false;
    }


    /// <inheritdoc />
    public UserRight this[int index]
    {
        get => _list[index];
        // Replacing an entry through the indexer sets IsModified.
        set
        {
            _list[index] = value;
            // Set even when the new value equals the old one.
            IsModified = true;
        }
    }
    /// <inheritdoc />
    public int Count => _list.Count;
    /// <inheritdoc />
    public bool IsReadOnly => ((IList<UserRight>) _list).IsReadOnly;

    /// <inheritdoc />
    public IEnumerator<UserRight> GetEnumerator()
    {
        return _list.GetEnumerator();
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((IEnumerable)_list).GetEnumerator();
    }
    /// <inheritdoc />
    public bool Contains(UserRight item)
    {
        return _list.Contains(item);
    }
    /// <inheritdoc />
    public void CopyTo(UserRight[] array, int arrayIndex)
    {
        _list.CopyTo(array, arrayIndex);
    }
    /// <inheritdoc />
    public int IndexOf(UserRight item)
    {
        return _list.IndexOf(item);
    }
    /// <inheritdoc />
    public void Add(UserRight item)
    {
        _list.Add(item);
        // If the inner call throws, as Insert does for an out-of-range index, the flag is left
        // unchanged.
        IsModified = true;
    }
    /// <inheritdoc />
    public void Insert(int index, UserRight item)
    {
        _list.Insert(index, item);
        IsModified = true;
    }
    /// <inheritdoc />
    public bool Remove(UserRight item)
    {
        var removeResult = _list.Remove(item);
        // An item that is not present leaves the flag as it was: on a fresh list, Remove returns
        // false and IsModified stays false.
        if (removeResult)
        {
            IsModified = true;
        }
        return removeResult;
    }
    /// <inheritdoc />
    public void RemoveAt(int index)
    {
        _list.RemoveAt(index);
        IsModified = true;
    }
    /// <inheritdoc />
    public void Clear()
    {
        _list.Clear();
        // Set even when the list was already empty.
        IsModified = true;
    }
}
