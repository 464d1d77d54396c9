// Stand-in for NGUI's BetterList<T>: a list with a public size, indexer, Add, Clear and Sort.
using System;
using System.Collections.Generic;

public class BetterList<T>
{
	public T[] buffer;
	public int size;

	public T this[int i]
	{
		get { return buffer[i]; }
		set { buffer[i] = value; }
	}

	public IEnumerator<T> GetEnumerator()
	{
		for (int i = 0; i < size; ++i) yield return buffer[i];
	}

	public void Add(T item)
	{
		if (buffer == null || size == buffer.Length) Array.Resize(ref buffer, buffer == null ? 32 : buffer.Length * 2);
		buffer[size++] = item;
	}

	public void Clear()
	{
		size = 0;
	}

	public void Sort(Comparison<T> comparer)
	{
		if (size > 1) Array.Sort(buffer, 0, size, Comparer<T>.Create(comparer));
	}
}
