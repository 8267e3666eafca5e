/*
 * Adds a ForEach extension that runs an action on every element of a sequence, in order.
 */
using System;
using System.Collections.Generic;

namespace Assets.UltimateIsometricToolkit.Scripts.External
{
public static class LinqExtensions{

	public static void ForEach<T> (this IEnumerable<T> source, Action<T> action) {
		foreach (T item in source) {
			action(item);   
		}
	}


}
}
