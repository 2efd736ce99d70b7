/*
 * Exposes an existing IDictionary through IReadOnlyDictionary without copying it. Every member
 * forwards straight to the wrapped instance, so changes made later through the original dictionary
 * show up here at once in counts, lookups and enumeration.
 */
using System.Collections;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public class ReadOnlyDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
    {
        private readonly System.Collections.Generic.IDictionary<TKey, TValue> _dictionary;

        public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
        {
            // There is no null check: a null argument is stored, and the first member call then
            // throws NullReferenceException.
            _dictionary = dictionary;
        }

        public bool ContainsKey(TKey key)
        {
            return _dictionary.ContainsKey(key);
        }

        public ICollection<TKey> Keys
        {
            get { return _dictionary.Keys; }
        }

        public ICollection<TValue> Values
        {
            get { return _dictionary.Values; }
        }

        public int Count
        {
            get { return _dictionary.Count; }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _dictionary.TryGetValue(key, out value);
        }

        public TValue this[TKey key]
        {
            // A missing key behaves as it does in the wrapped dictionary's own indexer; use
            // TryGetValue to test for a key without that outcome.
            get { return _dictionary[key]; }
        }

        #region IReadOnlyCollection Members Implementation
        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return _dictionary.Contains(item);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            _dictionary.CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return _dictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _dictionary.GetEnumerator();
        }
        #endregion
    }
}
