/*
 * Wraps a List with only add, clear, count and read by index, so callers cannot insert, remove or
 * replace single items.
 */
using System.Collections.Generic;


namespace Common
{
    public class SimpleList<T>
    {
        private readonly List<T> items = new List<T>();


        public int Count =>
            items.Count;

        public T this[int index] =>
            items[index];


        public void Add(T item)
        {
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
