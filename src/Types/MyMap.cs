using System.Collections.Generic;

namespace Brimeto.Types
{
    /// <summary>
    ///   a Map with generic keys and values.  Incorporated some convenience methods
    /// </summary>
    internal class MyMap<TKey, TValue> : Dictionary<TKey, TValue>
        where TValue : class
    {
        public MyMap()
        {
        }

        /// <summary>
        /// Copies the entries of the given dictionary.
        /// </summary>
        public MyMap(IDictionary<TKey, TValue> dictionary) : base(dictionary)
        {
        }

        public MyMap(IEqualityComparer<TKey> comparer) : base(comparer)
        {
        }

        public MyMap(int capacity) : base(capacity)
        {
        }

        public MyMap(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer) : base(dictionary, comparer)
        {
        }

        public MyMap(int capacity, IEqualityComparer<TKey> comparer) : base(capacity, comparer)
        {
        }

        /// <summary>
        ///   Atdd or Update the value for the given key
        /// </summary>
        /// <param name="key"> </param>
        /// <param name="value"> </param>
        /// <returns> true if the value is added or replaced, false otherwise. </returns>
        public bool AddOrAssign(TKey key, TValue value)
        {
            return AddOrAssign(key, value, true);
        }

        /// <summary>
        ///   Atdd or Update the value for the given key
        /// </summary>
        /// <param name="key"> </param>
        /// <param name="value"> </param>
        /// <param name="replace"> If true, the value will be replaced if the key exists </param>
        /// <returns> true if the value is added or replaced, false otherwise. </returns>
        public bool AddOrAssign(TKey key, TValue value, bool replace)
        {
            if (ContainsKey(key))
            {
                if (replace)
                {
                    this[key] = value;
                    return true;
                }
            }
            else
            {
                Add(key, value);
                return true;
            }
            return false;
        }

        /// <summary>
        ///   Removes the value with the specified key from the MyMap
        /// </summary>
        /// <param name="key">The key of the element to remove.</param>
        /// <returns>
        ///   true if the element is successfully found and removed; otherwise, false.
        ///   This method returns false if key is not found in the MyMap.
        /// </returns>
        public new bool Remove(TKey key)
        {
            return base.Remove(key);
        }
    }
}
