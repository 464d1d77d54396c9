using System;
using System.IO;
using System.Text;

namespace UnityNet
{
	/// <summary>
	/// One TCP message. On the wire (both ways, integers big-endian):
	///   int32 N = length of the rest, then uint16 key length, the key (UTF-8, e.g. "login",
	///   "pvpSyncData"), int32 stream length and the stream (a protobuf message).
	/// An answer carries the key of its request; the server pushes other messages under theirs.
	/// </summary>
	public class NetPacket
	{
		public Action<NetPacket> callback;

		private MemoryStream mBody = new MemoryStream();

		private byte[] mData;

		private int mReadPos;

		private string mKey;

		/// <summary>
		/// The whole message as written after EncodeHeader.
		/// </summary>
		public byte[] data
		{
			get { return mData; }
		}

		public int Length
		{
			get { return mData != null ? mData.Length : (int)mBody.Length + 4; }
		}

		public int bodyLenght
		{
			get { return mData != null ? mData.Length - 4 : (int)mBody.Length; }
		}

		public string key
		{
			get { return mKey; }
		}

		public void BeginWrite(string msgkey)
		{
			mBody = new MemoryStream();
			mData = null;
			mKey = msgkey;
			byte[] k = Encoding.UTF8.GetBytes(msgkey ?? string.Empty);
			mBody.WriteByte((byte)(k.Length >> 8));
			mBody.WriteByte((byte)k.Length);
			mBody.Write(k, 0, k.Length);
		}

		public void WriteStream(byte[] stream)
		{
			if (stream == null)
			{
				stream = new byte[0];
			}
			WriteInt(mBody, stream.Length);
			mBody.Write(stream, 0, stream.Length);
		}

		public void EncodeHeader()
		{
			MemoryStream all = new MemoryStream();
			WriteInt(all, (int)mBody.Length);
			mBody.WriteTo(all);
			mData = all.ToArray();
			mReadPos = 4;
		}

		/// <summary>
		/// A received message from its body (the bytes after the length).
		/// </summary>
		public static NetPacket FromBody(byte[] body)
		{
			NetPacket packet = new NetPacket();
			packet.mData = new byte[body.Length + 4];
			packet.mData[0] = (byte)(body.Length >> 24);
			packet.mData[1] = (byte)(body.Length >> 16);
			packet.mData[2] = (byte)(body.Length >> 8);
			packet.mData[3] = (byte)body.Length;
			Buffer.BlockCopy(body, 0, packet.mData, 4, body.Length);
			packet.BeginRead(out packet.mKey);
			return packet;
		}

		/// <summary>
		/// Reads the key; the stream follows.
		/// </summary>
		public void BeginRead(out string msgkey)
		{
			mReadPos = 4;
			int len = (mData[mReadPos] << 8) | mData[mReadPos + 1];
			msgkey = Encoding.UTF8.GetString(mData, mReadPos + 2, len);
			mReadPos += 2 + len;
		}

		/// <summary>
		/// The next stream of the message; null when there is none.
		/// </summary>
		public byte[] ReadStream()
		{
			if (mData == null)
			{
				return null;
			}
			if (mReadPos <= 4)
			{
				string k;
				BeginRead(out k);
			}
			if (mReadPos + 4 > mData.Length)
			{
				return null;
			}
			int len = (mData[mReadPos] << 24) | (mData[mReadPos + 1] << 16) | (mData[mReadPos + 2] << 8) | mData[mReadPos + 3];
			if (len < 0 || mReadPos + 4 + len > mData.Length)
			{
				return null;
			}
			byte[] stream = new byte[len];
			Buffer.BlockCopy(mData, mReadPos + 4, stream, 0, len);
			mReadPos += 4 + len;
			return stream;
		}

		private static void WriteInt(Stream s, int v)
		{
			s.WriteByte((byte)(v >> 24));
			s.WriteByte((byte)(v >> 16));
			s.WriteByte((byte)(v >> 8));
			s.WriteByte((byte)v);
		}
	}
}
