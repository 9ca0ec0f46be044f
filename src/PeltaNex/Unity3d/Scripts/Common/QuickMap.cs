/*
 * Stores class references under int keys; Remove blanks the slot and keeps its key, and the next
 * Add hands that key out again, last freed first, before the list grows.
 */
using System.Collections.Generic;


namespace Common
{
    public class QuickMap<T> where T : class
    {
        private readonly List<T> items = new List<T>();
        private readonly Stack<int> freeKeys = new Stack<int>();


        /// <summary>
        /// Includes blanked slots, so it counts keys handed out, not items held.
        /// </summary>
        public int Count =>
            items.Count;


        public int Add(T item)
        {
            if (freeKeys.Count == 0)
            {
                items.Add(item);
                return items.Count - 1;
            }

            var key = freeKeys.Pop();
            items[key] = item;
            return key;
        }

        public void Remove(int key)
        {
            items[key] = null;
            freeKeys.Push(key);
        }

        public T Get(int key) =>
            items[key];
    }
}
