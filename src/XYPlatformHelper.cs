/*
 * Login passes a fixed string to its own LoginFinish, and Logout runs the base teardown. User
 * center and gift entry do nothing. LoginFinish expects a comma-separated reply with the token
 * first and the id second.
 */
using UnityEngine;

public class XYPlatformHelper : PlatformHelper
{
    public XYPlatformHelper()
    {
    }

    public override bool NeedCenter
    {
        get { return true; }
    }

    public override bool NeedBind
    {
        get { return false; }
    }

    public override void Init()
    {
       
    }

    public override void Login()
    {
        LoginFinish("aaaaaaa");
    }

    public override void Logout()
    {
        base.Logout();
    }

    public override void EnterUserCenter()
    {
        
    }


	public override void EnterGift ()
	{
		
	}
	

    public override void LoginFinish(string session)
    {
        // At least two parts are needed, and any extra parts are ignored. "t9,u1,x" logs in u1
        // with token t9, while a string without a comma is dropped.
        string[] array = session.Split(new char[] { ',' });
        if (array.Length < 2)
        {
            return;
        }
        string id = array[1];
        string token = array[0];

        StateStartup.share.LoginFinish(id, token);
    }
}
