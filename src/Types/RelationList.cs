using System;
using System.Collections;
using System.Collections.Generic;

namespace Brimeto.Types
{
    /// <summary>
    /// List wrapper that keeps each ICollectableBase child's Parent pointing at the owner while it
    /// is in the list, and clears it on removal.
    /// </summary>
    internal class RelationList<T> : IList<T> where T : class
    {
        #region Constructors

        /// <summary>
        /// The parent given here is assigned to every item added later; a null parent leaves
        /// children with a null Parent.
        /// </summary>
        public RelationList(ICollectableBase parent)
        {
            this.parent = parent;
            theList = new List<T>();
        }

        public RelationList(ICollectableBase parent, IEnumerable<T> collection)
        {
            this.parent = parent;
            theList = new List<T>(collection);
            foreach (T item in theList)
            {
                SetParent(item);
            }
        }

        public RelationList(ICollectableBase parent, Int32 capacity)
        {
            this.parent = parent;
            theList = new List<T>(capacity);
        }

        #endregion

        /// <summary>
        ///   Sets the children Parent to null
        /// </summary>
        protected void ClearParent(T item)
        {
            // Items that do not implement ICollectableBase are stored but their parent links are
            // left untouched.
            if (item == null)
            {
                return;
            }

            var temp = item as ICollectableBase;
            if (temp != null)
            {
                temp.Parent = null;
            }
        }

        /// <summary>
        ///   Sets the children Parent to parent
        /// </summary>
        protected void SetParent(T item)
        {
            if (item == null)
            {
                return;
            }

            var temp = item as ICollectableBase;
            if (temp != null)
            {
                temp.Parent = this.parent;
            }
        }

        public virtual void Sort(IComparer<T> comparer)
        {
            // Sorting changes only the order, so parent links are unaffected.
            theList.Sort(0, theList.Count, comparer);
        }

        public virtual void Sort(Int32 index, Int32 count, IComparer<T> comparer)
        {
            theList.Sort(index, count, comparer);
        }

        /// <summary>
        ///   Performs the FromMap on all the children within the collection.
        /// </summary>
        /// <param name="refresh"> </param>
        public virtual void Refresh(Refreshed refresh)
        {
            if (theList == null || theList.Count == 0)
            {
                return;
            }

            // call FromMap on every element within the collection
            if (refresh != null)
            {
                foreach (T item in theList)
                {
                    refresh(this, item);
                }
            }
        }

        /// <summary>
        ///   Can be used to add an item to the appropriate collection
        /// </summary>
        /// <param name="item"> </param>
        /// <param name="modifier"> </param>
        public virtual void Add(T item, InsertModifier modifier)
        {
            // The item is in the list before the modifier runs, so the callback can see it in its
            // position.
            theList.Add(item);

            SetParent(item);

            if (modifier != null)
            {
                modifier(this, item);
            }
        }

        /// <summary>
        ///   Can be used to add an item to the appropriate collection
        /// </summary>
        /// <param name="collection"> </param>
        /// <param name="modifier"> </param>
        public virtual void AddRange(IEnumerable<T> collection, InsertModifier modifier)
        {
            // The collection is enumerated twice, so a one-shot enumerable would be added but get
            // no parent links or callbacks.
            theList.AddRange(collection);
            foreach (var item in collection)
            {
                SetParent(item);

                if (modifier != null)
                {
                    modifier(this, item);
                }
            }
        }

        /// <summary>
        ///   Can be used to insert a item to the appropriate collection
        /// </summary>
        /// <param name="index"> </param>
        /// <param name="item"> </param>
        /// <param name="modifier"> </param>
        public virtual void Insert(Int32 index, T item, InsertModifier modifier)
        {
            theList.Insert(index, item);

            SetParent(item);

            if (modifier != null)
            {
                modifier(this, item);
            }
        }

