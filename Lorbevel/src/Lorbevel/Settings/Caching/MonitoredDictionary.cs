using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorbevel.Settings.Caching
{
    /// <summary>
    /// Provides a dictionary implementation so that the KeyNotFound event can be triggered when a key is not found.
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    public sealed class EventedDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        /// <summary>
        /// Initializes a new instance of the EventedDictionary class that is empty, has the specified initial capacity, and uses the specified equality comparer for the key type.
        /// </summary>
        /// <param name="capacity">The initial number of elements that the EventedDictionary can contain.</param>
        /// <param name="comparer">The IEqualityComparer implementation to use when comparing keys, or null to use the default EqualityComparer for the type of the key.</param>
        public EventedDictionary(int capacity, IEqualityComparer<TKey> comparer) : base(capacity, comparer) { }
        /// <summary>
        /// Initializes a new instance of the EventedDictionary class that is empty, has the specified initial capacity, and uses the default equality comparer for the key type.
        /// </summary>
        /// <param name="capacity">The initial number of elements that the EventedDictionary can contain.</param>
        public EventedDictionary(int capacity) : base(capacity) { }
        /// <summary>
        /// Initializes a new instance of the EventedDictionary class that is empty, has the default initial capacity, and uses the default equality comparer for the key type.
        /// </summary>
        public EventedDictionary() : base() { }
        /// <summary>
        /// Initializes a new instance of the EventedDictionary class that contains elements copied from the specified IDictionary and uses the default equality comparer for the key type.
        /// </summary>
        /// <param name="dictionary">The IDictionary whose elements are copied to the new EventedDictionary.</param>
        public EventedDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary) { }
        /// <summary>
        /// Initializes a new instance of the EventedDictionary class that is empty, has the default initial capacity, and uses the specified equality comparer for the key type.
        /// </summary>
        /// <param name="comparer">The IEqualityComparer implementation to use when comparing keys, or null to use the default EqualityComparer for the type of the key.</param>
        public EventedDictionary(IEqualityComparer<TKey> comparer) : base(comparer) { }
        /// <summary>
        /// Initializes a new instance of the EventedDictionary class that contains elements copied from the specified IDictionary and uses the specified equality comparer for the key type.
        /// </summary>
        /// <param name="dictionary">The IDictionary whose elements are copied to the new EventedDictionary.</param>
        /// <param name="comparer">The IEqualityComparer implementation to use when comparing keys, or null to use the default EqualityComparer for the type of the key.</param>
        public EventedDictionary(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer) : base(dictionary, comparer) { }


        /// <summary>
        /// Occurs when a key is not found in the EventedDictionary. 
        /// </summary>
        public EventHandler<KeyNotFoundEventArgs<TKey>> KeyNotFound;

        /// <summary>
        /// Gets or sets the value associated with the specified key.
        /// </summary>
        /// <param name="index">The key of the value to get or set.</param>
        /// <returns></returns>
        public new TValue this[TKey index]
        {
            // A missing key never throws here, unlike the base indexer; the getter returns
            // default(TValue) after raising KeyNotFound, so callers cannot tell a missing key from
            // a stored default value.
            get
            {
                // The key is looked up again after the handler runs only by the caller; this
                // getter returns default even if a handler added the key during the event.
                if (ContainsKey(index))
                    return base[index];
                // The handler list is read twice, so another thread removing the last handler
                // between the check and the call could cause a null reference.
                if (KeyNotFound != null)
                    KeyNotFound(this, new KeyNotFoundEventArgs<TKey>(index));
                return default(TValue);
            }
            set
            {
                // Setting never raises KeyNotFound; it adds or overwrites through the base
                // indexer.
                base[index] = value;
            }
        }
    }

    /// <summary>
    /// Provides data for the KeyNotFound event.
    /// </summary>
    public class KeyNotFoundEventArgs<TKey> : EventArgs
    {
        /// <summary>
        /// Represents the key of the value to get.
        /// </summary>
        public TKey Key { get; set; }
        /// <summary>
        /// Initializes the arguments for a key that was not found.
        /// </summary>
        /// <param name="key">The key that was not found.</param>
        public KeyNotFoundEventArgs(TKey key)
        {
            // The key is stored as given, including null for reference-type keys.
            this.Key = key;
        }
    }
}
