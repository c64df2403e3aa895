using System.Collections.Generic;

namespace GoogleClean.Controls.CSB
{
    /// <summary>
    /// A node of a tree that LINQ queries can walk: its children and its parent.
    /// </summary>
    public interface ILinqTree<T>
    {
        IEnumerable<T> Children();

        T Parent { get; }
    }
}
