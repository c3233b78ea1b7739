/*
 * Converts an object graph to a byte array with BinaryFormatter and back again through an
 * in-memory stream, and Deserialize casts the result to the requested type.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

internal sealed class BinarySerializer
{
    public static byte[] Serialize(Object obj)
    {
        // Null input gives null rather than an empty array, and Deserialize turns null back into
        // default(T).
        if (obj == null) return null;
        byte[] serialziedFeatureEnable = null;
        using (MemoryStream objStream = new MemoryStream())
        {
            BinaryFormatter bformatter = new BinaryFormatter();
            bformatter.Serialize(objStream, obj);
            serialziedFeatureEnable = objStream.ToArray();
        }

        return serialziedFeatureEnable;
    }

    static public T Deserialize<T>(byte[] sFeatureEnable)
    {
        if (sFeatureEnable == null) return default(T);

        // serialization
        using (MemoryStream objStream = new MemoryStream(sFeatureEnable))
        {
            BinaryFormatter bformatter = new BinaryFormatter();
            Object obj = bformatter.Deserialize(objStream);
            return (T)obj;
        }
    }
}
