// Stand-in for UnityScript's dynamic Array, as the scripts use it.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly ArrayList items = new ArrayList();

		public int length => items.Count;
		public int Count => items.Count;

		public object this[int index]
		{
			get => items[index];
			set => items[index] = value;
		}

		public int push(object value) => items.Add(value) + 1;
		public void Add(object value) => items.Add(value);

		public object pop()
		{
			var last = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			return last;
		}

		public object shift()
		{
			var first = items[0];
			items.RemoveAt(0);
			return first;
		}

		public object Shift() => shift();
		public void RemoveAt(int index) => items.RemoveAt(index);
		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}
}
