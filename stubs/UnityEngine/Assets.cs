// Stand-in for the project's missing art: one blank asset per path and type (a placeholder prefab
// holding the children its sketch in StreamingAssets/Prefabs lists, an empty texture, clip or material,
// a text read from StreamingAssets/Resources/<path>.* or else empty; no data asset), the same object each
// time, as Unity gives the loaded asset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	internal static class Assets
	{
		static readonly Dictionary<(string, Type), Object> s_loaded = new Dictionary<(string, Type), Object>();

		internal static Object Blank(string path, Type type)
		{
			if (type == null || type == typeof(Object)) type = TextFile(path) != null ? typeof(TextAsset) : typeof(GameObject);
			if (s_loaded.TryGetValue((path, type), out Object found) && !Object.IsNull(found)) return found;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Object asset;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				var go = new GameObject(name, true);
				go.m_placeholder = true;
				Sketch(go, path);
				asset = type == typeof(GameObject) ? go : (Object)go.GetComponent(type);
				if (asset == null) return null;
			}
			else if (type == typeof(TextAsset))
			{
				string file = TextFile(path);
				asset = new TextAsset(file == null ? new byte[0] : File.ReadAllBytes(file));
			}
			else if (type == typeof(Texture) || type == typeof(Texture2D))
				asset = new Texture2D(2, 2);
			else if (typeof(ScriptableObject).IsAssignableFrom(type))
				return null;    // a data asset (a skill's behaviour tree) is its data: without it, none, as Unity's load of a missing asset
			else if (!type.IsAbstract && typeof(Object).IsAssignableFrom(type))
				asset = (Object)Activator.CreateInstance(type, true);
			else
				return null;
			asset.name = name;
			s_loaded[(path, type)] = asset;
			return asset;
		}

		// The children a blank prefab holds from the start, one path a line in StreamingAssets/Prefabs/<path>.txt
		// ("-path": it starts inactive; "path:Type": with that component; "path:Type.field=value": with that
		// field's or property's value, a vector as x,y,z(,w), a list of objects as their paths from the prefab's
		// root split by ','; "path:layer=name": on that layer), for code that walks the children by name or casts
		// rays at them; the rest are made on demand. A blank scene's sketch is the one of its name (the markers a
		// map holds where the code looks for them).
		internal static void Sketch(GameObject go, string path)
		{
			string file = Path.Combine(Application.streamingAssetsPath, "Prefabs", path + ".txt");
			if (!File.Exists(file)) return;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string[] parts = line.TrimStart('-').Split(':');
				GameObject child = go.transform.Find(parts[0]).gameObject;
				child.SetActiveQuiet(!line.StartsWith("-"));
				// "path:Type": the child holds that component from the start (code that looks for it among the children)
				// "path:Type.field=value": with that value in the component's serialized field (a scroll view's movement)
				for (int i = 1; i < parts.Length; i++)
				{
					string[] setting = parts[i].Split('=');
					string name = setting[0].Trim(), field = null;
					if (name == "layer")
					{
						child.layer = LayerMask.NameToLayer(setting[1].Trim());
						continue;
					}
					if (setting.Length == 2 && name.LastIndexOf('.') > 0)
					{
						field = name.Substring(name.LastIndexOf('.') + 1);
						name = name.Substring(0, name.LastIndexOf('.'));
					}
					Type t = ComponentType(name);
					Component c = t != null ? child.GetComponent(t) : null;
					System.Reflection.FieldInfo f = c != null && field != null ? t.GetField(field) : null;
					System.Reflection.PropertyInfo p = c != null && field != null && f == null ? t.GetProperty(field) : null;
					if (f != null)
						f.SetValue(c, Value(f.FieldType, setting[1].Trim(), go));
					else if (p != null)
						p.SetValue(c, Value(p.PropertyType, setting[1].Trim(), go));
				}
			}
		}

		static object Value(Type type, string text, GameObject root)
		{
			var culture = System.Globalization.CultureInfo.InvariantCulture;
			if (type.IsEnum) return Enum.Parse(type, text);
			if (type == typeof(List<GameObject>)) return new List<GameObject>(Array.ConvertAll(text.Split(','), s => root.transform.Find(s.Trim()).gameObject));
			if (type != typeof(Vector3) && type != typeof(Vector4)) return Convert.ChangeType(text, type, culture);
			float[] v = Array.ConvertAll(text.Split(','), s => float.Parse(s, culture));
			return type == typeof(Vector3) ? (object)new Vector3(v[0], v[1], v[2]) : new Vector4(v[0], v[1], v[2], v[3]);
		}

		static Type ComponentType(string name)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		static string TextFile(string path)
		{
			string dir = Path.Combine(Application.streamingAssetsPath, "Resources", Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
				return f;
			return null;
		}
	}
}
