/*
 * Extension methods that round-trip a value to and from an XML string with XmlSerializer;
 * UserInterface uses them to keep SaveState in PlayerPrefs.
 */
using System.IO;
using System.Xml.Serialization;

public static class Helper{

    public static string Serialize<T>(this T toSerialize)
    {
        XmlSerializer xml = new XmlSerializer(typeof(T));
        StringWriter writer = new StringWriter();

        xml.Serialize(writer, toSerialize);

        return writer.ToString();
    }

    public static T Deserialize<T>(this string toDeserialize)
    {
        XmlSerializer xml = new XmlSerializer(typeof(T));
        StringReader reader = new StringReader(toDeserialize);

        return (T)xml.Deserialize(reader);

    }
}
