using System.IO;

/// <summary>
/// One level-up rule of a skill group: the property of a skill (SkillEffectId -1) or of one of its
/// effects that grows with the skill level, and its value at each level (index 0 is level 1).
/// Real-time PvP may use its own values.
/// </summary>
public class SkillLevelUp
{
	public int SkillDataId;
	public int SkillEffectId = -1;
	public string Property = string.Empty;
	public float[] Values = new float[0];
	public float[] RealtimeValues = new float[0];

	/// <summary>
	/// Value at level (1-based); levels past the table keep the last value.
	/// </summary>
	public float GetValue(int level, bool isRealtime)
	{
		float[] table = (isRealtime && RealtimeValues.Length > 0) ? RealtimeValues : Values;
		if (table.Length == 0)
		{
			return 0f;
		}
		int index = level - 1;
		if (index < 0)
		{
			index = 0;
		}
		if (index >= table.Length)
		{
			index = table.Length - 1;
		}
		return table[index];
	}

	public void Serialize(BinaryWriter bw)
	{
		bw.Write(SkillDataId);
		bw.Write(SkillEffectId);
		bw.Write(Property);
		WriteValues(bw, Values);
		WriteValues(bw, RealtimeValues);
	}

	public void Deserialize(BinaryReader br)
	{
		SkillDataId = br.ReadInt32();
		SkillEffectId = br.ReadInt32();
		Property = br.ReadString();
		Values = ReadValues(br);
		RealtimeValues = ReadValues(br);
	}

	private static void WriteValues(BinaryWriter bw, float[] values)
	{
		bw.Write(values.Length);
		foreach (float v in values)
		{
			bw.Write(v);
		}
	}

	private static float[] ReadValues(BinaryReader br)
	{
		float[] values = new float[br.ReadInt32()];
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = br.ReadSingle();
		}
		return values;
	}
}
