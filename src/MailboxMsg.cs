/*
 * Keeps the mailbox's mail list. It merges incoming batches with the current list, drops
 * duplicates by mail id, sorts the result and caps it at 50 entries. While useMemeryData is true
 * the list lives only in memory, so the constructor's load from UserSetting and Save's write are
 * both skipped. Otherwise the list is stored as JSON under the MailMsgHeader key.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using Card2pb;
public class MailboxMsg
{
	private bool useMemeryData = true;

	private int mMaxCount = 50;
	private string mFileName = "MailMsgHeader";
	
	public List<MailInfo>														mMsgList = new List<MailInfo>();

	public MailboxMsg()
	{
		if (!useMemeryData) 
		{
			string value = UserSetting.getCurUserSetting().getAttr(mFileName, string.Empty);
			
			if (!string.IsNullOrEmpty(value)) 
			{
				mMsgList = JsonMapper.ToObject<List<MailInfo>>(value);
				Sort();
			}
		}
	}

	/// <summary>
	/// Appends each source mail whose id is not yet in the destination, so on a duplicate id the
	/// copy added first wins. Null lists or an empty source leave the destination unchanged.
	/// </summary>
	void AddMailToList(List<MailInfo> src_list, List<MailInfo> dst_list)
	{
		if (null == src_list || null == dst_list || src_list.Count <= 0) {
			return;
		}

		foreach(MailInfo mail_info in src_list)
		{
			MailInfo info = dst_list.Find(
				delegate(MailInfo mail)
				{
					return (mail.MailData.id == mail_info.MailData.id);
				}
			);

			if(null != info)
			{
				continue;
			}
			
			dst_list.Add(mail_info);
		}
	}



	/// <summary>
	/// New mails go in before the old ones, so a fresh copy replaces a stored mail with the same
	/// id. Trimming comes after sorting, so the entries past 50 that are dropped are the lowest in
	/// sort order.
	/// </summary>
	public void AddNewMsg(List<MailInfo> msgList, bool save = true)
	{
		if (null == msgList || msgList.Count == 0)
			return;

		//1. copy old msg list to tmp list
		List<MailInfo> tmpList = new List<MailInfo>();
		if (mMsgList.Count > 0)
		{
			tmpList.AddRange(mMsgList);
		}
		//2. clear mshgList

		mMsgList.Clear();

		//3. add new msg to msgList
		AddMailToList(msgList, mMsgList);


		//4. add old msg to msgList
		AddMailToList(tmpList, mMsgList);


		//5. find and remove newly added exceeding msg
		Sort();

		int count = mMsgList.Count;
		if (count > mMaxCount)
		{
			mMsgList.RemoveRange(mMaxCount, count-mMaxCount);
		}
		
		//6. save to file
		if (save)
			Save();
	}

	public void Save()
	{
		if (!useMemeryData && null != mFileName)
			UserSetting.getCurUserSetting().setAttr(mFileName,  JsonMapper.ToJson(mMsgList), string.Empty);
	}

	public void Sort()
	{
		mMsgList.Sort(MailCompare);
	}

	/// <summary>
	/// Orders unread before read, then type 2 before other types, then unreceived before received,
	/// then newest s_time first. For example, two unread mails of the same type and state with
	/// s_time 200 and 100 put 200 first, because the time comparison is negated.
	/// </summary>
	public static int MailCompare(MailInfo lhs, MailInfo rhs)
	{
		//1. sort by date
		int cmp_time = - lhs.MailData.s_time.CompareTo(rhs.MailData.s_time);


		//2. sort by read state
		int l_is_read = lhs.MailData.is_read ? 1 : 0;
		int r_is_read = rhs.MailData.is_read ? 1 : 0;
		int cmp_is_read = l_is_read - r_is_read;


		//3. sort by received state
		int l_is_receiver = lhs.MailData.is_receiver ? 1 : 0;
		int r_is_receiver = rhs.MailData.is_receiver ? 1 : 0;
		int cmp_is_receiver = l_is_receiver - r_is_receiver;

		int l_is_newType = lhs.MailData.type == 2 ? 1 : 0;
		int r_is_newType = rhs.MailData.type == 2 ? 1 : 0;
		int cmp_is_newType = r_is_newType - l_is_newType;
		
		//4. compare in priority order
		if (cmp_is_read != 0)
			return cmp_is_read;

		if(cmp_is_newType != 0)
			return cmp_is_newType;

		if (cmp_is_receiver != 0)
			return cmp_is_receiver;
	
		return cmp_time;
	}
}
