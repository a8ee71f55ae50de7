// Stand-in for the DotNetBar ribbon library: the list of an item's sub-items.
using System;
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// The sub-items of a ribbon item, of a ribbon bar or of the ribbon; the owner is told of each
    /// added item so that it can show it.
    /// </summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly Action<BaseItem> added;

        public SubItemsCollection(Action<BaseItem> added)
        {
            this.added = added;
        }

        public void AddRange(params BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            added(item);
        }
    }
}
