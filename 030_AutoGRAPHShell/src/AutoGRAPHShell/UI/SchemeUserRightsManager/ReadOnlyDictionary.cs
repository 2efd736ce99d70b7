/*
 * Exposes an existing IDictionary through IReadOnlyDictionary without copying it. Every member
 * forwards straight to the wrapped instance, so changes made later through the original reference
 * show up here at once. Only read operations are offered, and nothing in the wrapper adds, removes
 * or replaces entries.
 */
using System.Collections;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    /// <summary>
    /// Словарь только для чтения поверх заданного словаря
    /// </summary>
    public class ReadOnlyDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>, IEnumerable
    {
        /// <summary>
        /// Held by reference, not copied. The constructor does not check it for null, so a null
        /// argument fails on the first member call instead.
        /// </summary>
        private readonly IDictionary<TKey, TValue> dictionary;

        public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
        {
            this.dictionary = dictionary;
        }

        public bool ContainsKey(TKey key)
        {
            return dictionary.ContainsKey(key);
        }

        public IEnumerable<TKey> Keys
        {
            get { return dictionary.Keys; }
        }

        public IEnumerable<TValue> Values
        {
            get { return dictionary.Values; }
        }

        public int Count
        {
            get { return dictionary.Count; }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return dictionary.TryGetValue(key, out value);
        }

        public TValue this[TKey key]
        {
            get { return dictionary[key]; }
        }

        /// <summary>
        /// IReadOnlyDictionary does not require Contains or CopyTo. They pass through to the
        /// wrapped dictionary's ICollection members and compare whole key-value pairs.
        /// </summary>
        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return dictionary.Contains(item);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            dictionary.CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return dictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return dictionary.GetEnumerator();
        }
    }
}
