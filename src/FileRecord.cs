/*
 * Holds one file entry, serialized either by ProtoBuf through its numbered members or by a
 * hand-written binary layout that carries the raw MD5Hash bytes instead of the MD5 string; State
 * decides update and download needs.
 */
using System;
using System.IO;
using ProtoBuf;


[ProtoContract]
public class FileRecord
{
    [ProtoMember(1)]
    public string MD5;

    public byte[] MD5Hash;

    [ProtoMember(2)]
    public string Path;

    [ProtoMember(3)]
    public int Size;

    [ProtoMember(4)]
    public FileState State;

    [ProtoMember(5)]
    public UpdateType UpdateType;

    [ProtoMember(6)]
    public short Version;

    public void Serialize(BinaryWriter bw)
    {
        bw.Write(MD5Hash);
        bw.Write(Path);
        bw.Write(Size);
        bw.Write((byte)State);
        bw.Write((byte)UpdateType);
        bw.Write(Version);
    }

    public void Deserialize(BinaryReader br)
    {
        // Reads a fixed 16 bytes because the writer adds no length prefix, so the field order must
        // match Serialize.
        MD5Hash = br.ReadBytes(16);
        Path = br.ReadString();
        Size = br.ReadInt32();
        State = (FileState)br.ReadByte();
        UpdateType = (UpdateType)br.ReadByte();
        Version = br.ReadInt16();
    }

    public bool NeedUpdate()
    {
        // Removed needs an update but no download.
        return State == FileState.NotExist || State == FileState.Old || State == FileState.Removed;
    }

    public bool NeedDownload()
    {
        return State == FileState.NotExist || State == FileState.Old;
    }
}
