/*
 * Reads a compact tagged binary format into existing .NET objects by reflection, and writes raw
 * varints, strings and byte blobs. A message is the marker byte kTPMark, a varint count of UTF-8
 * names, then one value; each value starts with a byte whose top three bits give its type and
 * whose low five bits, when nonzero, hold a small value or count plus one. ReadObject and
 * SetObjectValue load the names into obj_name_list_, which map keys and field names refer to by
 * index, then call ReadObjectCore. That method recurses into arrays, lists, dictionaries and class
 * members, and uses SkipOneObject to pass over data it cannot place. DumpBuffer walks the same
 * format into readable text.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections.Generic;

public class TinyProtocol
{
	static class Types
	{
		/*
		 * Type IDs -- 3 bits, occupying the high bits of the first byte.
		 */
		public const byte STOP = 0;

		public const byte I32 = 1 << 5;

		public const byte I64 = 2 << 5;

		public const byte SINGLE = 3 << 5;

		public const byte BINARY = 4 << 5;

		public const byte LIST = 5 << 5;

		/// <summary>
		/// MAP is 6&lt;&lt;5 = 192; id 7 (head 0xE0) has no constant, so such a byte reaches the
		/// unknown-type branches.
		/// </summary>
		public const byte MAP = 6 << 5 ;
	}

	/// <summary>
	/// Expected as the first byte of every message; ReadObject, SetObjectValue and DumpBuffer stop
	/// early when it differs.
	/// </summary>
	public byte kTPMark = 124;

	private Stream stream_ = null;

	public TinyProtocol(Stream s)
	{
		this.stream_ = s;
	}

	public TinyProtocol(byte[] buf){
		this.stream_ = new MemoryStream(buf);
	}

	/// <summary>
	/// Also true with no stream; SetObjectValue uses it to spot a payload that ends right after the
	/// name table.
	/// </summary>
	public bool eof()
	{
		if ( this.stream_ == null )
			return true ;
		if ( this.stream_.Position < this.stream_.Length )
			return false ;
		return true ;
	}

	/// <summary>
	/// ZigZag keeps small magnitudes short: for n = -1, n&lt;&lt;1 is -2 and n&gt;&gt;31 is all
	/// ones, and their XOR is 1; 0, -1, 1, -2 map to 0, 1, 2, 3.
	/// </summary>
	private uint intToZigZag(int n) {
		return (uint)(n << 1 ^ n >> 31);
	}

	private ulong longToZigzag(long n) {
		return (ulong)(n << 1 ^ n >> 63);
	}

	/// <summary>
	/// At end of stream Stream.ReadByte gives -1, which this cast turns into 255.
	/// </summary>
	public byte ReadByte()
	{
		return (byte)this.stream_.ReadByte();
	}

	/// <summary>
	/// Throws on a negative length, one above int.MaxValue, or, on a seekable stream, one longer
	/// than what is left: at Position 10 of Length 12, a length of 3 throws.
	/// </summary>
	private int CheckLength(long length)
	{
		if (length < 0 || length > int.MaxValue || (this.stream_.CanSeek && length > this.stream_.Length - this.stream_.Position))
			throw new EndOfStreamException("length " + length + " exceeds remaining data");
		return (int)length;
	}

	/// <summary>
	/// Names travel as varint indices into the table loaded from the header, so this throws if no
	/// header has been read.
	/// </summary>
	private string ReadName()
	{
		uint idx = ReadVarint32();
		if (obj_name_list_ == null || idx >= obj_name_list_.Length)
			throw new Exception("name index out of range " + idx);
		return obj_name_list_[idx];
	}


	public byte[] ReadBinary()
	{
		int length = CheckLength(ReadVarint32());
		if ( length == 0 )
			return new byte[0] ;

		byte[] buf = new byte[length];
		this.stream_.Read(buf, 0, length);
		return buf;
	}

	/// <summary>
	/// Used for lengths taken from a tag's low bits and for the 4-byte float, so no length prefix
	/// is read.
	/// </summary>
	private byte[] ReadBinary(int length)
	{
		CheckLength(length);
		if (length == 0)
			return new byte[0];
		
		byte[] buf = new byte[length];
		this.stream_.Read(buf, 0, length);
		return buf;
	}
	
	/// <summary>
	/// Each byte adds its low 7 bits at shift 0, 7, 14, and a clear high bit ends the value; bytes
	/// 0xAC 0x02 give 0x2C | (2&lt;&lt;7) = 300. A sixth continuation byte throws.
	/// </summary>
	public uint ReadVarint32()
	{
		uint result = 0;
		int shift = 0;
		while(true)
		{
			byte b = ReadByte();
			result |= (uint)(b & 0x7f) << shift;
			if ((b & 0x80) != 0x80) break;
			shift += 7;
			if (shift >= 35) throw new Exception("varint32 too long");
		}
		return  result;
	}

	/// <summary>
	/// Same scheme for 64 bits, allowing up to ten bytes before the shift reaches 70 and throws.
	/// </summary>
	private ulong ReadVarint64()
	{
		int shift = 0;
		ulong result = 0;
		while(true)
		{
			byte b = ReadByte();
			result |= (ulong)(b & 0x7f) << shift;
			if ((b & 0x80) != 0x80) break;
			shift += 7;
			if (shift >= 70) throw new Exception("varint64 too long");
		}
		return result;
	}
	
	/// <summary>
	/// Undoes ZigZag: n = 3 gives (3&gt;&gt;1) = 1 XOR -(1) = -2, and n = 4 gives 2.
	/// </summary>
	private int zigzagToInt(uint n) 
	{
		return (int)(n >> 1) ^ -(int)(n & 1 );
	}
	
	private long zigzagToLong(ulong n) 
	{
		return (long)(n >> 1) ^ -(long)(n & 1);
	}

	/// <summary>
	/// Reads a full 32-bit ZigZag varint and keeps only its low 16 bits.
	/// </summary>
	public short ReadI16()
	{
		return (short)zigzagToInt(ReadVarint32());
	}

	public int ReadI32()
	{
		return zigzagToInt(ReadVarint32());
	}

	public long ReadI64()
	{
		return zigzagToLong(ReadVarint64());
	}

	/// <summary>
	/// Four raw bytes in the machine's byte order via BitConverter, with no varint or length
	/// prefix.
	/// </summary>
	public float ReadSingle()
	{
		byte[] buf = this.ReadBinary(4);
		return BitConverter.ToSingle(buf, 0);
	}
	

	public string ReadString()
	{
		int length = CheckLength(ReadVarint32());
		if(length == 0) 
			return String.Empty;

		byte[] buf = ReadBinary(length);
		return System.Text.Encoding.UTF8.GetString(buf);
	}

	/// <summary>
	/// Scratch buffer for every WriteVarint32 call; five bytes hold any uint, because 32 bits need
	/// at most five 7-bit groups.
	/// </summary>
	byte[] i32buf = new byte[5];
	/// <summary>
	/// Emits 7 bits per byte, lowest first, setting 0x80 on all but the last, so 300 becomes 0xAC
	/// 0x02; the value is written as given, without ZigZag.
	/// </summary>
	public void WriteVarint32(uint n)
	{
		int idx = 0;
		while(true)
		{
			if ((n & ~0x7F) == 0) 
			{
				i32buf[idx++] = (byte)n;
				break ;
			}
			else 
			{
				i32buf[idx++] = (byte)((n & 0x7f) | 0x80);
				n >>= 7;
			}
		}
		this.stream_.Write(this.i32buf, 0, idx); 
	}
	
	/// <summary>
	/// Writes a varint byte count then the UTF-8 bytes, which ReadString reads back; no tag byte is
	/// written.
	/// </summary>
	public void WriteString(string str)
	{
		byte[] buf = System.Text.Encoding.UTF8.GetBytes(str);
		this.WriteBinary(buf , 0 , buf.Length );
	}
	
	public void WriteBinary(byte[] bin)
	{
		this.WriteBinary(bin, 0, bin.Length);
	}
	
	private void WriteBinary(byte[] buf, int offset, int length)
	{
		this.WriteVarint32((uint)length);
		this.stream_.Write(buf, offset, length);
	}
	
	void SkipOneObject()
	{
		SkipOneObject(ReadByte());
	}
	
	/// <summary>
	/// Consumes one value without building anything: inline I32 values need no more bytes, inline
	/// BINARY lengths are small-1, LIST and MAP counts come inline or as a varint, each MAP entry
	/// is a name index then a tagged value, and STOP has no payload.
	/// </summary>
	void SkipOneObject( byte fist_byte )
	{
		int head = fist_byte & 0xE0;
		int small = fist_byte & 0x1F;
		if(head == Types.I32){
			if(small > 0)
				return;
			ReadI32();
		}else if( head == Types.I64) 
		{
			ReadI64();
		}else if( head == Types.BINARY)
		{
			if(small > 0)
				ReadBinary(small - 1);
			else
				ReadBinary();
		}else if( head == Types.SINGLE)
		{
			this.ReadSingle();
		}else if( head == Types.LIST) 
		{
			// First byte 0xA3 is head LIST with small 3, so two elements follow, each with its own
			// tag byte.
			int l = (small > 0 ? small - 1 : CheckLength(ReadVarint32()));
			for(int i = 0; i < l; i++)SkipOneObject(); 				
		}else if( head == Types.MAP) 
		{
			int l = (small > 0 ? small - 1 : CheckLength(this.ReadVarint32()));
			for(int i = 0; i < l; i++){ 
				this.ReadVarint32(); //skip name id
				SkipOneObject(ReadByte()); //value
			}
		}else if(head == Types.STOP) 
		{ 	
			//skip stop
		}else 
		{
			throw new Exception("unknown type id"+head); //can't be here
		}
	}


	/// <summary>
	/// Shared empty arrays for finding parameterless constructors and invoking members with no
	/// arguments.
	/// </summary>
	static System.Type[] nullTypeArray = new  System.Type[0];
	static object[] 	 nullObjArray  = new  object[0];
	
	/// <summary>
	/// Converts one tagged value to t, reusing root when it is an existing object so members
	/// missing from the data keep their values. Primitive targets are matched first; a head that
	/// does not suit the primitive target drops to the generic path below. STOP returns root
	/// unchanged.
	/// </summary>
	object ReadObjectCore(object root, Type t)
	{
		byte fist_byte = ReadByte();
		int head = fist_byte & 0xE0;
		int small = fist_byte & 0x1F;
		if(head == Types.STOP) //stop
		{ 	
			return root;
		}
		
		if ( t == typeof(int)) 
		{
			if ( head == Types.I32 )
				return small > 0 ? small-1 : ReadI32();
			if(head == Types.I64) 
				return (int)ReadI64();
			if( head == Types.SINGLE) 
				return (int)ReadSingle();
		}else if (t == typeof(long)) 
		{
			if ( head == Types.I32 )
				return small > 0 ? (long)small-1 : ReadI32();
			if(head == Types.I64) 
				return ReadI64();
		}else if (t == typeof(string)) 
		{
			if ( head == Types.BINARY )
				return small > 0 ? Encoding.UTF8.GetString(ReadBinary(small-1)) : ReadString();
			if ( head == Types.I32 )
				return small > 0 ? (small-1).ToString() : ReadI32().ToString();
			if(head == Types.SINGLE) 
				return ReadSingle().ToString();
		}else if (t == typeof(bool)) 
		{
			if ( head == Types.I32 )
				return small > 0 ? small==2 : ReadI32() != 0;
		}else if (t == typeof(float)) 
		{
			if ( head == Types.I32 )
				return small > 0 ? (float)small-1 : ReadI32();
			if(head == Types.SINGLE) 
				return ReadSingle();
		}else if (t.IsArray && head == Types.LIST) 
		{
			int l = (small > 0 ? small - 1 : CheckLength(ReadVarint32()));
			// Arrays are always rebuilt at the sent length, so each GetValue(i) yields the element
			// default and reference elements are built new.
			root = Array.CreateInstance(t.GetElementType(), l);
			Array arr = (Array)root;
			for(int i = 0; i < l; i++) 
				arr.SetValue( ReadObjectCore(arr.GetValue(i), t.GetElementType() ) ,i ); 
			return root;
		}
		
		//construct object, if can't construct obj for null, throw error
		if(root == null) {
			ConstructorInfo ci = t.GetConstructor(nullTypeArray); 
			if(ci == null){
				throw new Exception("type need a default construct, no parameter! :" + t.FullName);
			}
			root = ci.Invoke(nullObjArray);
		}
		
		
		IList lst = root as IList;
		if ( lst != null) 
		{
			// Lists are cleared first, so the data replaces the contents instead of merging with
			// them.
			lst.Clear();
			if(head == Types.STOP) //stop, null list
				return root;
			if ( head == Types.LIST ) 
			{ 
				int l = (small > 0 ? small - 1 : CheckLength(ReadVarint32()));
				// The element type comes from the first generic argument, and every element is
				// built from null.
				Type arg_type = t.GetGenericArguments()[0];
				for(int i = 0; i < l ; i++) 
					lst.Add( ReadObjectCore(null , arg_type));
				return root;
			}
		}
		
		
		IDictionary dic = root as IDictionary; //leave list
		if( dic != null) 
		{
			Type[] arg_types = t.GetGenericArguments();
			Type key_type    = arg_types[0]; // key type must be string
			Type value_type  = arg_types[1];
			// The count is read only for a MAP or LIST head; any other value is skipped whole.
			int l = (head != Types.MAP && head != Types.LIST) ? 0 : (small > 0 ? small - 1 : CheckLength(this.ReadVarint32()));
			
			//map's dictionary
			if( head == Types.MAP) 
			{
				for( int i = 0; i < l ; i++) 
				{
					// Keys come from the name table; for int-keyed dictionaries the name text is
					// parsed, so "42" becomes 42 and a non-numeric name throws.
					string key = ReadName();
					object key_obj = null;
					if( key_type == typeof(string))
						key_obj = key;
					else if(key_type == typeof(int))
						key_obj = int.Parse( key );
					else 
						throw new Exception("dic key not support type " + key_type.FullName);
					
					// Existing values are passed back in, so nested objects are updated in place
					// and keys absent from the data stay.
					object old = null;
					if(dic.Contains(key_obj))
						old = dic[key_obj];
					dic[key_obj] = ReadObjectCore(old, value_type);
				}
				return root;
			}
			else if ( head == Types.LIST ) 
			{
				if(key_type != typeof(int))
					throw new Exception("list can't convert to map " + t.FullName);
				
				// A LIST into an int-keyed dictionary first clears it, then fills keys 0 to l-1.
				dic.Clear();
				for( int i = 0; i < l ; i++) 
				{
					object value = null;
					if( dic.Contains(i)) value = dic[i];
					dic[i] = ReadObjectCore( value , value_type);
				}
				return root;
			}
			// Any other head is consumed and the dictionary is left as it was.
			SkipOneObject(fist_byte);
			return root;
		}
		
		if(t.IsClass)
		{
			if( head == Types.MAP) 
			{
				int l = (small > 0 ? small - 1 : CheckLength(this.ReadVarint32()));
				for(int i = 0; i < l; i++)
				{
					//read split field
					string name = ReadName();
					// Each MAP entry names a public instance member; the first match is used, and
					// unknown names are skipped after an optional warning.
					MemberInfo[] mis = t.GetMember(name, BindingFlags.Public|BindingFlags.Instance );
					if(mis == null || mis.Length == 0) 
					{
						if(Config.Get().DebugLevelInfo) UnityEngine.Debug.LogWarning("Skip Unknown Field " + name + " for " + t.FullName);
						SkipOneObject(ReadByte());
						continue; 
					}
					
					MemberInfo mi = mis[0];
					object value = null;
					if(mi.MemberType == MemberTypes.Property )
					{
						PropertyInfo pi = (PropertyInfo)mi;
						Type pt = pi.PropertyType;
						// The current value is passed in so nested objects update in place rather
						// than being replaced.
						value = pi.GetValue ( root ,nullObjArray);
						//scan I64 as I32 for int field in class, because some lua number
						pi.SetValue( root , ReadObjectCore( value , pi.PropertyType) , nullObjArray);
						continue;
					}else {
						FieldInfo fi = (FieldInfo)mi;
						Type pt = fi.FieldType;
						value = fi.GetValue( root );
						fi.SetValue( root , ReadObjectCore( value , fi.FieldType)  );
					}
				}
				return root;
			}
			else if ( head == Types.LIST ) 
			{
				// A LIST for a class object is accepted only when empty; a nonzero count logs an
				// error and returns root without reading the elements.
				uint l = small > 0 ? (uint)(small - 1) : ReadVarint32();
				if(l != 0) {
					UnityEngine.Debug.LogError("Fail read map " + t.FullName + " rtype " + (fist_byte>>5));
				}
				return root;
			}
		}
		
		//end know type
		UnityEngine.Debug.LogError("Fail read type " + t.FullName + " rtype " + (fist_byte>>5));
		// Skipping the unmatched value keeps the stream aligned for the value that follows.
		SkipOneObject(fist_byte);
		return root;
	}
	
	/// <summary>
	/// Name table from the most recent header; it is replaced on each header read and used by
	/// ReadName for the whole message.
	/// </summary>
	string[] obj_name_list_ = null;
	
	/// <summary>
	/// Returns false for a null root or a wrong marker; otherwise loads the name table and fills
	/// root in place.
	/// </summary>
	public bool ReadObject (object root)
	{
		if(root == null) return false;
		
		byte mark = this.ReadByte();
		if(mark != kTPMark)
			return false;

		// CheckLength bounds the name count by the bytes left on a seekable stream before the
		// table is allocated.
		uint name_cnt = (uint)CheckLength(this.ReadVarint32());
		obj_name_list_ = new string[name_cnt];
		for( int i = 0 ; i < name_cnt ; i ++)
			obj_name_list_[i] = this.ReadString();

		ReadObjectCore(root, root.GetType());
		return true;
	}
	
	/// <summary>
	/// Walks a dot-separated path from root, one dictionary key or public field or property per
	/// segment, and reads the stream's value into the last one. Missing intermediate values are
	/// created and stored on the way. Returns false for a null root, a wrong marker or an unknown
	/// member.
	/// </summary>
	public bool SetObjectValue(object root , string path )
	{
		if(root == null) return false;
		
		byte mark = this.ReadByte();
		if(mark != kTPMark)
			return false;

		uint name_cnt = (uint)CheckLength(this.ReadVarint32());
		obj_name_list_ = new string[name_cnt];
		for( int i = 0 ; i < name_cnt ; i ++)
			obj_name_list_[i] = this.ReadString();
		
		if(string.IsNullOrEmpty(path))
		{
			//read full object
			ReadObjectCore(root, root.GetType());
			return true;
		}
		
		// For "items.3.count", "items" is looked up as a member, 3 as a dictionary key converted
		// to its key type, and "count" as a member of that value, which receives the data.
		string[] splitName = path.Split( new char[] {'.'});
		object cur_root = root;
		for(int i = 0 ; i < splitName.Length ;i ++)
		{
			string v = splitName[i];
			bool is_last = i == splitName.Length - 1;
			Type cur_type = cur_root.GetType();


			int idx = 0;
			bool flag = int.TryParse(v, out idx); 
			IDictionary cur_dic  = cur_root as IDictionary;
			IList 		cur_list = cur_root as IList;
			
			//scan next dict
			if(cur_dic != null) 
			{
				Type[] arg_types = cur_type.GetGenericArguments();
				Type key_type    = arg_types[0]; 
				Type value_type  = arg_types[1]; 
				
				object key_obj = null ; 
				object value   = null ; 

				// String keys are used as written; other keys are converted with
				// Convert.ChangeType, so "3" can become a long or short key.
				if( key_type == typeof(string))
					key_obj = v;
				else if(flag)
					key_obj = Convert.ChangeType(idx, key_type);
				else
					key_obj = Convert.ChangeType(v, key_type);
				
				if( key_obj == null) return false;
				if(cur_dic.Contains(key_obj))
					value = cur_dic[key_obj];

				
				if(is_last) {
                    // A payload ending right after the name table removes the key instead of
                    // writing it.
                    if(this.eof())
                    {
                        cur_dic.Remove(key_obj);
                    }
                    else
                    {
                        cur_dic[key_obj] = ReadObjectCore(value, value_type);
                    }
					return true;
				}else {
					if(value == null) {
						// Missing intermediate dictionary entries are created empty before the walk
						// continues.
						value = value_type.GetConstructor(nullTypeArray).Invoke(nullObjArray);
						cur_dic[key_obj] = value;
					}
					// Walking into a value type would change only a boxed copy, never the value
					// stored in the dictionary.
					if( value_type.IsValueType ||  value_type == typeof(string)) throw new Exception("sub type is value type!");
					cur_root = value;
				}
			}else if (cur_list != null)
			{
				// Lists cannot be addressed by index here; int-keyed dictionaries can.
				throw new Exception("Can't modify element in list!");
			}else {
				MemberInfo mi = null;
				// Unlike ReadObjectCore, the lookup is limited to properties and fields.
				MemberInfo[] mis = cur_type.GetMember(v, MemberTypes.Property | MemberTypes.Field , BindingFlags.Public|BindingFlags.Instance );
				if(mis.Length > 0) mi = mis[0];
				if(mi == null) return false;
				
				object value;
				if(mi.MemberType == MemberTypes.Property )
				{
					PropertyInfo pi = (PropertyInfo)mi;
					value = pi.GetValue (cur_root , nullObjArray);
					if(is_last) {
						pi.SetValue (cur_root , ReadObjectCore(value , pi.PropertyType) , null) ;
						return true;
					}else {
						if(value == null) {
							// Creation needs a public parameterless constructor, and the new
							// object is stored before the walk goes into it.
							value = pi.PropertyType.GetConstructor(nullTypeArray).Invoke(nullObjArray);
							pi.SetValue (cur_root , value , null);
						}
						cur_root = value;
					}
				}else {
					FieldInfo fi = (FieldInfo)mi;
					value = fi.GetValue( cur_root );
					if(is_last) {
						fi.SetValue( cur_root , ReadObjectCore( value , fi.FieldType)  );
						return true;
					}else {
						if(value == null ) {
							value = fi.FieldType.GetConstructor(nullTypeArray).Invoke(nullObjArray);
							fi.SetValue( cur_root , value );
						}
						cur_root = value;
					}
				}
			}
			if(cur_root == null) return false;
		}
		return false;
	}

	#region DumpToString
	/// <summary>
	/// Renders one value as compact text: lists as [a,b], maps as {name:value}, STOP as null,
	/// binary as bare UTF-8 text. It follows the same tag rules as SkipOneObject.
	/// </summary>
	void DumpObjectCore(byte fist_byte , StringBuilder sb)
	{
		int head = fist_byte & 0xE0;
		int small = fist_byte & 0x1F;
		if(head == Types.I32){
			if(small > 0)
				sb.Append ( small - 1);
			else
				sb.Append( ReadI32());
		}else if( head == Types.I64) 
		{
			sb.Append ( ReadI64() );
		}else if( head == Types.BINARY)
		{
			sb.Append( Encoding.UTF8.GetString(small == 0 ? ReadBinary() : ReadBinary(small - 1)) );
		}else if( head == Types.SINGLE)
		{
			sb.Append (this.ReadSingle());
		}else if( head == Types.LIST) 
		{
			sb.Append ('[');
			int l = (small > 0 ? small - 1 : CheckLength(ReadVarint32()));
			for(int i = 0; i < l; i++)
			{
				DumpObjectCore(ReadByte() , sb); 
				if(i < l -1 ) 
					sb.Append (',');
			}
			sb.Append (']');
		}else if( head == Types.MAP) 
		{
			sb.Append ('{');
			int l = (small > 0 ? small - 1 : CheckLength(this.ReadVarint32()));
			for(int i = 0; i < l; i++){ 
				sb.Append ( ReadName()).Append (':');
				DumpObjectCore(ReadByte() , sb); 
				if(i < l -1 ) 
					sb.Append (',');
			}
			sb.Append ('}');
		}else if(head == Types.STOP) 
		{ 	
			sb.Append ("null"); //skip stop
		}else 
		{
			throw new Exception("unknown type id "+ (head >> 5)); //can't be here
		}
	}
	
	/// <summary>
	/// Returns an empty string on a wrong marker; otherwise loads the name table as ReadObject does
	/// and dumps the single root value.
	/// </summary>
	string DumpBuffer()
	{
		byte mark = this.ReadByte();
		if(mark != kTPMark)
			return string.Empty;
		StringBuilder sb = new StringBuilder();
		uint name_cnt = (uint)CheckLength(this.ReadVarint32());
		obj_name_list_ = new string[name_cnt];
		for( int i = 0 ; i < name_cnt ; i ++)
			obj_name_list_[i] = this.ReadString();
		DumpObjectCore (ReadByte(), sb);
		return sb.ToString ();
	}
	
	public static string DumpBuffer(byte[] buf)
	{
		// Reads from a new MemoryStream over buf starting at position 0.
		TinyProtocol proto = new TinyProtocol(buf);
		return proto.DumpBuffer();
	}
	#endregion
}
