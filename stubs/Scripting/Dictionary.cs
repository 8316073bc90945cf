// Stands in for the Dictionary coclass of the COM Scripting Runtime library (scrrun.dll).
// No COM here: a managed dictionary that keeps insertion order, as the COM one does.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Scripting
{
    /// <summary>
    /// Key/item pairs; enumerating yields the keys in insertion order.
    /// </summary>
    public class Dictionary : IEnumerable
    {
        private readonly List<object> _keys = new List<object>();
        private Dictionary<object, object> _items = new Dictionary<object, object>(new KeyComparer(CompareMethod.BinaryCompare));
        private CompareMethod _compareMode = CompareMethod.BinaryCompare;

        /// <summary>
        /// How string keys are compared. As with the COM object, it can be changed only while the dictionary is empty.
        /// </summary>
        public CompareMethod CompareMode
        {
            get { return _compareMode; }
            set
            {
                if (_keys.Count > 0)
                    throw new InvalidOperationException("CompareMode can be set only on an empty Dictionary.");
                _compareMode = value;
                _items = new Dictionary<object, object>(new KeyComparer(value));
            }
        }

        /// <summary>
        /// Gets the item of a key (null when the key is absent, as a VARIANT Empty), or sets it, adding the key when absent.
        /// </summary>
        public object this[object Key]
        {
            get
            {
                object value;
                return _items.TryGetValue(Key, out value) ? value : null;
            }
            set
            {
                if (!_items.ContainsKey(Key))
                    _keys.Add(Key);
                _items[Key] = value;
            }
        }

        /// <summary>
        /// Adds a key and its item; a key that is already there is an error, as with the COM object.
        /// </summary>
        public void Add(ref object Key, ref object Item)
        {
            if (_items.ContainsKey(Key))
                throw new ArgumentException("This key is already associated with an element of this collection.");
            _items.Add(Key, Item);
            _keys.Add(Key);
        }

        public void Remove(object Key)
        {
            if (!_items.ContainsKey(Key))
                throw new KeyNotFoundException("Element not found.");
            _items.Remove(Key);
            var comparer = _items.Comparer;
            _keys.RemoveAll(k => comparer.Equals(k, Key));
        }

        public IEnumerator GetEnumerator()
        {
            return _keys.ToArray().GetEnumerator();
        }

        private sealed class KeyComparer : IEqualityComparer<object>
        {
            private readonly StringComparer _strings;

            public KeyComparer(CompareMethod mode)
            {
                _strings = mode == CompareMethod.BinaryCompare ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;
            }

            public new bool Equals(object x, object y)
            {
                var sx = x as string;
                var sy = y as string;
                if (sx != null && sy != null)
                    return _strings.Equals(sx, sy);
                return object.Equals(x, y);
            }

            public int GetHashCode(object obj)
            {
                if (obj == null)
                    return 0;
                var s = obj as string;
                return s != null ? _strings.GetHashCode(s) : obj.GetHashCode();
            }
        }
    }
}
