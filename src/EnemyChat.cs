/*
 * Loads tab-separated enemy chat lines from a text resource into a static list. Entries are
 * grouped first by enemy id, then by the pair of chat type and condition. Init clears the list
 * before reading the fixed resource, so calling ReadChatResource on its own appends to what is
 * already loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public static class EnemyChat
{
	public class EnemyChatString
	{
		public int  enemyid;
		/// <summary>
		/// Candidate groups for this enemy; each pair of chat type and condition appears once.
		/// </summary>
		public List<ChatString> chatlist;	
	}	
	
	public class ChatString
	{
		public int  chattype;  //聊天类型
		public int  condition;  //判断条件
		public List<string> strlist; //对话候选
	}

	public class ChatResult
	{
		public ChatString cs;
		public int index;
	}
	
	public static List<EnemyChatString> EnemyChatStringList = new List<EnemyChatString>();

	public static System.Random sysrand = new System.Random();
	
	public static void Init() 
    {
        string filename = "documents/enemychatlist_ja";
		EnemyChatStringList.Clear();
		ReadChatResource(filename);

	}
        
    /// <summary>
    /// The first four tab-separated columns are enemy id, chat type, condition and text. Extra
    /// columns are ignored, shorter lines are skipped, and numbers that fail to parse become 0. For
    /// example, "12\t1\t3\tHello" adds "Hello" to enemy 12's group for type 1, condition 3,
    /// creating either level if it is missing.
    /// </summary>
    public static void ReadChatResource(string filename)
	{
		TextAsset ta = Resources.Load<TextAsset>(filename);
		System.IO.StringReader sr = new System.IO.StringReader(ta.text);
		string str = sr.ReadLine();
		
		// Reading stops at the first empty line or at the end of the text, so a blank line ends
		// the input early.
		while (!string.IsNullOrEmpty(str))
		{
			System.String[] s = str.Split('\t');
			if(s.Length < 4)
			{
				str = sr.ReadLine();
				continue;
			}
			
			int enemyid; int.TryParse(s[0], out enemyid);            
			int chattype; int.TryParse(s[1], out chattype);           
			int condition; int.TryParse(s[2], out condition);			
			System.String chatstr = s[3];
			
			EnemyChatString chatstring = null;
			for(int i = 0; i < EnemyChatStringList.Count; i++)
			{	
				if(EnemyChatStringList[i].enemyid == enemyid)
				{
					chatstring = EnemyChatStringList[i];
					break;
				}
			}
			
			if(chatstring == null)
			{
				chatstring = new EnemyChatString();
				chatstring.enemyid = enemyid;
				chatstring.chatlist = new List<ChatString>();
				EnemyChatStringList.Add(chatstring);
			}
			ChatString cs = null;
			for(int i = 0; i < chatstring.chatlist.Count; i++)
			{
				if(chatstring.chatlist[i].chattype == chattype 
					&& chatstring.chatlist[i].condition == condition) {
					cs = chatstring.chatlist[i]; 
					break;
				}   	
			}
			
			if(cs == null)
			{
				cs = new ChatString();
				cs.chattype = chattype;
				cs.condition = condition;
				cs.strlist = new List<string>();
				chatstring.chatlist.Add(cs);
			}
			cs.strlist.Add(chatstr);

			str = sr.ReadLine();
		}	
		
	}
    public static string  Chat(BattlePlayer p, int chattype, int condition)
    {
        return string.Empty; 
    }
    
    public static ChatResult GetChat(BattlePlayer p, int chattype, int condition)
	{
		return null;
	}

    public static ChatResult GetChats(int dialogid, int chattype, int condition)
    {
        return null;
    }
	



}
