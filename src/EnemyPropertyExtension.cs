using System.Collections;
using System.Reflection;
using Card2pb;

/// <summary>
/// Copies of enemy properties (a battle changes its copy, not the stage's data).
/// </summary>
public static class EnemyPropertyExtension
{
	/// <summary>
	/// Copies every public field and property of src into dst; lists are copied, not shared.
	/// </summary>
	public static void Copy(EnemyProperty dst, EnemyProperty src)
	{
		if (dst == null || src == null)
		{
			return;
		}
		foreach (FieldInfo field in typeof(EnemyProperty).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = field.GetValue(src);
			field.SetValue(dst, CopyValue(value, field.FieldType));
		}
		foreach (PropertyInfo prop in typeof(EnemyProperty).GetProperties(BindingFlags.Public | BindingFlags.Instance))
		{
			if (prop.CanRead && prop.CanWrite && prop.GetIndexParameters().Length == 0)
			{
				prop.SetValue(dst, CopyValue(prop.GetValue(src, null), prop.PropertyType), null);
			}
		}
	}

	private static object CopyValue(object value, System.Type type)
	{
		IList list = value as IList;
		if (list == null || type.IsArray)
		{
			return value;
		}
		IList copy = (IList)System.Activator.CreateInstance(type);
		foreach (object item in list)
		{
			copy.Add(item);
		}
		return copy;
	}
}
