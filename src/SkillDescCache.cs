/*
 * Builds display text for a skill at a given level by replacing $-delimited tokens in its
 * description with level values, and caches the result per skill id, level and whether the next
 * level is shown. GetDesc checks the cache and falls back to _GetDesc, which splits tokens out
 * with CreateSkillDescList, parses each token's parameters, looks values up through
 * SkillConfigInfo and substitutes them with GetFinalDesc. Braces become brackets on every return,
 * after caching.
 */
using System;
using System.Collections.Generic;

public class SkillDescCache{

    /// <summary>
    /// Holds both cached variants for one level: with and without the next-level value.
    /// </summary>
    class SDesc
    {
        public string strHasNextLevel = string.Empty;
        public string strNoNextLevel = string.Empty;
    }

    protected SkillDescCache()
    {
    }

    static SkillDescCache m_share;
    /// <summary>
    /// Skill id to level to cached texts.
    /// </summary>
    Dictionary<int, Dictionary<int, SDesc>> m_mapDesc = new Dictionary<int, Dictionary<int, SDesc>>();
    
    /// <summary>
    /// Lazily creates the single shared cache; the constructor is protected so callers go through
    /// here.
    /// </summary>
    public static SkillDescCache Share()
    {
        if (m_share == null)
            m_share = new SkillDescCache();

        return m_share;
    }
    public void CleanCache()
    {
        m_mapDesc.Clear();
    }
    public string GetDesc(SkillDataInfo info, int skillLevel = 0, bool displayNextLevel = true)
    {
        string desc = string.Empty;
        if (info == null)
            return desc;

        if (m_mapDesc.ContainsKey(info.id))
        {
            Dictionary<int, SDesc> dictSkillLvDesc = m_mapDesc[info.id];
            if (dictSkillLvDesc.ContainsKey(skillLevel))
            {
                SDesc sDesc = dictSkillLvDesc[skillLevel];
                if (displayNextLevel)
                    desc = sDesc.strHasNextLevel;
                else
                    desc = sDesc.strNoNextLevel;
            }
        }
        // An empty cached string counts as a miss, so skills whose text comes out empty are
        // rebuilt on every call.
        if (string.IsNullOrEmpty(desc))
        {
            string strNewDesc = _GetDesc(info, skillLevel, displayNextLevel);
            desc = strNewDesc;
            if(!m_mapDesc.ContainsKey(info.id))
                m_mapDesc[info.id] = new Dictionary<int, SDesc> ();  
            Dictionary<int, SDesc> dictSkillLvDesc = m_mapDesc[info.id];
            if(!dictSkillLvDesc.ContainsKey(skillLevel))
                dictSkillLvDesc[skillLevel] = new SDesc();
            SDesc sDesc = dictSkillLvDesc[skillLevel];
            if (displayNextLevel)
                sDesc.strHasNextLevel = strNewDesc;
            else
                sDesc.strNoNextLevel = strNewDesc;
        }

        // '{}'与或者'[]'在tip中会被解析为color标记 所以替换掉
        desc = desc.Replace('{', '[');
        desc = desc.Replace('}', ']');

        return desc;
    }

