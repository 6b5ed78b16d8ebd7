using System.Collections.Generic;

namespace SSList
{
    /// <summary>
    /// A pool of T: Pop hands out a free element (made when none is free), and ClearAllBusy hands
    /// every busy one back, keeping its object for reuse.
    /// </summary>
    public class SList<T> where T : new()
    {
        private List<Element<T>> m_busy = new List<Element<T>>();
        private Stack<Element<T>> m_free = new Stack<Element<T>>();

        public Element<T> Pop()
        {
            Element<T> element = m_free.Count > 0 ? m_free.Pop() : new Element<T>(new T());
            m_busy.Add(element);
            return element;
        }

        /// <summary>
        /// The busy elements, in the order they were popped.
        /// </summary>
        public ListSeek<T> GetGlobalBusyListSeek()
        {
            return new ListSeek<T>(m_busy.ToArray());
        }

        public void ClearAllBusy()
        {
            foreach (Element<T> element in m_busy)
            {
                m_free.Push(element);
            }
            m_busy.Clear();
        }
    }

    public class Element<T>
    {
        public T baseElement;

        public Element(T value)
        {
            baseElement = value;
        }
    }

    public class ListSeek<T>
    {
        private Element<T>[] m_elements;
        private int m_next;

        public ListSeek(Element<T>[] elements)
        {
            m_elements = elements;
        }

        /// <summary>
        /// The next element, or null at the end.
        /// </summary>
        public Element<T> GetNextElement()
        {
            return m_next < m_elements.Length ? m_elements[m_next++] : null;
        }
    }
}
