// Stand-in for Unity's Resources (UnityEngine): an object the host registered under the path, else Resources/<path>.json
// read into the ScriptableObject type that the file names in "$type". A field holding an engine object names it and is
// loaded the same way; art that nobody registered is a blank placeholder of the field's type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		public static Dictionary<string, Object> sRegistered = new Dictionary<string, Object>();
		static Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();
		public static string sFolder = Path.Combine(AppContext.BaseDirectory, "Resources");

		internal static void Reset() { sLoaded.Clear(); }

		public static Object Load(string path)
		{
			Object o;
			if (sRegistered.TryGetValue(path, out o) || sLoaded.TryGetValue(path, out o)) return o;
			string file = Path.Combine(sFolder, path + ".json");
			if (!File.Exists(file)) return null;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
			{
				Type type = FindType(doc.RootElement.GetProperty("$type").GetString());
				o = (Object)Read(doc.RootElement, type);
			}
			o.name = Path.GetFileName(path);
			sLoaded[path] = o;
			return o;
		}
		/// <summary>
		/// The type argument is ignored here and whatever object sits at the path comes back; Unity
		/// returns only an object of the asked type.
		/// </summary>
		public static Object Load(string path, Type type) { return Load(path); }
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name);
				if (t != null) return t;
			}
			throw new ArgumentException("no type " + name);
		}

		// Art that nobody registered: a blank object of the asked type (an empty prefab for a component).
		static Object Placeholder(Type type, string name)
		{
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			{
				Object o = (Object)Activator.CreateInstance(type);
				o.name = name;
				return o;
			}
			bool was = Engine.sBuildingAssets;
			Engine.sBuildingAssets = true;
			GameObject go = new GameObject(name);
			if (type != typeof(GameObject) && type != typeof(Transform)) go.AddComponent(type);
			Engine.sBuildingAssets = was;
			return go;
		}

		static object Read(JsonElement e, Type type)
		{
			if (e.ValueKind == JsonValueKind.Null) return null;
			if (typeof(Object).IsAssignableFrom(type) && e.ValueKind == JsonValueKind.String)
			{
				string path = e.GetString();
				Object o = Load(path);
				if (o == null && !sLoaded.TryGetValue("#" + path, out o))
				{
					o = Placeholder(type, path);
					sLoaded["#" + path] = o;
				}
				if (o is GameObject && typeof(Component).IsAssignableFrom(type)) return ((GameObject)o).GetComponent(type);
				if (o is Component && type == typeof(GameObject)) return ((Component)o).gameObject;
				return o;
			}
			if (type == typeof(string)) return e.GetString();
			if (type == typeof(bool)) return e.GetBoolean();
			if (type.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(type, e.GetString()) : Enum.ToObject(type, e.GetInt32());
			if (type.IsPrimitive) return Convert.ChangeType(e.GetDouble(), type);
			if (type.IsArray)
			{
				Type el = type.GetElementType();
				Array a = Array.CreateInstance(el, e.GetArrayLength());
				int i = 0;
				foreach (JsonElement item in e.EnumerateArray()) a.SetValue(Read(item, el), i++);
				return a;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (JsonElement item in e.EnumerateArray()) list.Add(Read(item, type.GetGenericArguments()[0]));
				return list;
			}
			object obj = Activator.CreateInstance(type);
			foreach (JsonProperty p in e.EnumerateObject())
			{
				if (p.Name == "$type") continue;
				FieldInfo f = null;
				for (Type t = type; f == null && t != null; t = t.BaseType) f = t.GetField(p.Name, Engine.AnyInstance | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(obj, Read(p.Value, f.FieldType)); continue; }
				// A value the class keeps behind a property (AnimationCurve.keys).
				PropertyInfo prop = type.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public);
				if (prop == null || !prop.CanWrite) throw new ArgumentException(type.Name + " has no field " + p.Name);
				prop.SetValue(obj, Read(p.Value, prop.PropertyType));
			}
			return obj;
		}
	}
}
