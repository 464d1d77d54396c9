// Stand-in for the game server's HTTP side. Requests come as WWWRequestHelper writes them: form
// fields in the query (GET, not escaped) or in the body (url-encoded or multipart); param is the
// base64 of the request message, AES-CBC encrypted and base64 again when use_encrypt=1. Answers are
// the protobuf of Card2pb.JPResponse (see src/JPParser.cs), zlib-compressed when
// use_compress_response=1. Under /pkg/ it serves the data package and the game-info tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Card2pb;

public static class Http
{
	static readonly byte[] AesKey = Encoding.UTF8.GetBytes("AES_KEY_PLACEHOLDER_32_BYTES____");
	static readonly byte[] AesIV = Encoding.UTF8.GetBytes("AES_IV_16_BYTES_");
	/// <summary>
	/// One request at a time touches the world.
	/// </summary>
	public static readonly object Lock = new object();

	public static void Run(int port)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		// protobuf-net inspects a message type the first time it meets it, under a lock it waits
		// for with a timeout (which a clock faked by faketime ends at once): two answers meeting a
		// type at once (the first logins' attached data) failed with "Timeout while inspecting
		// metadata". Every message is inspected here, before the first request is taken.
		foreach (Type t in typeof(JPResponse).Assembly.GetTypes())
			if (t.IsDefined(typeof(ProtoBuf.ProtoContractAttribute), false) && !t.ContainsGenericParameters)
				ProtoBuf.Serializer.NonGeneric.PrepareSerializer(t);
		while (true)
		{
			HttpListenerContext c = listener.GetContext();
			System.Threading.ThreadPool.QueueUserWorkItem(_ => Serve(c));
		}
	}

	static void Serve(HttpListenerContext c)
	{
		int code = 200;
		byte[] body;
		string path = c.Request.Url.AbsolutePath;
		while (path.Contains("//"))
			path = path.Replace("//", "/");
		path = path.Trim('/');
		try
		{
			if (path.StartsWith("pkg/") || path.StartsWith("GameInfo/"))
			{
				body = Tables.Serve(path);
				if (body == null)
				{
					code = 404;
					body = Encoding.UTF8.GetBytes("404 Not Found");
				}
				Api.Log(path + " -> " + (code == 200 ? body.Length + " bytes" : "not found"));
			}
			else
			{
				Dictionary<string, string> form = ReadForm(c.Request);
				JPResponse answer;
				lock (Lock)
					answer = Api.Handle(path, form, Param(form));
				body = Serialize(answer);
				string compress;
				if (form.TryGetValue("use_compress_response", out compress) && compress == "1")
					body = Zlib(body);
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("! " + path + ": " + e);
			code = 500;
			body = Encoding.UTF8.GetBytes("Server.InternalError");
		}
		try
		{
			c.Response.StatusCode = code;
			c.Response.ContentLength64 = body.Length;
			c.Response.OutputStream.Write(body, 0, body.Length);
			c.Response.Close();
		}
		catch (Exception)
		{
		}
	}

	public static byte[] Serialize(object message)
	{
		using (var ms = new MemoryStream())
		{
			ProtoBuf.Serializer.NonGeneric.Serialize(ms, message);
			return ms.ToArray();
		}
	}

	public static byte[] Zlib(byte[] data)
	{
		using (var ms = new MemoryStream())
		{
			using (var z = new ZLibStream(ms, CompressionLevel.Optimal))
				z.Write(data, 0, data.Length);
			return ms.ToArray();
		}
	}

	/// <summary>
	/// The request message's bytes. The battle check encrypts param twice, so decryption repeats
	/// while it yields base64 text again.
	/// </summary>
	static byte[] Param(Dictionary<string, string> form)
	{
		string p;
		if (!form.TryGetValue("param", out p) || string.IsNullOrEmpty(p))
			return new byte[0];
		string encrypt;
		if (form.TryGetValue("use_encrypt", out encrypt) && encrypt == "1")
		{
			for (int i = 0; i < 2; i++)
			{
				string plain = Decrypt(p);
				if (plain == null)
					break;
				p = plain;
			}
		}
		try
		{
			return Convert.FromBase64String(p);
		}
		catch (FormatException)
		{
			return new byte[0];
		}
	}

	static string Decrypt(string text)
	{
		try
		{
			byte[] cipher = Convert.FromBase64String(text);
			using (Aes aes = Aes.Create())
			{
				aes.Key = AesKey;
				aes.IV = AesIV;
				string plain = Encoding.UTF8.GetString(aes.DecryptCbc(cipher, AesIV));
				foreach (char ch in plain)
					if (!((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9') || ch == '+' || ch == '/' || ch == '='))
						return null;
				return plain;
			}
		}
		catch (Exception)
		{
			return null;
		}
	}

	static Dictionary<string, string> ReadForm(HttpListenerRequest r)
	{
		var form = new Dictionary<string, string>();
		string query = r.Url.Query;
		if (query.Length > 1)
			ParsePairs(query.Substring(1), form, false);
		if (!r.HasEntityBody)
			return form;
		byte[] body;
		using (var ms = new MemoryStream())
		{
			r.InputStream.CopyTo(ms);
			body = ms.ToArray();
		}
		string type = r.ContentType ?? string.Empty;
		int b = type.IndexOf("boundary=", StringComparison.Ordinal);
		if (b >= 0)
			ParseMultipart(body, "--" + type.Substring(b + 9).Trim('"'), form);
		else
			ParsePairs(Encoding.UTF8.GetString(body), form, true);
		return form;
	}

	/// <summary>
	/// A GET's query is written unescaped, so '+' stays '+'; a url-encoded body turns '+' to space.
	/// </summary>
	static void ParsePairs(string text, Dictionary<string, string> form, bool plusIsSpace)
	{
		foreach (string pair in text.Split('&'))
		{
			int eq = pair.IndexOf('=');
			if (eq <= 0)
				continue;
			string value = pair.Substring(eq + 1);
			if (plusIsSpace)
				value = value.Replace('+', ' ');
			form[pair.Substring(0, eq)] = Uri.UnescapeDataString(value);
		}
	}

	static void ParseMultipart(byte[] body, string boundary, Dictionary<string, string> form)
	{
		string text = Encoding.Latin1.GetString(body);
		foreach (string part in text.Split(boundary))
		{
			int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
			if (head < 0)
				continue;
			string headers = part.Substring(0, head);
			int n = headers.IndexOf("name=", StringComparison.Ordinal);
			if (n < 0)
				continue;
			string name = headers.Substring(n + 5).Split(';', '\r')[0].Trim('"');
			string value = part.Substring(head + 4);
			if (value.EndsWith("\r\n"))
				value = value.Substring(0, value.Length - 2);
			form[name] = Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(value));
		}
	}
}
