// Stand-in for Unity's UnityEngine.WWWForm: the fields of a POST, sent url-encoded, or as
// multipart/form-data once binary data is added (as Unity does).
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;

namespace UnityEngine
{
	/// <summary>
	/// ToContent sends the fields url-encoded while no file has been added, and otherwise as
	/// multipart; a null value becomes empty and a missing type becomes application/octet-stream.
	/// </summary>
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
		readonly List<(string name, byte[] data, string fileName, string mimeType)> m_files = new List<(string, byte[], string, string)>();

		public void AddField(string fieldName, string value) => m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));

		public void AddBinaryData(string fieldName, byte[] contents) => AddBinaryData(fieldName, contents, fieldName + ".dat", null);
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents, fileName, null);
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) =>
			m_files.Add((fieldName, contents, fileName, mimeType ?? "application/octet-stream"));

		internal HttpContent ToContent()
		{
			if (m_files.Count == 0) return new FormUrlEncodedContent(m_fields);
			var multi = new MultipartFormDataContent();
			foreach (var f in m_fields) multi.Add(new StringContent(f.Value), f.Key);
			foreach (var f in m_files)
			{
				var part = new ByteArrayContent(f.data);
				part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mimeType);
				multi.Add(part, f.name, f.fileName);
			}
			return multi;
		}
	}
}
