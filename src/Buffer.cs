using System;
using System.IO;

/// <summary>
/// The packet buffer TcpProtocol fills from the socket and reads frames from. While writing, Size is
/// the bytes written; after BeginReading it is the bytes left after Position. Offsets count from the
/// start of buffer.
/// </summary>
public class Buffer
{
    private MemoryStream mStream = new MemoryStream();
    private BinaryWriter mWriter;
    private BinaryReader mReader;
    private bool mWriting;

    private Buffer()
    {
        mWriter = new BinaryWriter(mStream);
        mReader = new BinaryReader(mStream);
    }

    public static Buffer Create()
    {
        return new Buffer();
    }

    /// <summary>
    /// Without append, what was written before is dropped.
    /// </summary>
    public BinaryWriter BeginWriting(bool append)
    {
        if (!append) mStream.SetLength(0);
        mStream.Seek(0, SeekOrigin.End);
        mWriting = true;
        return mWriter;
    }

    public BinaryReader BeginReading(int startOffset)
    {
        mWriting = false;
        mStream.Seek(startOffset, SeekOrigin.Begin);
        return mReader;
    }

    /// <summary>
    /// The 4 bytes at offset as a host-order int, or -1 when fewer than 4 bytes are there.
    /// </summary>
    public int PeekInt(int offset)
    {
        if (offset < 0 || offset + 4 > mStream.Length) return -1;
        return BitConverter.ToInt32(mStream.GetBuffer(), offset);
    }

    public int Size
    {
        get { return mWriting ? (int)mStream.Length : (int)(mStream.Length - mStream.Position); }
    }

    public int Position
    {
        get { return (int)mStream.Position; }
    }

    public byte[] buffer
    {
        get { return mStream.GetBuffer(); }
    }
}