    /// <summary>
    /// Returns an empty string for an empty description; otherwise each token is parsed on its own
    /// and a token that yields no value is replaced by an empty string.
    /// </summary>
    string _GetDesc(SkillDataInfo info, int skillLevel, bool displayNextLevel)
    {
        string desc = string.Empty;
        string skillDesc = string.Empty;
        
        // 临时数组  带分隔符的数组
        List<string> tmparray = new List<string>();

        // 临时dictionary 用于存储需要替换的文本
        Dictionary<string, string> dictionaryReplace = new Dictionary<string, string>();
        

        skillDesc = info.desc;
        if (string.IsNullOrEmpty(skillDesc))
        {
            return desc;
        }  
        
        // 创建分隔数组
        tmparray = CreateSkillDescList(skillDesc);

        foreach (var keyStr in tmparray)
        {
            if (string.IsNullOrEmpty(keyStr))
            {
                continue;
            }
            string tmpStr = keyStr;
            // E.g. $@0,i100,s%$ becomes @0,i100,s% and then the parts @0, i100 and s%; parts
            // shorter than two characters are skipped.
            tmpStr = tmpStr.Replace("$", string.Empty);//去除$
            tmpStr = tmpStr.Trim(); // 去除两边空格

            // Lowercasing also lowercases any s postfix text.
            tmpStr = tmpStr.ToLower(); // 大小写转换
            string[] tmpResult = tmpStr.Split(','); // 参数分割

            // 处理参数
            bool isFloat = false;
            float count = 1;
            int idx = -1;
            string postfix = string.Empty;

            for (int i = 0; i < tmpResult.Length;i++ )
            {
                if (string.IsNullOrEmpty(tmpResult[i]) || tmpResult[i].Length <= 1)
                {
                    continue;
                }
                string str = tmpResult[i];
                // @ gives the index of the level value, i a multiplier shown as a whole number, f
                // a multiplier shown with two decimals and s a suffix; an i after an f is ignored,
                // while an f after an i overrides its multiplier.
                if (IsStartWith(str, "@"))
                {
                    str = str.Substring(1, str.Length - 1);

                    str = str.Replace(" ", string.Empty);
                    if (!int.TryParse(str, out idx))
                    {
                        Logger.Out("can not parse skill : " + info.name + " grow : @" + str, LogLevel.ERROR, null);
                    }
                }
                else if (IsStartWith(str, "i"))
                {
                    if( !isFloat )
                    {
                        str = str.Substring(1, str.Length - 1);


                        str = str.Replace(" ", string.Empty);
                        if (!float.TryParse(str, out count))
                        {
                            Logger.Out("can not parse skill : " + info.name + " grow : i" + str, LogLevel.ERROR, null);
                        }
                    }
                }
                else if (IsStartWith(str, "f"))
                {
                    isFloat = true;
                    str = str.Substring(1, str.Length - 1);


                    str = str.Replace(" ", string.Empty);
                    if (!float.TryParse(str, out count))
                    {
                        Logger.Out("can not parse skill : " + info.name + " grow : f" + str, LogLevel.ERROR, null);
                    }
                }
                else if (IsStartWith(str, "s"))
                {
                    str = str.Substring(1, str.Length - 1);
                    postfix = str.Trim();

                    if (string.IsNullOrEmpty(postfix))
                    {
                        Logger.Out("can not parse skill : " + info.name + " grow : s" + str, LogLevel.ERROR, null);
                    }
                }
            }
            //处理显示文本
            string replaceStr = string.Empty;
            // Without a parsed index, or when the level lookup fails, the token is replaced by an
            // empty string.
            if (idx >= 0)
            {
                float lvDesc = 0.0f;
                if (SkillConfigInfo.Share().GetSkillLevelDesc(info.id, skillLevel, idx, ref lvDesc))
                {                    
                    string round = isFloat ? "#0.00" : "#0";
                    // E.g. level value 0.15 times 100 gives 15, and with postfix % the text is
                    // 15%; with f1 and value 1.5 the text is 1.50.
                    float thisValue = lvDesc * count;
                    replaceStr = thisValue.ToString(round) + postfix;
                    if (displayNextLevel)
                    {                        
                        float nextValue = 0.0f;
                        // The next-level value is added only if a value exists for skillLevel + 1,
                        // so the last level shows just its own value.
                        if (SkillConfigInfo.Share().GetSkillLevelDesc(info.id, skillLevel + 1, idx, ref nextValue))
                        {
                            // The format receives the current text as {0} and the next-level text
                            // as {1}.
                            replaceStr = string.Format(MLString.Text_0FFA500XiaYiJi1, replaceStr , (nextValue * count).ToString(round) + postfix ); 
                        }
                    }

                }
            }

            // 收集替换列表
            dictionaryReplace[keyStr] = replaceStr;
        }

        // 显示文本
        desc = GetFinalDesc(skillDesc, dictionaryReplace);     

        return desc;
    }

    //////////////////////////////////////////////////////////////////////////
    // 替换文本
    //////////////////////////////////////////////////////////////////////////
    string GetFinalDesc( string desc, Dictionary<string, string> dict)
    {
        string tmp = string.Empty;
        // Each token is replaced everywhere it occurs, so repeated tokens in one description all
        // get the same text.
        foreach (var keyValue in dict)
        {
            if (string.IsNullOrEmpty(keyValue.Key))
            {
                continue;
            }
            desc = desc.Replace(keyValue.Key, keyValue.Value);
        }
        tmp = desc;
        return tmp;
    }

    //////////////////////////////////////////////////////////////////////////
    // 创建参数列表
    //////////////////////////////////////////////////////////////////////////
    bool IsStartWith(string sourceStr, string startStr)
    {
        bool ret = false;
        // Case-insensitive prefix test; callers already lowercase their input.
        if (sourceStr.StartsWith(startStr, StringComparison.CurrentCultureIgnoreCase))
        {
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// Scans once, treating each $ as alternately opening and closing a token; idx marks the last
    /// opening $ and firstLast the last closing one, so idx &gt; firstLast means inside a token.
    /// E.g. a $x$ and $y$ yields $x$ and $y$, $$ yields an empty token, and an unclosed trailing $z
    /// is dropped.
    /// </summary>
    List<string> CreateSkillDescList(string desc)
    {
        List<string> ret = new List<string>();
        int idx = -1;
        int firstLast = -1;
        List<char> tmp = new List<char>(); // 收集器
        for (int i = 0; i < desc.Length;i++ )
        {
            char c = desc[i];
            if (idx > firstLast)
            {
                if (0 == c.CompareTo('$'))
                {
                    firstLast = i;//赋值为最后一个符号的位置
                    tmp.Add(c); // 收集当前字符
                    ret.Add(new string(tmp.ToArray())); // 创建当前字符串
                    tmp.Clear(); // 清空收集器
                }
                else
                {
                    tmp.Add(c); // 收集当前字符
                }
            }
            else
            {
                if (0 == c.CompareTo('$'))
                {
                    idx = i; // 这里说明这个字符可能是$开始 idx=i;
                    tmp.Add(c); // 收集当前字符
                }
            }

        }
        return ret;
    }
}