        /// <summary>
        ///   Can be used to insert a item to the appropriate collection
        /// </summary>
        /// <param name="index"> </param>
        /// <param name="collection"> </param>
        /// <param name="modifier"> </param>
        public virtual void InsertRange(Int32 index, IEnumerable<T> collection, InsertModifier modifier)
        {
            theList.InsertRange(index, collection);

            foreach (var item in collection)
            {
                SetParent(item);

                if (modifier != null)
                {
                    modifier(this, item);
                }
            }
        }

        /// <summary>
        ///   Removes a single item from the appropriate collection and clears the parent.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public virtual bool Remove(T item)
        {
            // The parent is cleared even when the item was not in the list.
            bool retVal = theList.Remove(item);

            ClearParent(item);

            return retVal;
        }

        /// <summary>
        ///   Removes all item matching the condition and clears the parent.
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        public virtual Int32 RemoveAll(Predicate<T> match)
        {
            // Matches are collected before removal so their parents can still be cleared
            // afterward.
            List<T> matches = theList.FindAll(match);

            int retVal = theList.RemoveAll(match);

            foreach (T item in matches)
            {
                ClearParent(item);
            }

            return retVal;
        }

        /// <summary>
        ///   Removes an item at an index from the appropriate collection and clears the parent.
        /// </summary>
        /// <param name="index"></param>
        public virtual void RemoveAt(Int32 index)
        {
            // The item is read before removal because the index no longer refers to it afterward.
            T item = theList[index];

            theList.RemoveAt(index);
            ClearParent(item);
        }

        /// <summary>
        ///   Removes a range of items at an index from the appropriate collection and clears the parent.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        public virtual void RemoveRange(Int32 index, Int32 count)
        {
            // GetRange validates index and count and throws before anything is removed.
            List<T> matches = theList.GetRange(index, count);

            theList.RemoveRange(index, count);

            foreach (T item in matches)
            {
                ClearParent(item);
            }
        }

        /// <summary>
        ///   Returns the internal array
        /// </summary>
        /// <returns></returns>
        public virtual T[] ToArray()
        {
            return theList.ToArray();
        }
        #region IList<T>

        public void Add(T item)
        {
            Add(item, null);
        }

        /// <summary>
        /// Unlike the Remove methods, Clear leaves each child's Parent pointing at this owner.
        /// </summary>
        public void Clear()
        {
            theList.Clear();
        }

        public bool Contains(T item)
        {
            return theList.Contains(item);
        }

        public void CopyTo(T[] array, Int32 arrayIndex)
        {
            theList.CopyTo(array, arrayIndex);
        }

        public Int32 Count
        {
            get { return theList.Count; }
        }

        public Boolean IsReadOnly
        {
            get { return ((IList<T>)theList).IsReadOnly; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return theList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return theList.GetEnumerator();
        }

        public Int32 IndexOf(T item)
        {
            return theList.IndexOf(item);
        }

        public void Insert(Int32 index, T item)
        {
            Insert(index, item, null);
        }

        /// <summary>
        ///   Gets/sets the item at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public T this[Int32 index]
        {
            get { return theList[index]; }
            // The replaced item keeps its Parent link; only the new value gets the owner assigned.
            set
            {
                theList[index] = value;
                SetParent(value);
            }
        }

        #endregion

        #region Delegates

        /// <summary>
        ///   used by the Refresh method to allow the owner to refresh its children
        /// </summary>
        /// <param name="sender"> the RelationList that is currently being refreshed </param>
        /// <param name="item"> The child being refreshed. </param>
        /// <remarks>
        ///   The owner is obliged to call the FromMap method on the object.
        /// </remarks>
        internal delegate void Refreshed(object sender, object item);


        /// <summary>
        ///   Used by a ParentObject to customize the handling of the child's data
        ///   during insert operations.
        /// </summary>
        /// <param name="sender"> the ParentObject which owns the referenced array </param>
        /// <param name="item"> The item in question. </param>
        /// <remarks>
        ///   The owner should only perform those steps which are necessary WRT to
        ///   settings in the map, not the map themselves.
        /// </remarks>
        internal delegate void InsertModifier(object sender, object item);

        #endregion

        #region Attributes

        protected ICollectableBase parent;
        protected List<T> theList = null;

        #endregion
    } // RelationList<T>
}
