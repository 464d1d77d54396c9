// Stand-in for the Xxtea plug-in: XXTEA (corrected Block TEA, Wheeler & Needham 1998) over bytes.
// Format: the plain length is appended as a last 32-bit word before encryption; the key is
// 16 bytes (shorter keys are zero-padded, longer ones cut); words are little-endian.
using System;

namespace Xxtea
{
	public static class XXTEA
	{
		const uint Delta = 0x9E3779B9;

		public static byte[] Encrypt(byte[] data, byte[] key)
		{
			if (data == null || data.Length == 0)
				return data;
			uint[] v = ToWords(data, true);
			Encrypt(v, ToWords(FixKey(key), false));
			return ToBytes(v, false);
		}

		public static byte[] Decrypt(byte[] data, byte[] key)
		{
			if (data == null || data.Length == 0)
				return data;
			if (data.Length % 4 != 0 || data.Length < 8)
				return null;
			uint[] v = ToWords(data, false);
			Decrypt(v, ToWords(FixKey(key), false));
			return ToBytes(v, true);
		}

		static uint Mx(uint sum, uint y, uint z, int p, uint e, uint[] k)
		{
			return (((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4))) ^ ((sum ^ y) + (k[(p & 3) ^ e] ^ z));
		}

		static void Encrypt(uint[] v, uint[] k)
		{
			int n = v.Length - 1;
			if (n < 1)
				return;
			uint z = v[n], y, sum = 0, e;
			int p, q = 6 + 52 / (n + 1);
			while (q-- > 0)
			{
				sum = unchecked(sum + Delta);
				e = (sum >> 2) & 3;
				for (p = 0; p < n; p++)
				{
					y = v[p + 1];
					z = unchecked(v[p] += Mx(sum, y, z, p, e, k));
				}
				y = v[0];
				z = unchecked(v[n] += Mx(sum, y, z, p, e, k));
			}
		}

		static void Decrypt(uint[] v, uint[] k)
		{
			int n = v.Length - 1;
			if (n < 1)
				return;
			uint z, y = v[0], sum, e;
			int p, q = 6 + 52 / (n + 1);
			sum = unchecked((uint)(q * Delta));
			while (sum != 0)
			{
				e = (sum >> 2) & 3;
				for (p = n; p > 0; p--)
				{
					z = v[p - 1];
					y = unchecked(v[p] -= Mx(sum, y, z, p, e, k));
				}
				z = v[n];
				y = unchecked(v[0] -= Mx(sum, y, z, p, e, k));
				sum = unchecked(sum - Delta);
			}
		}

		static byte[] FixKey(byte[] key)
		{
			if (key.Length == 16)
				return key;
			byte[] fixedKey = new byte[16];
			Array.Copy(key, fixedKey, Math.Min(16, key.Length));
			return fixedKey;
		}

		static uint[] ToWords(byte[] data, bool withLength)
		{
			int n = (data.Length + 3) >> 2;
			uint[] v = new uint[withLength ? n + 1 : n];
			for (int i = 0; i < data.Length; i++)
				v[i >> 2] |= (uint)data[i] << ((i & 3) << 3);
			if (withLength)
				v[n] = (uint)data.Length;
			return v;
		}

		static byte[] ToBytes(uint[] v, bool withLength)
		{
			int n = v.Length << 2;
			if (withLength)
			{
				int m = (int)v[v.Length - 1];
				n -= 4;
				if (m < n - 3 || m > n)
					return null;
				n = m;
			}
			byte[] data = new byte[n];
			for (int i = 0; i < n; i++)
				data[i] = (byte)(v[i >> 2] >> ((i & 3) << 3));
			return data;
		}
	}
}
