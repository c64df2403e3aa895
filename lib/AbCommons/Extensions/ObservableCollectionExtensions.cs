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
        /// Afterwards the collection holds the items of newItems in their order: items no longer
        /// listed are removed, items still listed are moved into place, new items are inserted.
        /// </summary>
        public static void UpdateList<T>(this ObservableCollection<T> collection, IEnumerable<T> newItems)
        {
            var target = newItems.ToList();
            foreach (var item in collection.Except(target).ToList())
            {
                collection.Remove(item);
            }

            for (var i = 0; i < target.Count; i++)
            {
                var index = collection.IndexOf(target[i]);
                if (index < 0)
                {
                    collection.Insert(i, target[i]);
                }
                else if (index != i)
                {
                    collection.Move(index, i);
                }
            }
        }
    }
}
