/*
 * Declares the metadata kept for a reflected member, the delegate shapes for making JSON wrappers
 * and for converting values on import and export, and an enum of condition names.
 */
namespace LitJson
{
	using System;
	using System.Reflection;

	internal struct PropertyMetadata
	{
		public MemberInfo Info;
		public bool IsField;
		public Type Type;
	}

	public delegate IJsonWrapper WrapperFactory();
	internal delegate Object ImporterFunc(Object input);
	internal delegate void ExporterFunc(Object obj, JsonWriter writer);
	public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
	public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

	internal enum Condition
	{
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
