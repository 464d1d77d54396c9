using System;
using System.Text;
using Xxtea;

/// <summary>
/// Encryption of the settings the game saves: XXTEA over the UTF-8 text, written as base64.
/// </summary>
public class GameEncrypt
{
	private static readonly byte[] Key = Encoding.UTF8.GetBytes("SAVE_KEY_PLACEHOLDER");

	public static string encrypt(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return string.Empty;
		}
		return Convert.ToBase64String(XXTEA.Encrypt(Encoding.UTF8.GetBytes(text), Key));
	}

	/// <summary>
	/// Throws FormatException on text that is not what encrypt wrote.
	/// </summary>
	public static string decrypt(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return string.Empty;
		}
		byte[] plain = XXTEA.Decrypt(Convert.FromBase64String(text), Key);
		if (plain == null)
		{
			throw new FormatException("not an encrypted setting");
		}
		return Encoding.UTF8.GetString(plain);
	}
}
