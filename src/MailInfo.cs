/*
 * Holds one UserMail record, the unit the mailbox list and rows share.
 */
using UnityEngine;

using Card2pb;



public class MailInfo{
	private UserMail						mMailData;

	public UserMail MailData 
	{ 
		get { return mMailData; } 
		set
		{ mMailData = value; } 
	}
}
