/*
 * Exposes the dialog and screen-effect operations of DialogManager.share to Lua scripts as static
 * functions of a class named dialog. Register binds each Lua name to a static callback. Most
 * callbacks check their argument count and types on the Lua stack, cast integers to DialogType or
 * DialogPosition, and forward the call to the shared manager. set_content and set_question first
 * resolve the placeholder speaker "hero" to a card from the player's storyline. They then give
 * DialogManager a callback that calls ScriptManager.share.Resume.
 */
using System;
using LuaInterface;

/// <summary>
/// Empty type that serves only as the Lua class key for dialogWrap; it holds no state, and Lua
/// cannot construct it because New is bound to an error.
/// </summary>
public class dialog
{
	public dialog()
	{
	}
}


public class dialogWrap
{
	/// <summary>
	/// Must run on a LuaState before scripts use dialog; BeginClass and EndClass bracket the
	/// registrations, so every RegFunction call has to sit between them.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(dialog), typeof(object), null);
		L.RegFunction("create", new LuaCSFunction(create));
		L.RegFunction("destroy", new LuaCSFunction(destroy));
		L.RegFunction("set_content", new LuaCSFunction(set_content));
		L.RegFunction("New", new LuaCSFunction(_Createdialog));
		L.RegFunction("set_question", new LuaCSFunction(set_question));
		L.RegFunction("set_background", new LuaCSFunction(set_background));
		L.RegFunction("get_selected_id", new LuaCSFunction(get_selected_id));
		L.RegFunction("play_voice", new LuaCSFunction(play_voice));
		L.RegFunction("is_skipping", new LuaCSFunction(is_skipping));
		L.RegFunction("flash", new LuaCSFunction(flash));
		L.RegFunction("redflash", new LuaCSFunction(redflash));
		L.RegFunction("blackout", new LuaCSFunction(blackout));
		L.RegFunction("shake", new LuaCSFunction(shake));
		L.RegFunction("off", new LuaCSFunction(off));
		L.RegFunction("GetClassType", new LuaCSFunction(GetClassType));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Createdialog(IntPtr L)
	{
		// Bound to New so that dialog.New() in Lua raises an error instead of creating an
		// instance; the class is used only through its static functions.
		LuaDLL.tolua_error(L, "dialog class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		ToLua.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int create(IntPtr L)
	{
		// The Lua integer is cast straight to DialogType, so scripts must pass the enum's numeric
		// value; the cast does not reject numbers without a named member.
		ToLua.CheckArgsCount(L, 1);
		int arg0 = ToLua.CheckValue<int>(L, 1);
		DialogManager.share.CreateDialog((DialogType)arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int destroy(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 0);
		// Always passes false to DestroyDialog; Lua callers cannot choose this flag.
		DialogManager.share.DestroyDialog(false);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_content(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 5);
		string arg0 = ToLua.CheckString(L, 1);
		string arg1 = ToLua.CheckString(L, 2);
		int arg2 = ToLua.CheckValue<int>(L, 3);
		string arg3 = ToLua.CheckString(L, 4);
		string arg4 = ToLua.CheckString(L, 5);
		// Lua passes name, model name, position, message, face in that order, but face is moved to
		// the last parameter when SetContent is called.
		set_content(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	static void set_content(string name, string modelname, int position, string message, string face)
	{
		// The literal name hero is a placeholder for the player's card: the storyline entry at
		// position 1 supplies the shown name and model. If no entry has position 1, hero and the
		// given model name are passed on unchanged.
		if (name == "hero")
		{
			var userInfo = GameRuntimeData.GameUserInfo.userInfo;
			var card_data = userInfo.storyline.Find(x => x.position == 1);
			if (card_data != null)
			{
				int userCard_Id = card_data.id;
				var curdata = GameRuntimeData.FindUserCard(userCard_Id);
				name = curdata.Card.name();
				modelname = curdata.Card.model;
			}
		}
		// The lambda resumes the script manager when the dialog manager invokes it; position is
		// cast from int without a range check.
		DialogManager.share.SetContent(name, modelname, (DialogPosition)position, message, () => ScriptManager.share.Resume(), face);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_background(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 1);
		string arg0 = ToLua.CheckString(L, 1);
		DialogManager.share.SetBackground(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_question(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 9);
		string arg0 = ToLua.CheckString(L, 1);
		string arg1 = ToLua.CheckString(L, 2);
		int arg2 = ToLua.CheckValue<int>(L, 3);
		string arg3 = ToLua.CheckString(L, 4);
		string arg4 = ToLua.CheckString(L, 5);
		string arg5 = ToLua.CheckString(L, 6);
		string arg6 = ToLua.CheckString(L, 7);
		string arg7 = ToLua.CheckString(L, 8);
		string arg8 = ToLua.CheckString(L, 9);
		// Nine arguments: speaker, model, position, message, face, then two choice pairs, each an
		// id followed by its text.
		set_question(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		return 0;
	}

	static void set_question(string name, string modelname, int position, string message, string face, string select1_id, string select1_text, string select2_id, string select2_text)
	{
		// Same hero substitution as set_content, so both entry points show the same speaker for
		// hero.
		if (name == "hero")
		{
			var userInfo = GameRuntimeData.GameUserInfo.userInfo;
			var card_data = userInfo.storyline.Find(x => x.position == 1);
			if (card_data != null)
			{
				int userCard_Id = card_data.id;
				var curdata = GameRuntimeData.FindUserCard(userCard_Id);
				name = curdata.Card.name();
				modelname = curdata.Card.model;
			}
		}
		// Both choice ids travel as strings; get_selected_id reads the manager's selected ID back
		// for the script.
		DialogManager.share.SetQuestion(name, modelname, (DialogPosition)position, message, select1_id, select1_text, select2_id, select2_text, () => ScriptManager.share.Resume(), face);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int play_voice(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 2);
		string arg0 = ToLua.CheckString(L, 1);
		string arg1 = ToLua.CheckString(L, 2);
		DialogManager.share.PlayVoice(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_selected_id(IntPtr L)
	{
		// No argument count check here, so extra Lua arguments are ignored; the result is boxed
		// and pushed as one return value.
		ToLua.Push(L, (object)DialogManager.share.GetSelectedID());
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int is_skipping(IntPtr L)
	{
		// Reads a static member of DialogManager, not a member of the shared instance.
		ToLua.Push(L, (object)DialogManager.is_skipping);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int flash(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 0);
		// The effect call's return value is boxed and pushed as the single Lua result, so the
		// script receives whatever object the manager returns; redflash, blackout, shake and off
		// follow the same pattern.
		ToLua.Push(L, (object)DialogManager.share.flash());
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int redflash(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 0);
		ToLua.Push(L, (object)DialogManager.share.redflash());
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int blackout(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 1);
		int arg0 = ToLua.CheckValue<int>(L, 1);
		// The integer argument is forwarded unchanged.
		ToLua.Push(L, (object)DialogManager.share.blackout(arg0));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int shake(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 0);
		ToLua.Push(L, (object)DialogManager.share.shake());
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int off(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 1);
		int arg0 = ToLua.CheckValue<int>(L, 1);
		// The position is cast to DialogPosition as in set_content.
		ToLua.Push(L, (object)DialogManager.share.off((DialogPosition)arg0));
		return 1;
	}

	/// <summary>
	/// The type object that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(dialog);
}
