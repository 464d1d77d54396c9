/*
 * Connects game code to a native store plugin reached through NativePurchaseBridge. A caller
 * starts a purchase or a restore and passes a callback. The native side then sends string messages
 * back into the public methods here, which post form requests to the game server and hand each
 * response body back to the native side. Outcome messages record a Result and open a native
 * dialog, and OnCloseNativeDialog later gives that Result to the stored callback. The instance,
 * the callback and the result are single fields, so a new request replaces whatever the previous
 * one left.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class PurchaseManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; GetInstance returns null before then.
	/// </summary>
	private static PurchaseManager instance;
	public static PurchaseManager GetInstance()
	{
		return instance;
	}
	public enum Result
	{
		None = 0,
		Success = 1,
		Failed = 2,
		Cancel = 3,
	};

	private bool isPlayingPurchase = false;
	/// <summary>
	/// Held from a request until OnCloseNativeDialog invokes it and clears it.
	/// </summary>
	private Action<Result> callbackPurcahse;
	/// <summary>
	/// Reset to None at each request and overwritten by the outcome messages; None is what the
	/// callback receives if the dialog closes before any outcome arrives.
	/// </summary>
	private Result resultPurchase = Result.None;
	private string PublicKey = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";



	void Awake()
	{
		instance = this;
		// Fixes the GameObject name, which native-to-Unity messages use to find their receiver.
		name = "PurchaseManager";
		NativePurchaseBridge.Initialized(PublicKey);
	}


	void update()
	{
		isPlayingPurchase = NativePurchaseBridge.getIsPlaying();
	}


	public bool CanPurchase()
	{
		if (isPlayingPurchase)
		{
			return false;
		}
		return NativePurchaseBridge.CanPayment();
	}


	//UnityからのAPI
	public void RequestPurchaseItemFromUnity(string productId, Action<Result> callback)
	{
		// When a purchase cannot start, the method returns without invoking the callback, so
		// callers must not wait on it.
		if (!CanPurchase())
		{
			return;
		}
		NativePurchaseBridge.StartPayment(productId);
		resultPurchase = Result.None;
		this.callbackPurcahse = callback;
	}


	public void RequestStore(Action<Result> callback)
	{
		if (!CanPurchase())
		{
			return;
		}
		NativePurchaseBridge.StartRestore();
		resultPurchase = Result.None;
		this.callbackPurcahse = callback;
	}


	//Native側からメッセージが来ます。
	IDictionary GetNativeParamTable(string msg)
	{
		// Parses a query-style message: "product_id=gem&locale=ja&app_payment_id=42" gives
		// {product_id: "gem", locale: "ja", app_payment_id: 42}. Pieces that do not split into
		// exactly two parts, such as an empty piece or a value containing '=', are dropped, and a
		// repeated key makes Dictionary.Add throw.
		string[] param = msg.Split('&');
		var dict = new Dictionary<string, object>();
		foreach (string p in param)
		{
			string[] kv = p.Split('=');
			if (kv.Length == 2)
			{
				string key = kv[0];
				string value = kv[1];

				int intTryParse ;
				// Numeric values are stored boxed as int and all others as string, so readers call
				// ToString rather than cast.
				if( int.TryParse(value, out intTryParse ) ){ // 数値計算可能な場合
					dict.Add(key, intTryParse);
				}else{ // 数値計算可能じゃない場合
					dict.Add(key, value);
				}
			}
		}
		return dict;
	}


	public void RequestPaymentStartApi(string msg)
	{
		// The message must carry product_id and locale; for a missing key the IDictionary indexer
		// returns null, and ToString then throws.
		IDictionary paramTable = GetNativeParamTable(msg);

		var requestParam = new WWWForm();
		requestParam.AddField("payment_type_id", 1);
		requestParam.AddField("product_id", paramTable["product_id"].ToString());
		requestParam.AddField("product_type_id", 1);
		requestParam.AddField("locale", paramTable["locale"].ToString());
		// The server's response body goes straight back to the native side; nothing here reads it.
		WWWRequestHelper.SendRequest(WWWURL.PurchaseStart, requestParam.ToString(), (jp) => {
			string body = jp.request.www.text;
			NativePurchaseBridge.OnEndApiPaymentStart(body);
		}, true);
	}

	private void OnDonePaymentStartApi(string response, IDictionary paramTable)
	{
		NativePurchaseBridge.OnEndApiPaymentStart(response);
	}


	public void OnCloseNativeDialog(string msg)
	{
		// The null check and the clearing after the call mean the callback is delivered at most
		// once per request, even if the dialog closes again.
		if(callbackPurcahse != null)
		{
			callbackPurcahse(resultPurchase);
			callbackPurcahse = null;
		}
	}


	private void OpenSuccessDialog()
	{
		string title = "成功";
		string message = "成功";
		NativePurchaseBridge.OpenDialog( title, message);
	}


	private void OpenFailedDialog()
	{
		string title = "失敗";
		string message = "失敗";
		NativePurchaseBridge.OpenDialog( title, message);
	}


	private void OpenCancelDialog()
	{
		string title = "キャンセル";
		string message = "キャンセル";
		NativePurchaseBridge.OpenDialog( title, message);
	}

	#region Android operation

	//購入開始リクエスト
	public void RequestPaymentPurchaseApiForAndroid(string msg)
	{
		Debug.Log("[PurchaseManager] RequestPaymentPurchaseApiForAndroid:"+msg);

		IDictionary paramTable = GetNativeParamTable(msg);

		var requestParam = new WWWForm();
		requestParam.AddField("payment_type_id", 1);
		requestParam.AddField("product_id", paramTable["product_id"].ToString());
		requestParam.AddField("product_type_id", 1);
		requestParam.AddField("locale", paramTable["locale"].ToString());
		WWWRequestHelper.SendRequest(WWWURL.PurchasePaymentAndroid, requestParam.ToString(), (jp) => {
			string body = jp.request.www.text;
			// Android always passes 1 as the payment id, while iOS passes the app_payment_id it
			// kept.
			NativePurchaseBridge.OnEndApiPaymentPurchase(body, 1);
		}, true);
	}
	//購入リクエスト終わった
	public void OnDonePaymentPurchaseApiForAndroid(string response, IDictionary paramTable)
	{
		NativePurchaseBridge.OnEndApiPaymentPurchase(response, 1);
	}
	//購入リクエスト
	public void OnCompleteRequestPurchaseForAndroid(string msg)
	{
		Debug.Log("[PurchaseManager] OnCompleteRequestPurchaseForAndroid");
		// Only records the outcome; the callback fires later, when OnCloseNativeDialog is called.
		resultPurchase = Result.Success;
		OpenSuccessDialog();
	}
	//購入リクエストで失敗
	public void OnErrorRequestPurchaseForAndroid(string msg)
	{
		Debug.Log("[PurchaseManager] OnErrorRequestPurchaseForAndroid");
		resultPurchase = Result.Failed;
		OpenFailedDialog();
	}
	//購入リクエストでキャンセル
	public void OnCancelRequestPurchaseForAndroid(string msg)
	{
		Debug.Log("[PurchaseManager] OnCancelRequestPurchaseForAndroid:"+msg);
		resultPurchase = Result.Cancel;
		OpenCancelDialog();
	}
	// : 処理ナシ - to OnCloseNativeDialog
	public void OnNoneRequestPurchaseForAndroid(string msg)
	{
		Debug.Log("[PurchaseManager] OnNoneRequestPurchaseForAndroid");
	}
	#endregion




	#region Ios operation

	public void RequestPaymentPurchaseForIos(string msg)
	{
		IDictionary paramTable = GetNativeParamTable(msg);

		// Parsed from its string form, so this works whether the table holds an int or a numeric
		// string; a non-numeric value makes int.Parse throw. The id travels in optionParams
		// through the request lambda to OnDonePaymentPurchaseApiForIos.
		int paymentIdForIosReceipt = int.Parse(paramTable["app_payment_id"].ToString());	//レシート送信時に使用するために持っておく
		IDictionary optionParams = new Dictionary<object, object>();	//API結果が渡されるまで持っておく
		optionParams.Add("app_payment_id", paymentIdForIosReceipt);

		var requestParam = new WWWForm();
		requestParam.AddField("payment_type_id", 1);
		requestParam.AddField("product_id", paramTable["product_id"].ToString());
		requestParam.AddField("product_type_id", 1);
		requestParam.AddField("locale", paramTable["locale"].ToString());
		WWWRequestHelper.SendRequest(WWWURL.PurchasePaymentIos, requestParam.ToString(), (jp) => {
			string body = jp.request.www.text;
			OnDonePaymentPurchaseApiForIos(body, optionParams);
		}, true);
	}
	//購入リクエスト終わった
	public void OnDonePaymentPurchaseApiForIos(string response, IDictionary paramTable)
	{
		// Falls back to 1, the value the Android path uses, when no table or no app_payment_id is
		// given.
		int paymentIdForIosReceipt = 1;

		if(paramTable != null && paramTable.Contains("app_payment_id"))
		{
			paymentIdForIosReceipt = (int)paramTable["app_payment_id"];
		}

		NativePurchaseBridge.OnEndApiPaymentPurchase(response, paymentIdForIosReceipt);
	}
	//購入リクエスト
	public void OnCompleteRequestPurchaseForIos(string msg)
	{
		Debug.Log("[PurchaseManager] OnCompleteRequestPurchaseForIos");
		resultPurchase = Result.Success;
		OpenSuccessDialog();
	}
	//購入リクエストで失敗
	public void OnErrorRequestPurchaseForIos(string msg)
	{
		Debug.Log("[PurchaseManager] OnErrorRequestPurchaseForIos");
		resultPurchase = Result.Failed;
		OpenFailedDialog();
	}
	//購入リクエストでキャンセル
	public void OnCancelRequestPurchaseForIos(string msg)
	{
		Debug.Log("[PurchaseManager] OnCancelRequestPurchaseForIos:"+msg);
		resultPurchase = Result.Cancel;
		OpenCancelDialog();
	}
	// : 処理ナシ - to OnCloseNativeDialog
	public void OnNoneRequestPurchaseForIos(string msg)
	{
		Debug.Log("[PurchaseManager] OnNoneRequestPurchaseForIos");
	}
	#endregion

	public bool isBackKey(){
		return isPlayingPurchase;
	}

}
