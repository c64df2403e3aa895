/*
 * Wraps a DependencyObject so the ILinqTree interface can walk the WPF visual tree: Children
 * lazily yields direct visual children in index order, and Parent returns the visual parent, both
 * read through VisualTreeHelper on each call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace GoogleClean.Controls.CSB
{
    public class VisualTreeAdapter : ILinqTree<DependencyObject>
    {
        private readonly DependencyObject _item;

        public VisualTreeAdapter(DependencyObject item)
        {
            _item = item;
        }

        #region ILinqTree<DependencyObject> Members

        public IEnumerable<DependencyObject> Children()
        {
            // The count is read once, when enumeration first starts.
            int count = VisualTreeHelper.GetChildrenCount(_item);
            for (int i = 0; i < count; i++)
            {
                yield return VisualTreeHelper.GetChild(_item, i);
            }
        }

        public DependencyObject Parent
        {
            get { return VisualTreeHelper.GetParent(_item); }
        }

        #endregion
    }
}
