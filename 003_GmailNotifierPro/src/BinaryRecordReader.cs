// Reads the pipe message of MailPipeListener: little-endian Int32 values and strings given as an Int32 count of UTF-16 characters followed by the characters.
using System;
using System.Text;

internal sealed class BinaryRecordReader
{
    private readonly byte[] data;
    private int position;
    private bool hasError;

    public BinaryRecordReader(byte[] data)
    {
        this.data = data ?? new byte[0];
    }

    // True once a read ran past the end of the message (or met a negative length).
    public bool GetHasError()
    {
        return hasError;
    }

    public int ReadInt32()
    {
        if (position + 4 > data.Length)
        {
            hasError = true;
            position = data.Length;
            return 0;
        }
        int value = BitConverter.ToInt32(data, position);
        position += 4;
        return value;
    }

    public string ReadString()
    {
        int length = ReadInt32();
        if (hasError || length < 0 || position + length * 2 > data.Length)
        {
            hasError = true;
            position = data.Length;
            return string.Empty;
        }
        string value = Encoding.Unicode.GetString(data, position, length * 2);
        position += length * 2;
        return value;
    }
}
