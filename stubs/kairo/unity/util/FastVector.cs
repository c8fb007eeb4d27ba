// Stand-in for the kairo framework's vector classes (outside code): java.util.Vector-like lists over List<T>.
using System.Collections.Generic;

namespace kairo.unity.util
{
	public class FastVector
	{
		private List<object> list_ = new List<object>();

		public void RemoveAllElements()
		{
			list_.Clear();
		}
	}

	public class FastVector<T>
	{
		private List<T> list_ = new List<T>();

		public void Add(T item)
		{
			list_.Add(item);
		}

		public int Size()
		{
			return list_.Count;
		}

		public T ElementAt(int index)
		{
			return list_[index];
		}

		public void RemoveElementAt(int index)
		{
			list_.RemoveAt(index);
		}

		public bool RemoveElement(T item)
		{
			return list_.Remove(item);
		}

		// Empties the list and keeps its capacity.
		public void RemoveAllElementsKeep()
		{
			list_.Clear();
		}

		public bool Contains(T item)
		{
			return list_.Contains(item);
		}
	}
}
