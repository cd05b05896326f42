// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), used so the add-in can
// run without Outlook. Outlook's collections count from 1, and so does this one.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public abstract class OneBasedCollection<T> : IEnumerable
    {
        private readonly List<T> _items = new List<T>();

        public int Count => _items.Count;

        public T this[int index] => _items[index - 1];

        public T Add(T item)
        {
            _items.Add(item);
            return item;
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }
}
