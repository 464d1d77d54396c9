/*
 * Keeps the skill configuration in four int-keyed dictionaries on one lazily created shared
 * instance: skill groups, skill data, skill effects and per-card auto lists. DeSerialize clears
 * the maps and fills them from a binary blob, and Serialize writes them back. The blob holds the
 * chars 'S','D', a version int, and then the group, skill-data, effect and auto-list sections in
 * that order, each led by its entry count. GetSkillLevelUpList turns a group into per-level
 * SkillData objects by applying the group's level-up rules. The remaining methods look up entries,
 * reload localized names and descriptions, or dump text reports for each card's four skills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LuaInterface;

public class SkillConfigInfo
{
    /// <summary>
    /// Version boundary for the group section. Files whose header version is below this store
    /// level-up rules and descriptions as raw strings, and files at or above it store SkillLevelUp
    /// and SkillLevelUpDesc records.
    /// </summary>
    private const int kVersion20160629 = 20160629;
    public const int kMaxLevelUp = 60;
    static readonly string fileName = "SkillConfigInfo.ini";
    /// <summary>
    /// Serialize writes this name under the streaming-assets folder, and DeSerialize passes the
    /// bare name to FileManager.
    /// </summary>
    static public readonly string binary_skill_data = "bsd.bin";
    /// <summary>
    /// Relative path for the generated C# string class. It resolves against the process working
    /// directory when Serialize opens it.
    /// </summary>
    static readonly string skill_language = "Assets/Scripts/MultiLanguage/SkillString.cs";

    static readonly string group_section        = "SkillGroup_";
    static readonly string skill_data_prefix    = "SkillData_";
    static readonly string skill_effect_prefix  = "SkillEffect_";
    static readonly string skill_auto_list      = "SkillAutoList";
    static readonly string skill_auto_prefix    = "auto_";
    
    /// <summary>
    /// Keyed by group id, skill id, effect id and card id. The deserializers fill the first three
    /// with one entry per id and throw on a repeated id.
    /// </summary>
    private readonly Dictionary<int, SkillGroupInfo> m_mapSkillGroup     = new Dictionary<int, SkillGroupInfo>();
    private readonly Dictionary<int, SkillDataInfo> m_mapSkillDataInfo   = new Dictionary<int, SkillDataInfo>();
    private readonly Dictionary<int, SkillEffectInfo> m_mapSkillEffectInfo = new Dictionary<int, SkillEffectInfo>();
    private readonly Dictionary<int, List<int>> m_mapSkillAutoList       = new Dictionary<int, List<int>>();
    /// <summary>
    /// These properties hand out the live dictionaries, so anything a caller adds or removes
    /// changes the shared configuration.
    /// </summary>
    public Dictionary<int, SkillGroupInfo> MapSkillGroup     { get { return m_mapSkillGroup; } }
    public Dictionary<int, SkillDataInfo> MapSkillDataInfo   { get { return m_mapSkillDataInfo; } }
    public Dictionary<int, SkillEffectInfo> MapSkillEffectInfo { get { return m_mapSkillEffectInfo; } }
    public Dictionary<int, List<int>> MapSkillAutoList       { get { return m_mapSkillAutoList; } }

    /// <summary>
    /// Created on the first call to Share and reused afterwards.
    /// </summary>
    protected static SkillConfigInfo m_share;

    /// <summary>
    /// Starts at the current format. DeserializeGroup replaces it with the header's version, or
    /// with 0 for a file without a header. Serialize writes this value back, so a file loaded in
    /// the old layout is saved again in the old layout.
    /// </summary>
    private int version = kVersion20160629;

    /// <summary>
    /// Protected so that other code obtains the instance through Share.
    /// </summary>
    protected SkillConfigInfo()
    {
        ClearData();
    }

    public static SkillConfigInfo Share()
    {
        if (null == m_share)
        {
            m_share = new SkillConfigInfo();
        }

        return m_share;
    }

    /// <summary>
    /// Created on first access to lua. If construction throws, the exception is logged and _lua
    /// stays null. If Start or the script throws, _lua keeps the partly started state.
    /// </summary>
    LuaState _lua = null;
    LuaState lua {
        get {
            if (_lua == null) {
                try {
                    _lua = new LuaState();
                    _lua.Start();

                    // Goes through the property, but _lua is already assigned by this point, so
                    // the getter returns it without re-entering this block.
                    lua.DoString(script1, "LuaState.cs");
                } 
                catch(System.Exception e) {
                    UnityEngine.Debug.LogException(e);
                }
            }
            return _lua;
        }
    }

    /// <summary>
    /// Declares Lua locals named data, level and IsPVP, and runs once when the state is created.
    /// </summary>
    string script1 = 
        @"local data = {} local level = 1 local IsPVP = true ";

    /// <summary>
    /// Defines Lua functions Skill and SkillEffect that forward to skill.get_skill and
    /// skill.get_effect with the data table.
    /// </summary>
    string script2 = 
        @"function Skill(skillid) return skill.get_skill(data,skillid) end 
                            function SkillEffect(skillid, effectid) return skill.get_effect(data, skillid, effectid) end ";

    /// <summary>
    /// Returns null when the group id is absent or its entry is null. Otherwise it builds one
    /// SkillData per skill id in group order, all at the requested level, and applies every rule in
    /// m_listSkillLevelUp. Groups loaded from an older file fill only the string lists, so they get
    /// no rules here. Exceptions thrown while applying rules propagate to the caller.
    /// </summary>
    public List<SkillData> GetSkillLevelUpList(int skillGroupID, int level)
    {
        StopWatch.Get("GetSkillLevelUpList").Start();
        if (!MapSkillGroup.ContainsKey(skillGroupID))
        {
            UnityEngine.Debug.LogError("data is not find in SkillGroup id is " + skillGroupID);
            return null;
        }
        
        SkillGroupInfo skillGroupInfo = MapSkillGroup[skillGroupID];
        if (skillGroupInfo == null)
        {
            UnityEngine.Debug.LogError("skill group info is null, id is " + skillGroupID);
            return null;
        }

        List<SkillData> ret = new List<SkillData>();
        foreach(var skillId in skillGroupInfo.m_listSkill) {
            ret.Add(new SkillData(skillId, level));
        }

        // A SkillEffectId of -1 means the rule targets the skill's own data. Any other value picks
        // that effect of the skill. In both cases the value comes from the level and the current
        // realtime flag.
        foreach(var su in skillGroupInfo.m_listSkillLevelUp) {
            if(su.SkillEffectId == -1) {
                SkillDataInfo info = skill.get_skill(ret, su.SkillDataId);
                bool isRealtime = BattleStatus.isRealtime;
                float val = su.GetValue(level,isRealtime);        
                info.SetProperty(su.Property, val);            
            } else {
                SkillEffectInfo info = skill.get_effect(ret, su.SkillDataId, su.SkillEffectId);
                bool isRealtime = BattleStatus.isRealtime;
                float val = su.GetValue(level,isRealtime);        
                info.SetProperty(su.Property, val);                    
            }
        }

        // Init runs only after every rule has been applied to every entry of the list.
        foreach(var skd in ret) {
            skd.Init();
        }
        
        StopWatch.Get("GetSkillLevelUpList").Stop();
        return ret;
    }

    /// <summary>
    /// The condition argument picks an entry of the group's description list, and level indexes
    /// that entry's value array. For a three-element array, levels 0 to 2 succeed and level 3
    /// returns false. On any false return, value keeps what the caller passed in.
    /// </summary>
    public bool GetSkillLevelDesc(int id, int level, int condition, ref float value)
    {
        if (!m_mapSkillGroup.ContainsKey(id))
            return false;

        var info = m_mapSkillGroup[id];
        if (0 > condition || condition >= info.m_listSkillLevelUpDesc.Count)
            return false;

        SkillLevelUpDesc levelUpDesc = info.m_listSkillLevelUpDesc[condition];
        if (levelUpDesc == null)
            return false;

        float[] values = levelUpDesc.LevelUpValues;
        if (values == null)
            return false;

        if (level >= values.Length || level < 0)
            return false;

        value = levelUpDesc.LevelUpValues[level];

        return true;
    }

	/// <summary>
	/// Builds a level-11 list for each group and stops at the first group that gives null. Every
	/// key in the map is present, so null can only come from a null stored group. Exceptions from
	/// rule application escape this method instead of producing false.
	/// </summary>
	public bool CheckSkillLevelUp()
	{
		foreach (var kvp in m_mapSkillGroup)
		{
			int skillGroupID = kvp.Key;
			var datas = GetSkillLevelUpList(skillGroupID, 11);
			if (null == datas)
			{				
				UnityEngine.Debug.LogError("skill level up check is error, skill group id is " + skillGroupID);
				return false;
			}
		}

		return true;
	}

    /// <summary>
    /// Writes the skill name and id, then one description line for each level from 1 to 66 with CR
    /// and LF removed. The level is padded to two digits, for example "07: ...". An unknown skill
    /// id writes nothing, not even the trailing blank line.
    /// </summary>
    void PrintSkill(StreamWriter sw, int skillId)
    {
        // 技能
        SkillDataInfo skillDataInfo = GetSkillDataInfo(skillId);
        if(null == skillDataInfo) {
            return;
        }
        
        sw.WriteLine("{0} ({1})", skillDataInfo.name, skillId);
        for(int i = 1; i <= 66; ++i) {
            string desc = SkillDescCache.Share().GetDesc(skillDataInfo, i, true);
            desc = desc.Replace("\n", string.Empty).Replace("\r", string.Empty);
            sw.WriteLine("{0:D2}: {1}", i , desc);
        }
        sw.WriteLine();
    }

    /// <summary>
    /// Creates or truncates SkillDesc.txt in the working directory. For each card it writes the
    /// card name between separator lines with its four skills in between, using the same layout as
    /// PrintSkillsTrigger.
    /// </summary>
    public bool PrintSkillsDesc()
    {
        using (StreamWriter sw = new StreamWriter(File.Open("SkillDesc.txt", FileMode.Create), Encoding.UTF8))
        {
            foreach (Card2pb.Card card in GameInfoDatabase.info.card)
            {
                sw.WriteLine(card.name);
                sw.WriteLine("========================================");
                PrintSkill(sw, card.skill_id_1);
                PrintSkill(sw, card.skill_id_2);
                PrintSkill(sw, card.skill_id_3);
                PrintSkill(sw, card.skill_id_4);
                sw.WriteLine("========================================");
            }
        }

        UnityEngine.Debug.LogError("Print skill desc to [SkillDesc.txt] is finish");

        return true;
    }

    /// <summary>
    /// Writes the name, the level-1 description and one classification line. trigger_type1 is
    /// checked before condition, so a skill whose first trigger is Energy or CD gets that label
    /// even if its condition is passive, halo or trigger.
    /// </summary>
    void PrintSkillTrigger(StreamWriter sw, int skillId)
    {
        // 技能
        SkillDataInfo skillDataInfo = GetSkillDataInfo(skillId);
        if (null == skillDataInfo)
        {
            return;
        }

        sw.WriteLine("{0} ({1})", skillDataInfo.name, skillId);
        string desc = SkillDescCache.Share().GetDesc(skillDataInfo, 1, true);
        desc = desc.Replace("\n", string.Empty).Replace("\r", string.Empty);
        sw.WriteLine(desc);
        if(skillDataInfo.trigger_type1 == (int)AiTriggerType.Energy)
        {
            sw.Write("【怒气技能】消耗怒气: {0}\n", skillDataInfo.cost_value1);

            // The second cost is printed as an interval only for energy skills whose second
            // trigger is CD.
            if(skillDataInfo.trigger_type2 == (int)AiTriggerType.CD)
            {
                sw.Write("间隔CD: {0}\n", skillDataInfo.cost_value2);
            }
        }
        else if(skillDataInfo.trigger_type1 == (int)AiTriggerType.CD)
        {
            sw.Write("【CD技能】初始CD: {0}, 间隔CD: {1}\n", skillDataInfo.cd, skillDataInfo.cost_value1);
        }
        else if(skillDataInfo.condition == (int)ConditionType.Passive || skillDataInfo.condition == (int)ConditionType.PassiveAlways)
        {
            sw.WriteLine("【被动技能】");
        }
        else if(skillDataInfo.condition == (int)ConditionType.Halo)
        {
            sw.WriteLine("【光环技能】");
        }
        else if(skillDataInfo.condition == (int)ConditionType.Trigger)
        {
            sw.WriteLine("【触发类技能】");
        }
        else
        {
            // Uses Write without a newline. The WriteLine at the end of the method closes this
            // line.
            sw.Write("【其他】 triggerType = {0}, cost = {1}, cd = {2}, condition = {3}", (AiTriggerType)skillDataInfo.trigger_type1, skillDataInfo.cost_value1, skillDataInfo.cd, (ConditionType)skillDataInfo.condition);
        }

        // Checked apart from the classification above, so any skill whose second trigger is Energy
        // is logged whichever label it received.
        if (skillDataInfo.trigger_type2 == (int)AiTriggerType.Energy)
        {
            UnityEngine.Debug.LogError("trigger_type2 is Energy (SkillID = " + skillId + " " + skillDataInfo.name + ")");
        }

        sw.WriteLine();
    }

    /// <summary>
    /// Same card-by-card layout as PrintSkillsDesc, written to SkillTrigger.txt, which is created
    /// or truncated.
    /// </summary>
    public bool PrintSkillsTrigger()
    {
        using (StreamWriter sw = new StreamWriter(File.Open("SkillTrigger.txt", FileMode.Create), Encoding.UTF8))
        {
            foreach (Card2pb.Card card in GameInfoDatabase.info.card)
            {
                sw.WriteLine(card.name);
                sw.WriteLine("========================================");
                PrintSkillTrigger(sw, card.skill_id_1);
                PrintSkillTrigger(sw, card.skill_id_2);
                PrintSkillTrigger(sw, card.skill_id_3);
                PrintSkillTrigger(sw, card.skill_id_4);
                sw.WriteLine("========================================");
            }
        }

        UnityEngine.Debug.LogError("Print skill trigger to [SkillTrigger.txt] is finish");

        return true;
    }

    /// <summary>
    /// Loading clears all three id-keyed maps first, through DeSerialize.
    /// </summary>
    public void LoadSkillConfig()
    {
		DeSerialize();
    }

    // 加载所有技能说明
	public void ReLoadAllSkillDesc()
	{
		SkillDescCache.Share().CleanCache();
		foreach (var kvp in m_mapSkillDataInfo)
		{
			SkillDataInfo data = kvp.Value;
			reLoadDesc(ref data);
		}
	}

	/// <summary>
	/// Builds the keys "skill_&lt;id&gt;_name" and "skill_&lt;id&gt;_desc", so id 1203 looks up
	/// "skill_1203_name". These are the same field names Serialize writes into the generated string
	/// class. The method only sets fields on the passed object, so the change reaches the instance
	/// stored in the map.
	/// </summary>
	protected void reLoadDesc(ref SkillDataInfo data)
	{
		if (null == data)
		{
			return;
		}

		StringBuilder sb = new StringBuilder();
		if(data.is_show_text)//是否展示技能名称和 描述
		{
			sb.Length = 0;
			sb.Append("skill_").Append(data.id).Append("_name");
			data.name = edStr.Inst.GetStr( sb.ToString()  );

			sb.Length = 0;
			sb.Append("skill_").Append(data.id).Append("_desc");
			data.desc = edStr.Inst.GetStr( sb.ToString() );
		}
		else
		{
			data.name = string.Empty;
			data.desc = string.Empty;
		}
	}

    /// <summary>
    /// The lookups in this and the next three methods return null for an unknown id and never
    /// throw.
    /// </summary>
    public SkillGroupInfo GetSkillGroup(int id)
    {
        if (!MapSkillGroup.ContainsKey(id))
        {
            return null;
        }

        return MapSkillGroup[id];
    }

    public SkillDataInfo GetSkillDataInfo(int skillID)
    {
        if (MapSkillDataInfo.ContainsKey(skillID))
        {
            return MapSkillDataInfo[skillID];
        }
        else 
        {
            return null;
        }
    }

    public SkillEffectInfo GetSkillEffectInfo(int effect_id)
    {
        if (MapSkillEffectInfo.ContainsKey(effect_id))
        {
            return MapSkillEffectInfo[effect_id];
        }
        else
        {
            return null;
        }
    }

    public List<int> GetSkillAutoList(int cardID)
    {
        if (MapSkillAutoList.ContainsKey(cardID))
        {
            return MapSkillAutoList[cardID];
        }
        else
        {
            return null;
        }
    }

    //---------------Serialize-------------------
    protected void SerializeGroup(BinaryWriter bw)
    {
        if (null == bw)
            throw new Exception("SerializeGroup bw is null");

        bw.Write(MapSkillGroup.Count);
        if (MapSkillGroup.Count == 0)
            return;

        foreach (var kvpGroup in MapSkillGroup)
        {
            int id = kvpGroup.Key;
            SkillGroupInfo group = kvpGroup.Value;

            bw.Write(id);

            bw.Write(group.m_listSkill.Count);
            foreach (var skillId in group.m_listSkill)
            {
                bw.Write(skillId);
            }

			if (version < kVersion20160629)
			{
				bw.Write(group.m_listLevelUp.Count);
				foreach (var levelUp in group.m_listLevelUp) bw.Write(levelUp);
				bw.Write(group.m_listLevelUpDesc.Count);
				foreach (var levelUpDesc in group.m_listLevelUpDesc) bw.Write(levelUpDesc);
				continue;
			}

			bw.Write(group.m_listSkillLevelUp.Count);
			foreach (var s in group.m_listSkillLevelUp)
			{
				s.Serialize(bw);
			}

			bw.Write(group.m_listSkillLevelUpDesc.Count);
			foreach (var s in group.m_listSkillLevelUpDesc)
			{
				s.Serialize(bw);
			}
        }
    }

	/// <summary>
	/// Reads the header and the group section. Groups are added to the map as they are read, so a
	/// repeated id throws after the earlier groups are already stored.
	/// </summary>
	protected void DeserializeGroup(BinaryReader br)
    {
        if (null == br)
            throw new Exception("DeSerializeGroup br is null"); 
        
        char c = br.ReadChar ();
		char b = br.ReadChar ();
		// A file without the 'S','D' prefix starts directly with the group count. The stream is
		// rewound to 0 and version 0 is used, which selects the string-list layout. The rewind
		// needs a seekable stream, and the MemoryStream from DeSerialize is one.
		if (c == 'S' && b == 'D') {
			version = br.ReadInt32 ();
		} else {
			br.BaseStream.Position = 0;
			version = 0;
		}

        int groupCount = br.ReadInt32();
        if (groupCount == 0)
        {
            return;
        }
        for (int i = 0; i < groupCount; i++)
        {
            int id = br.ReadInt32();
            if (MapSkillGroup.ContainsKey(id))
                throw new Exception("skill group map had id " + id);

            SkillGroupInfo skillGroupInfo = new SkillGroupInfo();
            skillGroupInfo.id = id;
            int len = br.ReadInt32();
            for (int j = 0; j < len; j++)
            {
                int skillId = br.ReadInt32();
                skillGroupInfo.m_listSkill.Add(skillId);
            }
			
			// Files older than the current version constant store level-up rules and descriptions
			// as raw strings in m_listLevelUp and m_listLevelUpDesc. Newer files store
			// SkillLevelUp and SkillLevelUpDesc records. SerializeGroup writes the lists that match
			// the version, so the branch taken here decides which lists are filled.
			if (version < kVersion20160629) {
				len = br.ReadInt32 ();
				for (int j = 0; j < len; j++)
				{
					string levelUp = br.ReadString ();
					skillGroupInfo.m_listLevelUp.Add (levelUp);
				}

				len = br.ReadInt32();
				for (int j = 0; j < len; j++)
				{
					string levelUpDesc = br.ReadString();
					skillGroupInfo.m_listLevelUpDesc.Add(levelUpDesc);
				}
			} else if (version >= kVersion20160629) {
				len = br.ReadInt32 ();
				for (int j = 0; j < len; j++) {
					var s = new SkillLevelUp();
					s.Deserialize(br);
					skillGroupInfo.m_listSkillLevelUp.Add(s);
				}

				len = br.ReadInt32 ();
				for (int j = 0; j < len; j++) {
					var s = new SkillLevelUpDesc();
					s.Deserialize(br);
					skillGroupInfo.m_listSkillLevelUpDesc.Add(s);
				}
			}


            MapSkillGroup[id] = skillGroupInfo;
        }
    }

    /// <summary>
    /// Writes fields in a fixed order with no tags. DeserializeSkillData must read exactly this
    /// sequence with matching types, or every later field and section is misread. name, desc and
    /// attack_times are not written, because the reader rebuilds them.
    /// </summary>
    protected void SerializeSkillData(BinaryWriter bw)
    {
        if (null == bw)
            throw new Exception("SerializeGroup bw is null");

        bw.Write(MapSkillDataInfo.Count);
        if (MapSkillDataInfo.Count == 0)
            return;

        foreach (var kvp in MapSkillDataInfo)
        {
            var data = kvp.Value;
            bw.Write(data.id);
            bw.Write(data.group_id);
            bw.Write(data.attack_type);
            bw.Write(data.attack_type_count);
            bw.Write(data.move);
            bw.Write(data.powerswitch);
            bw.Write(data.skill_hit);
            bw.Write(data.trigger_type1);
            bw.Write(data.cost_value1);
            bw.Write(data.trigger_type2);
            bw.Write(data.cost_value2);
            bw.Write(data.trigger_type_running);
            bw.Write(data.cost_value_running);
            bw.Write(data.cd);
            bw.Write(data.add_type);
            bw.Write(data.add_rate);
            bw.Write(data.attack);
            bw.Write(data.harm);
            bw.Write(data.value);
            bw.Write(data.rate);
            bw.Write(data.duration);
            bw.Write(data.duration_num);
            bw.Write(data.effect_id);
            bw.Write(data.icon);
            bw.Write(data.warning_fx);
            // The reader resolves name and desc as soon as it reads this flag. The flag therefore
            // sits between warning_fx and fx in the stream.
            bw.Write(data.is_show_text);
            bw.Write(data.fx);
            bw.Write(data.action_fx);
            bw.Write(data.throw_fx);
            bw.Write(data.shock);

            bw.Write(data.trigger);
            bw.Write(data.target);
            bw.Write(data.target_race_type);
            bw.Write(data.object_type);
            bw.Write(data.condition);
            bw.Write(data.attack_range);
            bw.Write(data.attack_width);
            bw.Write(data.explode_range);
            bw.Write(data.angle_range);
            bw.Write(data.sound);
            bw.Write(data.batter_interval);
            bw.Write(data.purify);
            bw.Write(data.suck);
            bw.Write(data.energy);
            bw.Write(data.transformer);
            bw.Write(data.run);
            bw.Write(data.summon);
            bw.Write(data.summon_skills);
            bw.Write(data.summon_time);
            bw.Write(data.summon_count);
            bw.Write(data.warning_effect);
            bw.Write(data.warning_time);
            bw.Write(data.stage);
        }
    }
    /// <summary>
    /// Mirrors SerializeSkillData field for field. A repeated skill id throws. Entries read before
    /// the failure stay in the map.
    /// </summary>
    protected void DeserializeSkillData(BinaryReader br)
    {
        if (null == br)
            throw new Exception("DeSerializeSkillData br is null"); 

        int dataCount = br.ReadInt32();
        if (dataCount == 0)
        {
            return;
        }

        // One builder is reused for every record's key strings. Its length is reset before each
        // key is built.
        StringBuilder tempSb = new StringBuilder();

        for (int i = 0; i < dataCount; i++)
        {
            int id = br.ReadInt32();
            if (MapSkillDataInfo.ContainsKey(id))
                throw new Exception("map skill data info had skill id " + id);

            SkillDataInfo skillData = new SkillDataInfo();
            skillData.id = id;
            skillData.group_id = br.ReadInt32();
            skillData.attack_type = br.ReadInt32();
            skillData.attack_type_count = br.ReadInt32();
            skillData.move = br.ReadInt32();
            skillData.powerswitch = br.ReadInt32();
            skillData.skill_hit = br.ReadString();
            skillData.trigger_type1 = br.ReadInt32();
            skillData.cost_value1 = br.ReadString();
            skillData.trigger_type2 = br.ReadInt32();
            skillData.cost_value2 = br.ReadString();
            skillData.trigger_type_running = br.ReadInt32();
            skillData.cost_value_running = br.ReadString();
            skillData.cd = br.ReadInt32();
            skillData.add_type = br.ReadInt32();
            skillData.add_rate = br.ReadSingle();
            skillData.attack = br.ReadSingle();
            skillData.harm = br.ReadSingle();
            skillData.value = br.ReadInt32();
            skillData.rate = br.ReadSingle();
            skillData.duration = br.ReadInt32();
            skillData.duration_num = br.ReadInt32();
            skillData.effect_id = br.ReadString();
            skillData.icon = br.ReadString();
            skillData.warning_fx = br.ReadString();
            skillData.is_show_text = br.ReadBoolean();

			// Name and description come from the localized string table while the record is read,
			// using the same keys as reLoadDesc.
			if (skillData.is_show_text)
			{
				tempSb.Length = 0;
				tempSb.Append("skill_").Append(skillData.id).Append("_name");
				skillData.name = edStr.Inst.GetStr(tempSb.ToString() );

				tempSb.Length = 0;
				tempSb.Append("skill_").Append(skillData.id).Append("_desc");
				skillData.desc = edStr.Inst.GetStr(tempSb.ToString() );
			}
			else
			{
				skillData.name = string.Empty;
				skillData.desc = string.Empty;
			}

			skillData.fx = br.ReadString();
            skillData.action_fx = br.ReadString();
            skillData.throw_fx = br.ReadString();
            skillData.shock = br.ReadInt32();

            skillData.trigger = br.ReadInt32();
            skillData.target = br.ReadInt32();
            skillData.target_race_type = br.ReadInt32();
            skillData.object_type = br.ReadInt32();
            skillData.condition = br.ReadInt32();
            skillData.attack_range = br.ReadSingle();
            skillData.attack_width = br.ReadSingle();
            skillData.explode_range = br.ReadSingle();
            skillData.angle_range = br.ReadInt32();
            skillData.sound = br.ReadString();
            skillData.batter_interval = br.ReadString();
            // attack_times is derived instead of stored. "0.2,0.4,0.6" splits into 3 entries, and
            // an empty string still splits into one entry, which gives 1.
            skillData.attack_times = skillData.batter_interval == null ? 0 : skillData.batter_interval.Split(',').Length;
            skillData.purify = br.ReadInt32();
            skillData.suck = br.ReadSingle();
            skillData.energy = br.ReadInt32();
            skillData.transformer = br.ReadString();
            skillData.run = br.ReadInt32();
            skillData.summon = br.ReadInt32();
            skillData.summon_skills = br.ReadString();
            skillData.summon_time = br.ReadInt32();
            skillData.summon_count = br.ReadSingle();
            skillData.warning_effect = br.ReadString();
            skillData.warning_time = br.ReadSingle();
            skillData.stage = br.ReadInt32();

            MapSkillDataInfo[id] = skillData;
        }
    }

    /// <summary>
    /// Writes each effect in a fixed order, with the three fx strings, range and target object from
    /// baseInfo placed between value2 and the flat stat fields. DeserializeSkillEffect relies on
    /// this order.
    /// </summary>
    protected void SerializeSkillEffect(BinaryWriter bw)
    {
        if (null == bw)
            throw new Exception("SerializeSkillEffect bw is null");

        bw.Write(MapSkillEffectInfo.Count);
        if (MapSkillEffectInfo.Count == 0)
            return;

        foreach (var kvp in MapSkillEffectInfo)
        {
            var data = kvp.Value;
            bw.Write(data.id);
            bw.Write(data.trigger_type);
            bw.Write(data.shield_life);
            bw.Write(data.bear_time);
            bw.Write(data.effect_type);
            bw.Write(data.harm);
            bw.Write(data.physical_atk_rate);
            bw.Write(data.magic_atk_rate);
            bw.Write(data.physical_def_rate);
            bw.Write(data.magic_def_rate);
            bw.Write(data.life_rate);
            bw.Write(data.hit_level);
            bw.Write(data.crit);
            bw.Write(data.dodge);
            bw.Write(data.crit_hurt);
            bw.Write(data.block);
            bw.Write(data.tough);
            bw.Write(data.attack_speed);
            bw.Write(data.move_speed);
            bw.Write(data.suck_level);
            bw.Write(data.life_recover);
            bw.Write(data.spell_pen);
            bw.Write(data.phy_pen);
            bw.Write(data.cure);
            bw.Write(data.shu_duration);
            bw.Write(data.dot);
            bw.Write(data.dot_type);
            bw.Write(data.dot_duration);
            bw.Write(data.dotup_value);
            bw.Write(data.no_debuff);
            bw.Write(data.energy);
            bw.Write(data.buff_num_max);
            bw.Write(data.debuff_rate);
            bw.Write(data.rand_buff_fx);
            bw.Write(data.fx);
            bw.Write(data.text_fx);
            bw.Write(data.buff_target);
            bw.Write(data.taunt);
            bw.Write(data.slience);
            bw.Write(data.repel);
            bw.Write(data.push);
            bw.Write(data.pull);
            bw.Write(data.face_repel);
            bw.Write(data.dizzy);
            bw.Write(data.fear);
            bw.Write(data.fly);
            bw.Write(data.clear);
            bw.Write(data.charm);
            bw.Write(data.cd);
            bw.Write(data.value1);
			bw.Write(data.value2);

			bw.Write(data.baseInfo.attacked_fx);
			bw.Write(data.baseInfo.attacked_crit_fx);
			bw.Write(data.baseInfo.attack_remote_fx);
			bw.Write(data.baseInfo.attack_range);
			bw.Write(data.baseInfo.attack_object);

			bw.Write(data.physical_atk);
			bw.Write(data.magic_atk);
			bw.Write(data.physical_def);
			bw.Write(data.magic_def);
			bw.Write(data.life);
        }
    }
    /// <summary>
    /// Each read type must equal the type of the field the writer wrote. For example, effect_type
    /// and cd are read as singles and dot_type as an int. A mismatch shifts every later field. A
    /// repeated effect id throws.
    /// </summary>
    protected void DeserializeSkillEffect(BinaryReader br)
    {
        if (null == br)
            throw new Exception("DeSerializeSkillEffect br is null"); 

        int dataCount = br.ReadInt32();
        if (dataCount == 0)
        {
            return;
        }
        for (int i = 0; i < dataCount; i++)
        {
            int id = br.ReadInt32();
            if (MapSkillEffectInfo.ContainsKey(id))
                throw new Exception("map skill effect data info had effect id " + id);

            SkillEffectInfo skillEffectInfo = new SkillEffectInfo();
            skillEffectInfo.id = id;
            skillEffectInfo.trigger_type = br.ReadInt32();
            skillEffectInfo.shield_life = br.ReadSingle();
            skillEffectInfo.bear_time = br.ReadInt32();
            skillEffectInfo.effect_type = br.ReadSingle();
            skillEffectInfo.harm = br.ReadSingle();
            skillEffectInfo.physical_atk_rate = br.ReadSingle();
            skillEffectInfo.magic_atk_rate = br.ReadSingle();
            skillEffectInfo.physical_def_rate = br.ReadSingle();
            skillEffectInfo.magic_def_rate = br.ReadSingle();
            skillEffectInfo.life_rate = br.ReadSingle();
            skillEffectInfo.hit_level = br.ReadSingle();
            skillEffectInfo.crit = br.ReadSingle();
            skillEffectInfo.dodge = br.ReadSingle();
            skillEffectInfo.crit_hurt = br.ReadSingle();
            skillEffectInfo.block = br.ReadSingle();
            skillEffectInfo.tough = br.ReadSingle();
            skillEffectInfo.attack_speed = br.ReadSingle();
            skillEffectInfo.move_speed = br.ReadSingle();
            skillEffectInfo.suck_level = br.ReadSingle();
            skillEffectInfo.life_recover = br.ReadSingle();
            skillEffectInfo.spell_pen = br.ReadSingle();
            skillEffectInfo.phy_pen = br.ReadSingle();
            skillEffectInfo.cure = br.ReadSingle();
            skillEffectInfo.shu_duration = br.ReadSingle();
            skillEffectInfo.dot = br.ReadSingle();
            skillEffectInfo.dot_type = br.ReadInt32();
            skillEffectInfo.dot_duration = br.ReadSingle();
            skillEffectInfo.dotup_value = br.ReadSingle();
            skillEffectInfo.no_debuff = br.ReadInt32();
            skillEffectInfo.energy = br.ReadSingle();
            skillEffectInfo.buff_num_max = br.ReadInt32();
            skillEffectInfo.debuff_rate = br.ReadSingle();
            skillEffectInfo.rand_buff_fx = br.ReadString();
            skillEffectInfo.fx = br.ReadString();
            skillEffectInfo.text_fx = br.ReadString();
            skillEffectInfo.buff_target = br.ReadInt32();
            skillEffectInfo.taunt = br.ReadSingle();
            skillEffectInfo.slience = br.ReadSingle();
            skillEffectInfo.repel = br.ReadSingle();
            skillEffectInfo.push = br.ReadSingle();
            skillEffectInfo.pull = br.ReadSingle();
            skillEffectInfo.face_repel = br.ReadSingle();
            skillEffectInfo.dizzy = br.ReadSingle();
            skillEffectInfo.fear = br.ReadSingle();
            skillEffectInfo.fly = br.ReadSingle();
            skillEffectInfo.clear = br.ReadSingle();
            skillEffectInfo.charm = br.ReadSingle();
            skillEffectInfo.cd = br.ReadSingle();
            skillEffectInfo.value1 = br.ReadSingle();
            skillEffectInfo.value2 = br.ReadSingle();

			skillEffectInfo.baseInfo.attacked_fx = br.ReadString();
			skillEffectInfo.baseInfo.attacked_crit_fx = br.ReadString();
			skillEffectInfo.baseInfo.attack_remote_fx = br.ReadString();
			skillEffectInfo.baseInfo.attack_range = br.ReadSingle();
			skillEffectInfo.baseInfo.attack_object = br.ReadInt32();

			skillEffectInfo.physical_atk = br.ReadSingle();
			skillEffectInfo.magic_atk = br.ReadSingle();
			skillEffectInfo.physical_def = br.ReadSingle();
			skillEffectInfo.magic_def = br.ReadSingle();
			skillEffectInfo.life = br.ReadSingle();

            MapSkillEffectInfo[id] = skillEffectInfo;
        }
    }

    /// <summary>
    /// For each card it writes the card id, the list length and the skill ids in list order.
    /// </summary>
    protected void SerializeSkillAutoList(BinaryWriter bw)
    {
        if (null == bw)
            throw new Exception("SerializeAutoList bw is null"); 

        bw.Write(MapSkillAutoList.Count);
        if (MapSkillAutoList.Count == 0)
            return;

        foreach (var kvpAutoList in MapSkillAutoList)
        {
            int cardId = kvpAutoList.Key;
            var autoList = kvpAutoList.Value;

            bw.Write(cardId);
            bw.Write(autoList.Count);
            foreach (var skillID in autoList)
            {
                bw.Write(skillID);
            }
        }
    }
    /// <summary>
    /// Unlike the other sections, a repeated card id does not throw. The later list replaces the
    /// earlier one.
    /// </summary>
    protected void DeserializeSkillAutoList(BinaryReader br)
    {
        if (null == br)
            throw new Exception("DeserializeAutoList br is null"); 

        int autoListCount = br.ReadInt32();
        if (autoListCount == 0)
        {
            return;
        }
        for (int i = 0; i < autoListCount; i++)
        {
            int cardId = br.ReadInt32();
            List<int> list = new List<int>();
            int len = br.ReadInt32();
            for (int j = 0; j < len; j++)
            {
                list.Add(br.ReadInt32());
            }

            MapSkillAutoList[cardId] = list;
        }
    }

    /// <summary>
    /// Reads the four sections in the order Serialize writes them. It does not clear the maps, so
    /// calling it on loaded data throws at the first id already present. Exceptions go to the
    /// caller.
    /// </summary>
    public void Deserialize(BinaryReader br)
    {
        try
        {
            DeserializeGroup(br);
            DeserializeSkillData(br);
            DeserializeSkillEffect(br);
            DeserializeSkillAutoList(br);
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    /// <summary>
    /// Writes the binary blob and then regenerates the string class. An exception while writing the
    /// blob is logged, not rethrown, so the string class is still generated afterwards.
    /// </summary>
    public void Serialize()
    {
        string filePath = Path.Combine(UnityEngine.Application.streamingAssetsPath, binary_skill_data);
        FileStream fileStream = File.Open(filePath, FileMode.OpenOrCreate);
        if (null == fileStream)
            throw new Exception("Serialize skill data open file " + binary_skill_data + " error");

        using (BinaryWriter bw = new BinaryWriter(fileStream))
        {
            try
            {
                // The 'S','D' pair is what DeserializeGroup checks to tell a versioned file from
                // an old headerless one.
                bw.Write('S');
                bw.Write('D');
                bw.Write(version);
                SerializeGroup(bw);
                SerializeSkillData(bw);
                SerializeSkillEffect(bw);
                SerializeSkillAutoList(bw);
            }
            catch (Exception exp)
            {
                UnityEngine.Debug.LogError("SkillConfigInfo.Serialize"+ exp.Message);
            }
        }

        // Emits a field for every skill with is_show_text, named skill_<id>_name and
        // skill_<id>_desc, inside an UNITY_EDITOR block.
        using (StreamWriter sw = new StreamWriter(File.Open(skill_language, FileMode.Create), Encoding.UTF8))
        {
            sw.WriteLine("// auto generate. do not modify.");
            
            sw.WriteLine("public class SkillString");
            sw.WriteLine("{");
            
            sw.WriteLine("#if UNITY_EDITOR");
            foreach (var kvp in m_mapSkillDataInfo)
            {
                var data = kvp.Value;
                if (data.is_show_text)
                {
                    // The name goes into a regular literal, so backslashes are escaped before
                    // quotes: He said "hi" becomes He said \"hi\". The description uses a verbatim
                    // literal, where only quotes are doubled. Null texts are emitted as empty
                    // strings.
                    string line1 = "\tpublic static string skill_" + data.id + "_name = \"" + (data.name ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\";\n";
                    string line2 = "\tpublic static string skill_" + data.id + "_desc = @\"" + (data.desc ?? string.Empty).Replace("\"", "\"\"") + "\";\n";
                    sw.Write(line1);
                    sw.Write(line2);
                }
            }
            sw.WriteLine("#endif");

            sw.WriteLine("}");
        }
        
        UnityEngine.Debug.Log("[SkillConfigInfo] General skill binary data finish");
    }

    /// <summary>
    /// Clears the maps and reads the bytes through FileManager by the bare file name. Any exception
    /// is logged and not rethrown, so the maps keep whatever sections and entries were read before
    /// the failure.
    /// </summary>
    public void DeSerialize()
    {
        ClearData();

        string filePath = binary_skill_data;
        byte[] data = FileManager.Get().GetBytes(filePath);
        using (BinaryReader br = new BinaryReader(new MemoryStream(data)))
        {
            try
            {
                Deserialize(br);
            }
            catch (Exception exp)
            {
                UnityEngine.Debug.LogError("SkillConfigInfo.DeSerialize " + exp.Message);
            }
        }
    }

    /// <summary>
    /// Only the group, skill-data and effect maps are cleared here. The auto-list map keeps its
    /// entries, and loading replaces them card by card.
    /// </summary>
    public void ClearData()
    {
        MapSkillGroup.Clear();
        MapSkillDataInfo.Clear();
        MapSkillEffectInfo.Clear();
    }
}
