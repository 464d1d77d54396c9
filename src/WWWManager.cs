/*
 * Runs a single queue of WWWRequest objects and resolves them one at a time from a coroutine that
 * Unity starts. CreateRequest appends requests and CreateRetryRequest puts them at the front. The
 * loop in Start waits for the head request to leave Waiting, removes it, and either hands it to
 * ProcessRequest or, for time-outs and errors, to a retry dialog. While that dialog is open,
 * showDialog holds the whole queue. Results become WWWCleaner callbacks and, for known server
 * error codes, message boxes that mostly lead to logout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

public class WWWManager : MonoBehaviour
{
	public static WWWManager share;

	/// <summary>
	/// Test switches: each makes the next handled request count as timed out or as failing with the
	/// No Current error, then resets itself.
	/// </summary>
	public bool NextRequestTimeOut;

	public bool NextRequestError;

	private bool showDialog = false;

	public int request_cout{ get { return mRequests.Count; } }

	private List<WWWRequest> mRequests = new List<WWWRequest>();

	public static WWWRequest CreateRequest(
		string URL,
		WWWForm form,
		System.Action<JPParser> action,
		bool responsejson = true,
		bool showErrorBox = true, 
		float timeOut = WWWRequest.TIME_OUT_DEFAULT){

		// Personal URLs are refused unless a personal or selectArea callback succeeded within
		// TimeoutTicks. Since AliveTicks starts at 0, such a request made before any success logs
		// out and returns null, so callers must accept null.
		if( WWWRequest.IsPersonalURL(URL, false) ){	
			DateTime now=DateTime.Now;
			if(now.Ticks-WWWRequest.AliveTicks > WWWRequest.TimeoutTicks){
				StateManager.share.ToLogout();
				return null;
			}
		}

		WWWRequest request;
		if(form == null) request = new WWWRequest(URL, action, responsejson, showErrorBox, timeOut);
		else request = new WWWRequest(URL, form, action, responsejson, showErrorBox, timeOut);
		share.mRequests.Add(request);
		return request;
	}
	
	/// <summary>
	/// Retrys the request.
	/// 重新建立Request,此处理通常是由WWW.Error,已经经由show Error Box出现.
	/// </summary>
	public static WWWRequest CreateRetryRequest(WWWRequest rawRequest){

		// The retry copies URL, form, callback and flags but not the time-out, so the constructor
		// default applies. It skips the alive-ticks check and goes to the front of the queue so it
		// runs before anything queued earlier.
		string URL = rawRequest.URL;
		WWWForm form = rawRequest.sendData;
		System.Action<JPParser> action = rawRequest.callback;
		bool responsejson = rawRequest.HasResponse;
		bool showErrorBox=rawRequest.ShowErrorBox;

		WWWRequest request;
		if( form == null) 
			request = new WWWRequest(URL, action, responsejson,showErrorBox);
		else 
			request = new WWWRequest(URL, form, action, responsejson,showErrorBox);

		share.mRequests.Insert(0, request);
		return request;
	}

	IEnumerator Start(){
		while(true){
			if(mRequests.Count == 0){
				yield return null;
				continue;
			}
			// do not query new request when the last one we query when error
			if( showDialog == true)
			{
				yield return null;
				continue;
			}
			WWWRequest request = mRequests[0];

			WWWRequest.State state = request.state;
			if(state == WWWRequest.State.Waiting){
				yield return null;
				continue;
			}

			// Only the head is ever examined, so a slow request blocks all later ones until it
			// finishes or times out.
			mRequests.RemoveAt(0);

			if (NextRequestTimeOut) {
				NextRequestTimeOut = false;
				state = WWWRequest.State.TimeOut;
			}

			// Time-outs and errors from requests with ShowErrorBox off are dropped after OnFinish,
			// with no callback and no cleaner call.
			if (state == WWWRequest.State.TimeOut) {
				request.OnFinish();

				if (request.ShowErrorBox) {
					OnNetworkTimeOut(request);
				}
			} else if (state == WWWRequest.State.Error) {
				request.OnFinish();

				if(request.ShowErrorBox){
					OnNetworkLost(request);
				}
			} else if (state == WWWRequest.State.Done) {
				// Waiting on ProcessRequest keeps the next request from starting until this one's
				// callbacks and cleanup are done.
				yield return StartCoroutine(ProcessRequest(request));
			}
		}
	}

	/// <summary>
	/// Skips the prefix plus one separator character: for "Maintain:x" index is 8 and Substring(9)
	/// yields "x".
	/// </summary>
	string GetMessage(string text, string prefix){
		int index = prefix.Length;
		string result = text.Substring(index+1);
		return TStateChatNoticeNew.onNoticeChange(result);
	}
	
	protected IEnumerator ProcessRequest(WWWRequest request)
	{	
		yield return StartCoroutine(request.DoCallback());
		
		// DoCallback leaves error empty on success, so an error on a request with ShowErrorBox off
		// falls through to the success cleanup.
		string error = request.error;
		if (NextRequestError) {
			NextRequestError = false;
			error = "No Current";
		}
		// response null that has error
		if (!string.IsNullOrEmpty(error) && request.ShowErrorBox) {
			Logger.Out (GetType (), LogLevel.WARNING, "error:" + error);
			WWWCleaner.Get.CallbackError ();
			// Any shown server error drops every queued request, so callers waiting on them never
			// get callbacks.
			mRequests.Clear ();
			if(TStateNetworkWaiting.Instance != null){
				TStateNetworkWaiting.Instance.DestroyMe();
			}
			// Exact codes are matched first, then prefixes; anything else shows the generic error
			// text with code 3.
			if (error.CompareTo ("relogin") == 0)
				ShowReloginBox (request);
			else if (error.CompareTo ("verifyfailure") == 0) {
				ShowVerifyfailureBox (request);
			} else if (error.CompareTo ("nogem") == 0) {
				ShowNoGemErrorBox (request);
			} else if (error.StartsWith ("Maintain")) {
				string value = GetMessage (error, "Maintain");
				ShowMaintenanceBox (value);
			} else if (error.StartsWith ("JsonError")) {
				string value = GetMessage (error, "JsonError");
				string message = string.Format (MLString.ErrorMessage, 1);
				ShowJsonErrorBox (message, value);
			} else if (error.StartsWith ("CallbackError")) {
				string value = GetMessage (error, "CallbackError");
				string message = string.Format (MLString.ErrorMessage, 4);
				ShowCallbackErrorBox (message, value);
			} else if (error.StartsWith ("No Current")) {
				string debugMessage = MLString.Text00209;
				string message = string.Format (MLString.ErrorMessage, 2);
				ShowJsonErrorBox (message, debugMessage);
			} else {
				string message = string.Format (MLString.ErrorMessage, 3);
				ShowJsonErrorBox (message, error);
			}
		} else {
			WWWCleaner.Get.CallbackOK ();
		}
		// Runs on both paths, so every list in the cleaner is emptied after each processed
		// request.
		WWWCleaner.Get.ClearCallback ();
	}
	
	
	protected void OnNetworkTimeOut(WWWRequest request){
		WarningBoxData info = new WarningBoxData(){
			head = MLString.Text00210,
			body = MLString.Text00211,
			Button1String = MLString.Text00489,
			Button2String = MLString.Text00213
		};
		ShowNetworkProblem(request, info);
	}
	
	protected void OnNetworkLost(WWWRequest request){
		WarningBoxData info = new WarningBoxData(){
			head = MLString.Text00210,
			body = MLString.Text00214,
			Button1String = MLString.Text00489,
			Button2String = MLString.Text00213
		};
		
		if( UnityEngine.Debug.isDebugBuild ) {
			info.body += "(" + request.www.error + ")";
		}
		ShowNetworkProblem(request, info);
	}
	
	
	protected void ShowNetworkProblem(WWWRequest request, WarningBoxData info){
		WWWCleaner.Get.CallbackError ();
		var err = request.www.error;
		// Empty errors and unreachable or timed-out connection errors are logged at DEBUG;
		// anything else is logged at ERROR.
		if (string.IsNullOrEmpty(err) || err.Contains("ENETUNREACH") || err.Contains("EHOSTUNREACH") || err.Contains("ETIMEDOUT")) {
			Logger.Out("network error: " + err + "\n" + request.www.url, LogLevel.DEBUG);
		} else {
			Logger.Out("network error: " + err + "\n" + request.www.url, LogLevel.ERROR);
		}
		ShowRetryBox(request, info);
		
	}
	
	protected void ShowMaintenanceBox(string message, string buttonOkText=null){	
		MessageBoxMgr.instance.PopMaintenance(
			message, buttonOkText,
			delegate() {		
			},
			delegate() {
				StateManager.share.ToLogout();
			});
	}

	protected void ShowReloginBox(WWWRequest request){
		MessageBoxMgr.instance.PopError(
			MLString.Text00210, 
			MLString.Text00216,
			StateManager.share.ToLogout,
			null);
	}
	protected void ShowJsonErrorBox(string message, string debugMessage){
		MessageBoxMgr.instance.PopError(
			MLString.Text00217, 
			message, 
			StateManager.share.ToLogout,
			null);
	}

	protected void ShowVerifyfailureBox(WWWRequest request){
		MessageBoxMgr.instance.PopError(
			MLString.Text00218, 
			MLString.Text00219,
			StateManager.share.ToLogout,
			null);
	}

	protected void ShowNoGemErrorBox(WWWRequest request){
		MessageBoxMgr.instance.PopError(
			MLString.Text00218, 
			MLString.Text00220,
			StateManager.share.ToLogout,
			null);
	}

	protected void ShowCallbackErrorBox(string message, string debugMessage){
		string header = MLString.Text00217;
		MessageBoxMgr.instance.PopError(
			header, message, 
			StateManager.share.ToLogout,
			null);
	}
	
	protected void ShowRetryBox(WWWRequest request, WarningBoxData info){
		// Set before the dialog opens so Start stops taking requests. The first button quits the
		// app; the second clears the flag and queues a retry with a waiting screen.
		showDialog = true;
		MessageBoxMgr.instance.PopRetryDialog(info.head,
		                                      info.body,
		                                      info.Button1String,  
		                                      info.Button2String, 
		                                      delegate() {
													Application.Quit ();  
											  },
		                                      delegate() {
													Logger.Out (request.URL);
													WWWRequest retry_request = CreateRetryRequest (request);
													showDialog = false;
													TStateNetworkWaiting.Create (retry_request);
		});
	}
	
}
