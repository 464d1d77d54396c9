/*
 * Wraps one Unity WWW download together with its creation time, time-out, callback and error
 * flags, and works out its state on demand. The WWW starts when the object is built, so the
 * time-out is counted from construction. After the download is Done, DoCallback parses the
 * response with JPParser, records any error text that WWWManager dispatches on, and invokes the
 * caller's callback. Success on a personal URL refreshes the shared AliveTicks.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;

using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

public class WWWRequest {
    public const float TIME_OUT_DEFAULT = 100f;

    public enum State {
        Waiting,
        /// <summary>
        /// Started is an alias of Waiting (both 0), so Error, TimeOut and Done are 1, 2 and 3.
        /// </summary>
        Started = Waiting,
        Error,
        TimeOut,
        Done,
    };

    public WWWRequest(string url, 
		WWWForm form, 
		System.Action<JPParser> callback, 
		bool hasresponse, 
		bool showErrorBox, 
		float timeOut = TIME_OUT_DEFAULT) {	
        mTimeRecord = DateTime.Now;
        mWWW = new WWW(url, form);
        mState = State.Waiting;
        URL = url;
        mSendData = form;
        mCallback = callback;
        _hasResponse = hasresponse;
        mShowErrorBox = showErrorBox;
        currentTimeOut = timeOut;
    }

    public WWWRequest(string url, System.Action<JPParser> callback, bool hasresponse, bool showErrorBox, float timeOut = TIME_OUT_DEFAULT) {
        mTimeRecord = DateTime.Now;
        mWWW = new WWW(url);
        mState = State.Waiting;
        URL = url;
        mSendData = null;
        mCallback = callback;
        _hasResponse = hasresponse;
        mShowErrorBox = showErrorBox;
        currentTimeOut = timeOut;
    }

    public void OnFinish() {
        // The Target check skips handlers bound to static methods as well as unset ones.
        if ( onWWWFinish != null && onWWWFinish.Target != null) {
            onWWWFinish.Invoke();
        }
    }

    public State state {
        get {
            bool is_time_out = false;
            TimeSpan pass = DateTime.Now.Subtract(mTimeRecord);
            if (pass.TotalSeconds > currentTimeOut) { is_time_out = true; }

            // Order matters: an elapsed time-out wins even over a finished or failed download, and
            // an error wins over isDone.
            if (is_time_out) {
                mState = State.TimeOut;
            } else if (!string.IsNullOrEmpty(mWWW.error)) {
                mState = State.Error;
            } else if (mWWW.isDone) {
                mState = State.Done;
            } else if (!mWWW.isDone ) {
                mState = State.Waiting;
            } 
			
            return mState;
        }
    }

    public System.Action<JPParser> callback {
        get { return mCallback; }
    }

    public WWWForm sendData {
        get { return mSendData; }
    }

    public bool HasResponse {
        get { return _hasResponse; }
    }

    public WWW www {
        get { return mWWW; }
    }

    public string URL {
        get;
        set;
    }

    public IEnumerator DoCallback() {
        JPParser jp = new JPParser(this, HasResponse);
        yield return StateManager.share.StartCoroutine(jp.Init());
        // Reset to empty so a successful run reports no error. JSON failures get the JsonError:
        // prefix and exceptions from the callback get the CallbackError: prefix; WWWManager strips
        // both later.
        error = string.Empty;
        if (HasResponse) {
            if (jp.isError) {
                UnityEngine.Debug.LogError(jp.ErrorMessage + "::URL:" + URL);
                error = "JsonError:" + jp.ErrorMessage;
                yield break;
            }
            // UpdateAttachedInfo returns an error code string, and any non-empty value stops
            // before the callback runs.
            error =  jp.UpdateAttachedInfo();
            if(!string.IsNullOrEmpty(error)) {
                yield break;
            }
            yield return null;
        }
        try {
            jp.request.OnFinish();
            mCallback.Invoke(jp);
            if (IsPersonalURL(URL, true)) {
                AliveTicks = DateTime.Now.Ticks;
            }
        } catch (Exception e) {
            if (string.IsNullOrEmpty(error)) error = "CallbackError:" + e;
            UnityEngine.Debug.LogError(e + "::URL:" + URL);
        }
        yield return null;
    }

    public bool ShowErrorBox
    {
        get { return mShowErrorBox; }
    }

    /// <summary>
    /// Returns true for any non-empty URL except those containing Account, GameInfo or
    /// Friend/getReportData; with bSelectArea set, Account/selectArea counts as personal too.
    /// </summary>
    public static bool IsPersonalURL(string url, bool bSelectArea){
		if( string.IsNullOrEmpty(url) ){
			return false;
		}else if(bSelectArea && url.Contains("Account/selectArea")){
			return true;
		}else if (url.Contains ("Account")) {
			return false;
		} else if (url.Contains ("GameInfo")) {
			return false;
		} else if ( url.Contains ("Friend/getReportData")) {
			return false;
		}else{
			return true;
		}
	}

    private readonly bool _hasResponse;
    private readonly System.Action<JPParser> mCallback;
    private readonly DateTime mTimeRecord;
    private readonly WWW mWWW;
    protected WWWForm mSendData;
    protected State mState = State.Waiting;
    public System.Action onWWWFinish;
    public string error = null;
    float currentTimeOut = TIME_OUT_DEFAULT;
    public bool mShowErrorBox = true;

    public static long AliveTicks = 0;
    /// <summary>
    /// Ticks are 100 ns each, so this is 1,800 seconds (30 minutes).
    /// </summary>
    public const long TimeoutTicks = 18000000000L;


	
}
