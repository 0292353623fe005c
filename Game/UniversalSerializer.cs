/*
 * Converts objects to and from XML strings with XmlSerializer and to and from byte arrays with
 * BinaryFormatter, and copies any serializable value deeply by writing it to a memory stream and
 * reading it back. Each Load method reads only the format its matching Dump method writes.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Universal serializer to binary, xml and back.
/// </summary>
public class UniversalSerializer
{
    public static string DumpXML<T>(T data) where T : class
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));

        using (StringWriter sWrite = new StringWriter())
        {
            serializer.Serialize(sWrite, data);

            // A StringWriter reports UTF-16, so the XML declaration in the returned text names
            // that encoding.
            return sWrite.ToString();
        }
    }

    public static byte[] DumpBin<T>(T data) where T : class
    {
        BinaryFormatter bf = new BinaryFormatter();

        using (MemoryStream stream = new MemoryStream())
        {
            bf.Serialize(stream, data);

            return stream.ToArray();
        }
    }

    public static T LoadBin<T>(byte[] data) where T : class
    {
        BinaryFormatter bf = new BinaryFormatter();

        using (MemoryStream read = new MemoryStream(data))
        {
            // The as cast yields null instead of throwing when the stored object is not a T.
            return bf.Deserialize(read) as T;
        }
    }

    public static T LoadXML<T>(string content) where T : class
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));

        using (StringReader sRead = new StringReader(content))
        {
            return serializer.Deserialize(sRead) as T;
        }
    }

    /// <summary>
    /// should work for any class
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="source"></param>
    /// <returns></returns>
    public static T Clone<T>(T source)
    {
        // The check uses the declared type T, not the runtime type of source.
        if (!typeof(T).IsSerializable)
        {
            throw new System.ArgumentException("The type must be serializable.", "source");
        }

        // Don't serialize a null object, simply return the default for that object
        if (System.Object.ReferenceEquals(source, null))
        {
            return default(T);
        }

        System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        Stream stream = new MemoryStream();
        using (stream)
        {
            formatter.Serialize(stream, source);
            // Serializing leaves the stream at its end, so it must be rewound before Deserialize
            // can read the copy.
            stream.Seek(0, SeekOrigin.Begin);
            return (T)formatter.Deserialize(stream);
        }
    }
}
