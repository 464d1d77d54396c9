using System.IO;

/// <summary>
/// One value shown in a skill group's level-up description: its value at each skill level
/// (index 0 is level 0 of the description's table).
/// </summary>
public class SkillLevelUpDesc
{
	public float[] LevelUpValues = new float[0];

	public void Serialize(BinaryWriter bw)
	{
		bw.Write(LevelUpValues.Length);
		foreach (float v in LevelUpValues)
		{
			bw.Write(v);
		}
	}

	public void Deserialize(BinaryReader br)
	{
		int count = br.ReadInt32();
		LevelUpValues = new float[count];
		for (int i = 0; i < count; i++)
		{
			LevelUpValues[i] = br.ReadSingle();
		}
	}
}
