/*
 * Wraps System.Reflection queries behind the IReflectionHelper interface, each public method
 * forwarding one call on the given Type.
 */
using System;
using System.Collections;
using System.Reflection;

namespace WellFired.Shared
{
	public class ReflectionHelper : IReflectionHelper
	{
		public bool IsAssignableFrom(Type first, Type second)
		{
			return first.IsAssignableFrom(second);
		}
		
		public bool IsEnum(Type type)
		{
			return type.IsEnum;
		}
		
		/// <summary>
		/// Lazily yields the type, then each ancestor in order, recursing on BaseType until it is
		/// null.
		/// </summary>
		IEnumerable GetBaseTypes(Type type)
		{
			yield return type;
			var baseType = type.BaseType;
			
			if(baseType != null) {
				foreach(var ancestor in GetBaseTypes(baseType)) {
					yield return ancestor;
				}
			}
		}
	
		/// <summary>
		/// Returns null when no public property has that name.
		/// </summary>
		public PropertyInfo GetProperty(Type type, string name)
		{
			return type.GetProperty(name);
		}
		
		public MethodInfo GetMethod(Type type, string name)
		{
			return type.GetMethod(name);
		}
		
		public FieldInfo GetField(Type type, string name)
		{
			return type.GetField(name);
		}

		public bool IsValueType(Type type)
		{
			return type.IsValueType;
		}
	}
}
