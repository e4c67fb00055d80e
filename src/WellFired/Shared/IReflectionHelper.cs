/*
 * Declares the type questions an implementer answers: kind and assignability tests on a Type, and
 * lookup of its property, method or field by name.
 */
using System;
using System.Reflection;

namespace WellFired.Shared
{
	/// <summary>
	/// The type questions that ReflectionHelper answers.
	/// </summary>
	public interface IReflectionHelper
	{
		bool IsAssignableFrom(Type first, Type second);
		bool IsEnum(Type type);
		PropertyInfo GetProperty(Type type, string name);
		MethodInfo GetMethod(Type type, string name);
		FieldInfo GetField(Type type, string name);
		bool IsValueType(Type type);
	}
}
