/*
 * Tracks whether a list of UserRight has changed since the last ResetDirty, so whoever holds it
 * can tell when edits are pending. Reads and lookups go straight to the inner list. Each mutating
 * member first changes that list and then sets IsDirty, so a call that throws, such as one with an
 * out-of-range index, leaves the flag as it was.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ServerProtocol.Universal;


/// <summary>
/// IList wrapper that sets IsDirty on every Add, Insert, Remove, RemoveAt, Clear and indexer
/// set, until ResetDirty.
/// </summary>
class UserRightList : IList<UserRight>
{
	readonly List<UserRight> _rights;

	public bool IsDirty { get; private set; }

	public UserRightList()
	{
		_rights = new List<UserRight>();
	}
	public UserRightList(List<UserRight> rights)
	{
		// Keeps the given list itself, so edits made directly on it elsewhere show up here without
		// setting IsDirty.
		_rights = rights;
	}
	public UserRightList(IEnumerable<UserRight> rights)
	{
		_rights = rights.ToList();
	}

	public void ResetDirty()
	{
		IsDirty = false;
	}


	#region ICollection and IList Support

	public UserRight this[int index]
	{
		get { return _rights[index]; }
		set { _rights[index] = value; IsDirty = true; }
	}

	public int Count
	{
		get { return _rights.Count; }
	}

	public bool IsReadOnly
	{
		get { return ((IList<UserRight>) _rights).IsReadOnly; }
	}

	public IEnumerator<UserRight> GetEnumerator()
	{
		return _rights.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return ((IEnumerable) _rights).GetEnumerator();
	}

	public bool Contains(UserRight item)
	{
		return _rights.Contains(item);
	}

	public void CopyTo(UserRight[] array, int arrayIndex)
	{
		_rights.CopyTo(array, arrayIndex);
	}

	public int IndexOf(UserRight item)
	{
		return _rights.IndexOf(item);
	}

	public void Add(UserRight item)
	{
		_rights.Add(item);
		IsDirty = true;
	}

	public void Insert(int index, UserRight item)
	{
		_rights.Insert(index, item);
		IsDirty = true;
	}

	public bool Remove(UserRight item)
	{
		var removed = _rights.Remove(item);

		// A missing item returns false and leaves IsDirty untouched.
		if(removed == true)
			IsDirty = true;

		return removed;
	}

	public void RemoveAt(int index)
	{
		_rights.RemoveAt(index);
		IsDirty = true;
	}

	public void Clear()
	{
		_rights.Clear();
		// Sets IsDirty even when the list was already empty.
		IsDirty = true;
	}
	#endregion ICollection and IList Support
}
