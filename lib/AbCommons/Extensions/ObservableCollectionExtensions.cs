using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AbCommons.Extensions
{
    /// <summary>
    /// Brings a bound collection in line with a new list in place, so the view keeps its items,
    /// selection and scroll position instead of being rebuilt from a new collection.
    /// </summary>
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Afterwards the collection holds exactly the items of newItems in their order: items no
        /// longer listed are removed, items still listed are moved into place, new items are
        /// inserted. Items are compared with their own Equals.
        /// </summary>
        public static void UpdateList<T>(this ObservableCollection<T> collection, IEnumerable<T> newItems)
        {
            var target = newItems?.ToList() ?? new List<T>();
            var comparer = EqualityComparer<T>.Default;

            for (var i = collection.Count - 1; i >= 0; i--)
            {
                if (!target.Contains(collection[i], comparer))
                {
                    collection.RemoveAt(i);
                }
            }

            for (var i = 0; i < target.Count; i++)
            {
                if (i < collection.Count && comparer.Equals(collection[i], target[i]))
                {
                    continue;
                }

                var found = -1;
                for (var j = i + 1; j < collection.Count; j++)
                {
                    if (comparer.Equals(collection[j], target[i]))
                    {
                        found = j;
                        break;
                    }
                }

                if (found >= 0)
                {
                    collection.Move(found, i);
                }
                else
                {
                    collection.Insert(i, target[i]);
                }
            }

            // Left over only when an item was listed fewer times than the collection held it.
            while (collection.Count > target.Count)
            {
                collection.RemoveAt(collection.Count - 1);
            }
        }
    }
}
