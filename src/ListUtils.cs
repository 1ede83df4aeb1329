using System.Collections.Generic;

public static class ListUtils
{
	/// <summary>
	/// Removes the last item of the list and returns it.
	/// </summary>
	public static T Pop<T>(List<T> list)
	{
		T item = list[list.Count - 1];
		list.RemoveAt(list.Count - 1);
		return item;
	}
}
