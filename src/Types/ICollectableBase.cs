/*
 * Contract for tree nodes with a settable Parent. GetNameStack fills a string stack under
 * ResolveOptions and returns an int, and ChildModified reports child changes.
 */
using System.Collections.Generic;

namespace Brimeto.Types
{
    internal interface ICollectableBase
    {
        ICollectableBase Parent { get; set; }

        object TheObject { get; }

        string PascalName { get; }

        int GetNameStack(ref Stack<string> stack, ResolveOptions opts);

        void ChildModified();
    }
}
