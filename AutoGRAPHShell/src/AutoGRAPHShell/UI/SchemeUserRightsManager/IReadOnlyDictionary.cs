/*
 * Read-only dictionary contract declared in this namespace. Inside the namespace it takes
 * precedence over the generic library interface of the same name, and it extends only non-generic
 * IEnumerable.
 */
using System.Collections;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public interface IReadOnlyDictionary<TKey, TValue> : IEnumerable
    {
        bool ContainsKey(TKey key);
        ICollection<TKey> Keys { get; }
        ICollection<TValue> Values { get; }
        int Count { get; }
        bool TryGetValue(TKey key, out TValue value);
        TValue this[TKey key] { get; }
        bool Contains(KeyValuePair<TKey, TValue> item);
        void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex);
        /// <summary>
        /// The new modifier hides the non-generic GetEnumerator, so foreach over this static type
        /// yields KeyValuePair items instead of objects.
        /// </summary>
        new IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator();
    }
}
