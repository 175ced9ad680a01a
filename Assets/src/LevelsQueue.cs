/*
 * Holds level numbers first-in, first-out, with a count that each adding or removing method
 * updates alongside the queue.
 */
using System.Collections.Generic;
using System.Linq;

public class LevelsQueue
{
	private Queue<int> levels = new Queue<int>();

	private int count;

	public bool Empty()
	{
		return count == 0;
	}

	public int Get()
	{
		return levels.Peek();
	}

	public bool Put(int level)
	{
		levels.Enqueue(level);
		count++;
		return true;
	}

	internal int Dequeue()
	{
		count--;
		return levels.Dequeue();
	}

	public int[] ToArray()
	{
		return levels.ToArray();
	}

	public void AddFirst(int elem)
	{
		// Rebuilds the queue with elem first, because Queue has no front insert.
		levels = new Queue<int>(new[] { elem }.Concat(levels));
		count++;
	}

	public int Count
	{
		get
		{
			return count;
		}
	}

	public void Clear()
	{
		levels.Clear();
		count = 0;
	}
}
