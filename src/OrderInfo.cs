/*
 * Holds one purchase order, with fields that default to empty strings and a fresh product. Extra
 * data is stored either raw or as "Base64" followed by encoded UTF-8 text, and getExtraData
 * returns the plain text in both cases.
 */
using System;
using Card2pb;
using System.Text;

public class OrderInfo
{
	public OrderInfo ()
	{
	}

	public bool isFromMail = false;
	public string orderId = string.Empty;
	public string extraData = string.Empty;
	public string orderTime = string.Empty;
	public string orderSign = string.Empty;
	public string callbackURL = string.Empty;

	public UserProduct productInfo = new UserProduct();

	public string getExtraData()
	{
		// Substring(6) skips the six-letter prefix; for example setExtraData("hi") stores
		// "Base64aGk=", which decodes back to "hi".
		if(this.extraData.StartsWith("Base64"))
		{
			string base64EncodeData = this.extraData.Substring(6);
			byte[] byteArray = Convert.FromBase64String(base64EncodeData);
			return Encoding.UTF8.GetString(byteArray);
		}
		else
		{
			return this.extraData;
		}
	}
	
	public void setExtraData(string extraData)
	{
		this.extraData = "Base64" + Convert.ToBase64String(Encoding.UTF8.GetBytes(extraData));
	}
}
