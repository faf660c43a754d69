// Stand-in for the Unity engine: JSON of public and [SerializeField] fields, handed on to System.Text.Json.
using System;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine;

/// <summary>
/// Unlike Unity, enums are read by name and public properties are filled too.
/// </summary>
public static class JsonUtility
{
	static readonly JsonSerializerOptions options = new JsonSerializerOptions
	{
		IncludeFields = true,
		Converters = { new JsonStringEnumConverter() },
		TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { AddSerializedFields } },
	};

	public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

	public static object FromJson(string json, Type type) { return JsonSerializer.Deserialize(json, type, options); }

	static void AddSerializedFields(JsonTypeInfo info)
	{
		if (info.Kind != JsonTypeInfoKind.Object) return;
		for (Type t = info.Type; t != null; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (f.IsDefined(typeof(SerializeField)))
				{
					JsonPropertyInfo property = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
					property.Get = f.GetValue;
					property.Set = f.SetValue;
					info.Properties.Add(property);
				}
	}
}
