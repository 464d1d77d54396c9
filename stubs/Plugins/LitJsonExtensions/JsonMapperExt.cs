// Stand-in for the game's own additions to LitJson's JsonMapper, which the LitJson package lacks:
// SetObjectValue sets the member at a dotted path ("userInfo.gold", "cards.12") of an object tree to
// a value given as JSON, walking fields, properties and dictionary keys; ToObject reads a record
// whose dictionaries have keys of another type than string (Dictionary<int, T>), as the game's copy did.
using System;
using System.Collections;
using System.Reflection;

namespace LitJson
{
	public static class JsonMapperExt
	{
		public static bool SetObjectValue(object root, string path, string json)
		{
			if (root == null || string.IsNullOrEmpty(path))
				return false;
			string[] names = path.Split('.');
			object cur = root;
			for (int i = 0; i < names.Length; i++)
			{
				bool last = i == names.Length - 1;
				string name = names[i];
				Type type = cur.GetType();
				IDictionary dict = cur as IDictionary;
				if (dict != null)
				{
					Type[] args = type.GetGenericArguments();
					object key = Convert.ChangeType(name, args[0]);
					if (last)
					{
						if (string.IsNullOrEmpty(json))
							dict.Remove(key);
						else if (dict.Contains(key) && dict[key] != null && json.StartsWith("{") && !(dict[key] is IDictionary))
							Populate(dict[key], json);
						else
							dict[key] = Parse(json, args[1]);
						return true;
					}
					object next = dict.Contains(key) ? dict[key] : null;
					if (next == null)
						dict[key] = next = Activator.CreateInstance(args[1]);
					cur = next;
					continue;
				}
				if (cur is IList)
					throw new JsonException("Can't modify element in list: " + path);

				// A property of the runtime type wins over an inherited field of the same name it hides.
				PropertyInfo prop = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				FieldInfo field = prop == null ? type.GetField(name, BindingFlags.Public | BindingFlags.Instance) : null;
				if (prop == null && field == null)
					prop = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
				if (field == null && prop == null)
					return false;
				Type memberType = field != null ? field.FieldType : prop.PropertyType;
				object value;
				if (last)
				{
					value = Parse(json, memberType);
				}
				else
				{
					value = field != null ? field.GetValue(cur) : prop.GetValue(cur, null);
					if (value != null)
					{
						cur = value;
						continue;
					}
					value = Activator.CreateInstance(memberType);
				}
				if (field != null)
					field.SetValue(cur, value);
				else
					prop.SetValue(cur, value, null);
				if (last)
					return true;
				cur = value;
			}
			return false;
		}

		public static T ToObject<T>(string json) where T : new()
		{
			T obj = new T();
			Populate(obj, json);
			return obj;
		}

		// A record the client holds already (a hero, an item) takes the members the JSON names, so the
		// object the screens keep (GameRuntimeData.currentUserCardData...) is the one brought up to date.
		static void Populate(object target, string json)
		{
			JsonData data = JsonMapper.ToObject(json);
			foreach (string name in data.Keys)
				if (data[name] != null)
					SetObjectValue(target, name, data[name].ToJson());
		}

		static object Parse(string json, Type type)
		{
			if (type == typeof(string) && (json == null || !json.StartsWith("\"")))
				return json;
			if (json.StartsWith("{") && typeof(IDictionary).IsAssignableFrom(type) && type.IsGenericType && type.GetGenericArguments()[0] != typeof(string))
			{
				var dict = (IDictionary)Activator.CreateInstance(type);
				Populate(dict, json);
				return dict;
			}
			if (json.StartsWith("{") || json.StartsWith("["))
				return JsonMapper.ToObject(json, type);
			// A plain value (5, true, "text") is read as the one element of a list.
			var list = (IList)JsonMapper.ToObject("[" + json + "]", typeof(System.Collections.Generic.List<>).MakeGenericType(type));
			return list[0];
		}
	}
}
