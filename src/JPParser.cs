using System;
using System.Collections;
using System.IO;
using Card2pb;

/// <summary>
/// Reads the answer of a WWWRequest. The response form (the server writes the same):
///   body = bytes of a protobuf Card2pb.JPResponse, zlib-compressed (Ionic.Zlib.ZlibStream, RFC 1950)
///          when the request carries use_compress_response=1 (Config.UseCompressResponse); never
///          encrypted.
///   JPResponse.error    (1, string)  "" when all went well; otherwise the error word the client
///                       acts on: "relogin", "verifyfailure", "nogem", "Maintain:&lt;text shown&gt;",
///                       any other text is shown as a server error. The callback does not run.
///   JPResponse.data     (2, bytes)   the endpoint's response message (protobuf), read by
///                       GetCurrentProto&lt;T&gt;; empty reads as a message with every field unset.
///   JPResponse.attached (3, UpdataUserData) changes of the player's data: items of path (a
///                       member path into GameUserInfo, e.g. "userInfo" or "userInfo.gold") and
///                       value (the JSON of that member), applied by GameRuntimeData.OnServerUpdateInfo
///                       before the callback runs. The first answer carrying it makes GameUserInfo.
/// A request made without response (hasResponse false) is not parsed: its callback reads
/// request.www itself. TCP messages carry a bare protobuf message (GameProtoSerialize/Deserialize).
/// </summary>
public class JPParser
{
	private readonly WWWRequest mRequest;
	private readonly bool mHasResponse;
	private JPResponse mResponse;

	public JPParser(WWWRequest request, bool hasResponse)
	{
		mRequest = request;
		mHasResponse = hasResponse;
	}

	public WWWRequest request
	{
		get { return mRequest; }
	}

	public bool isError { get; private set; }

	public string ErrorMessage { get; private set; }

	public IEnumerator Init()
	{
		if (!mHasResponse)
		{
			yield break;
		}
		try
		{
			byte[] body = mRequest.www.bytes;
			if (body == null || body.Length == 0)
			{
				throw new InvalidDataException("empty response");
			}
			if (Config.Get().UseCompressResponse)
			{
				body = Ionic.Zlib.ZlibStream.UncompressBuffer(body);
			}
			mResponse = ProtoRuntimeDeserialize<JPResponse>(body);
			if (mResponse == null)
			{
				throw new InvalidDataException("response is no JPResponse");
			}
		}
		catch (Exception e)
		{
			isError = true;
			ErrorMessage = e.Message;
		}
	}

	/// <summary>
	/// Hands the attached player data to GameRuntimeData and returns the server's error word
	/// ("" when none).
	/// </summary>
	public string UpdateAttachedInfo()
	{
		if (mResponse == null)
		{
			return string.Empty;
		}
		if (mResponse.attached != null)
		{
			GameRuntimeData.OnServerUpdateInfo(mResponse.attached);
		}
		return mResponse.error ?? string.Empty;
	}

	public T GetCurrentProto<T>()
	{
		byte[] data = mResponse != null ? mResponse.data : null;
		return ProtoRuntimeDeserialize<T>(data ?? new byte[0]);
	}

	public static byte[] ProtoRuntimeSerialize<T>(T t)
	{
		return GenericHelper.ProtoRuntimeSerialize(t);
	}

	public static T ProtoRuntimeDeserialize<T>(byte[] bs)
	{
		return GenericHelper.ProtoRuntimeDeserialize<T>(bs);
	}

	/// <summary>
	/// Body of a TCP message: the protobuf bytes of t (empty for null).
	/// </summary>
	public static byte[] GameProtoSerialize<T>(T t)
	{
		if (t == null)
		{
			return new byte[0];
		}
		using (MemoryStream stream = new MemoryStream())
		{
			ProtoBuf.Serializer.Serialize(stream, t);
			return stream.ToArray();
		}
	}

	/// <summary>
	/// Null when there are no bytes or they are no T.
	/// </summary>
	public static T GameProtoDeserialize<T>(byte[] bytes)
	{
		if (bytes == null)
		{
			return default(T);
		}
		try
		{
			using (MemoryStream stream = new MemoryStream(bytes))
			{
				return ProtoBuf.Serializer.Deserialize<T>(stream);
			}
		}
		catch (Exception e)
		{
			Logger.Out(typeof(JPParser), LogLevel.ERROR, "can not parse " + typeof(T) + ": " + e.Message);
			return default(T);
		}
	}
}
