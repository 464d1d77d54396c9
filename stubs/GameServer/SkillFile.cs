// Stand-in for the game's skill-data tooling: turns the skill table GameInfo/package/bsd.json (groups, skills,
// effects, auto lists in the fields of the client's own classes) into bsd.bin of the data package, written by
// SkillConfigInfo's own serializers, so the client reads it back as it reads its skill data.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

public sealed class SkillFile : SkillConfigInfo
{
	public class Source
	{
		public List<SkillGroupInfo> groups = new List<SkillGroupInfo>();
		public List<SkillDataInfo> skills = new List<SkillDataInfo>();
		public List<SkillEffectInfo> effects = new List<SkillEffectInfo>();
		public Dictionary<int, List<int>> auto = new Dictionary<int, List<int>>();
	}

	public static byte[] Binary(string json)
	{
		Source src = World.FromJson<Source>(json);
		var file = new SkillFile();
		foreach (SkillGroupInfo g in src.groups)
			file.MapSkillGroup[g.id] = g;
		foreach (SkillDataInfo s in src.skills)
			file.MapSkillDataInfo[s.id] = Filled(s);
		foreach (SkillEffectInfo e in src.effects)
		{
			Filled(e.baseInfo);
			file.MapSkillEffectInfo[e.id] = Filled(e);
		}
		foreach (KeyValuePair<int, List<int>> a in src.auto)
			file.MapSkillAutoList[a.Key] = a.Value;
		using (var ms = new MemoryStream())
		{
			using (var bw = new BinaryWriter(ms))
			{
				// the header SkillConfigInfo.Serialize writes: 'S', 'D' and the format version
				bw.Write('S');
				bw.Write('D');
				bw.Write(20160629);
				file.SerializeGroup(bw);
				file.SerializeSkillData(bw);
				file.SerializeSkillEffect(bw);
				file.SerializeSkillAutoList(bw);
			}
			return ms.ToArray();
		}
	}

	// Texts the table leaves out are empty (the writer takes no null string).
	static T Filled<T>(T o)
	{
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(string) && f.GetValue(o) == null)
				f.SetValue(o, string.Empty);
		return o;
	}
}
