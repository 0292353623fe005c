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
        XmlSerializer xSDat = new XmlSerializer(typeof(T));

        using (StringWriter sWrite = new StringWriter())
        {
            xSDat.Serialize(sWrite, data);

            return sWrite.ToString();
        }
    }

    public static byte[] DumpBin<T>(T data) where T : class
    {
        BinaryFormatter bf = new BinaryFormatter();

        using (MemoryStream sWrite = new MemoryStream())
        {
            bf.Serialize(sWrite, data);

            return sWrite.ToArray();
        }
    }

    public static T LoadBin<T>(byte[] data) where T : class
    {
        BinaryFormatter bf = new BinaryFormatter();

        using (MemoryStream read = new MemoryStream(data))
        {
            var t = bf.Deserialize(read) as T;

            return t;
        }
    }

    public static T LoadXML<T>(string content) where T : class
    {
        XmlSerializer xSDat = new XmlSerializer(typeof(T));

        using (StringReader sRead = new StringReader(content))
        {
            var t = xSDat.Deserialize(sRead) as T;

            return t;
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
            stream.Seek(0, SeekOrigin.Begin);
            return (T)formatter.Deserialize(stream);
        }
    }
}
