/*
 * An empty marker attribute that can only be applied to properties and carries no data.
 */
using System;

namespace Assets.UltimateIsometricToolkit.Scripts.External
{
	[AttributeUsage(AttributeTargets.Property)]
    public class ExposePropertyAttribute : Attribute
	{
	    public ExposePropertyAttribute()
	    {
	       
	    }
	}
}
