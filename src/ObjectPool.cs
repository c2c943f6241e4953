/*
 * Reuses instances last in, first out: obtain pops a freed item when there is one and otherwise
 * calls the overridable newObject, and free pushes an item back.
 */
using System.Collections.Generic;

public class ObjectPool<T> where T : class, new()
{
	protected Stack<T> mStack = new Stack<T>();	

	public ObjectPool()
	{
	}

	public T obtain()
	{
		if (mStack.Count > 0)
		{
			return mStack.Pop();
		}
		return newObject();
	}

	public virtual T newObject()
	{
		return new T();
	}

	public void free(T obj)
	{
		mStack.Push(obj);
	}
}
