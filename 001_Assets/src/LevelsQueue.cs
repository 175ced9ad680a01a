using System.Collections.Generic;

public class LevelsQueue
{
	/// <summary>
	/// Upcoming level numbers; Queue&lt;int&gt; hands them out first in, first out.
	/// </summary>
	private Queue<int> levels;

	/// <summary>
	/// Count held apart from the queue itself, so any code that changes levels must keep it in
	/// step.
	/// </summary>
	private int count;

	public bool Empty()
	{
		return default(bool);
	}

	public int Get()
	{
		return default(int);
	}

	public bool Put(int level)
	{
		return default(bool);
	}

	internal int Dequeue()
	{
		return default(int);
	}

	public int[] ToArray()
	{
		return default(int[]);
	}

	public void AddFirst(int elem)
	{
	}

	public int Count
	{
		get
		{
			return default(int);
		}
	}

	public void Clear()
	{
	}
}
