/*
 * Static helpers for opening URLs, naming types and delegates, turning camel case into words, and
 * wrapping integers into a range. Others read key=value startup arguments, extrapolate lerps,
 * format floats, test strict ranges, build XML elements and parse enum names without regard to
 * case. Deriving from ScriptableObject gives the Instantiate helper the inherited
 * UnityEngine.Object.Instantiate.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

public class Utils : ScriptableObject
{
    public static void GotoUrl(string url, string newWindow = "_blank")
    {
        // In the web player both arguments are spliced into JavaScript string literals, which is
        // why they pass through EscapeJs first.
        if (Application.isWebPlayer)
        {
            // open in new window
            Application.ExternalEval("window.open('" + EscapeJs(url) + "', '" + EscapeJs(newWindow) + "')");
        }
        else
        {
            // open in new tab
            Application.OpenURL(url);
        }
    }

    static string EscapeJs(string s)
    {
        // Backslashes are doubled first so those added for quotes and line breaks are not doubled
        // again; it's becomes it\'s, and null passes through unchanged.
        return s == null ? s : s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");
    }

    // address slow also without http:// prefix
    public static void GotoGlobalUrl(string url, string newWindow = "_blank")
    {
        string _url = url;
        if (_url.Contains("://") == false)
        {
            _url = "http://" + _url;
        }
        GotoUrl(_url, newWindow);
    }


    public static string TypeName<T>(T obj)
    {
        // Gives the compile-time type: a derived object in a base-typed variable reports the base
        // name, and a typed argument picks this overload over the object one.
        return typeof(T).Name;
    }

    public static string TypeName(object obj)
    {
        return obj != null ? obj.GetType().Name : null;
    }

    public static string ActionName(Action act)
    {
        return act.Method.Name;
    }

    public static string ToSentenceCase(string str)
    {
        // Each lowercase letter followed by an uppercase one gets a space and the uppercase is
        // lowered, so isVisibleNow becomes is visible now; the first letter is never changed.
        return str == null
           ? "[null]"
           : Regex.Replace(str, "[a-z][A-Z]", m => m.Value[0] + " " + char.ToLower(m.Value[1]));
    }

    public static int Wrap(int value, int inc, int from, int to)
    {
        // Steps by the span to - from until the value lies between from and to inclusive: from 0,
        // to 4, value 3, inc 2 gives 5, then 1.
        value += inc;

        //inc > 0 from + (value - to)
        for (; value > to; value -= (to - from)) ;



        //inc < 0  value + from 
        for (; value < from; value += (to - from)) ;

        return value;
    }

    public static Dictionary<string, string> GetCommandlineArgs(string editorCommandline = "")
    {
        var argsDictionary = new Dictionary<string, string>();

        // Every branch keeps only key=value pieces, lower-cases the key and strips leading dashes,
        // and a later duplicate key overwrites an earlier one; -Level=2 stores level as 2.
        if (Application.isEditor)
        {
            var argsArray = editorCommandline.Split(' ');
            foreach (string s in argsArray)
            {
                if (!s.Contains("="))
                    continue;
                var kvPair = s.Split('=');
                // Only the text between the first and second = becomes the value, so a=b=c stores
                // b.
                argsDictionary[kvPair[0].ToLower().TrimStart('-')] = kvPair[1];
            }
        }
        else if (Application.isWebPlayer)
        {
            // Reads the part of the player's source URL after the first ?, splitting pairs on both
            // & and comma.
            var argsArray = Application.srcValue.Split('?');
            if (argsArray.Length >= 2)
            {
                var queryArgs = argsArray[1].Split(',', '&');
                foreach (string s in queryArgs)
                {
                    var kvPair = s.Split('=');
                    if (kvPair.Length != 2)
                        continue;
                    argsDictionary[kvPair[0].ToLower().TrimStart('-')] = kvPair[1];
                }
            }
        }
        else
        {
            foreach (string s in Environment.GetCommandLineArgs())
            {
                if (!s.Contains("="))
                    continue;
                var kvPair = s.Split('=');
                argsDictionary[kvPair[0].ToLower().TrimStart('-')] = kvPair[1];
            }
        }

        return argsDictionary;
    }



    #region Math

    public static Vector3 OuterLerp(Vector3 a, Vector3 b, float value)
    {
        // The value is not clamped, so it extrapolates: a 0, b 10, value 1.5 gives 15.
        return (a * (1 - value) + b * value);
    }

    public static float OuterLerp(float a, float b, float value)
    {

        return (a * (1 - value) + b * value);
    }

    #endregion

    public static UnityEngine.Object Instantiate(UnityEngine.Object original, Vector3 position)
    {
        return Instantiate(original, position, Quaternion.identity);
    }

    public static string CompactString(float value)
    {
        return string.Format("{0:f3}", value);
    }



    #region Range Methods

    public static bool inside(float value, float min, float max)
    {
        return value > min && value < max;
    }

    #endregion

    #region Xml Methods

    public static void AddXmlElement(XmlDocument doc, XmlNode parent, string el, string val)
    {
        // The element is created by doc, so parent must belong to that same document for
        // AppendChild to accept it.
        XmlElement elm = doc.CreateElement(el);
        XmlText txt = doc.CreateTextNode(val);
        elm.AppendChild(txt);
        parent.AppendChild(elm);
    }

    public static void AddXmlElement(XmlDocument doc, XmlNode parent, string el)
    {
        XmlElement elm = doc.CreateElement(el);
        parent.AppendChild(elm);
    }

    public static void AddXmlElement(XmlDocument doc, XmlNode parent, string el, string val, string cls)
    {
        XmlElement elm = doc.CreateElement(el);
        XmlText txt = doc.CreateTextNode(val);
        elm.SetAttribute("class", cls);
        elm.AppendChild(txt);
        parent.AppendChild(elm);
    }

    #endregion

    #region Serialization

    /// <summary>
    /// Convert string to enum. 
    /// For large serialized enumns latter may works faster then XmlSerializer from xml.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    /// <returns>Enum or default value if enum not found (or null)</returns>
    public static T ParseEnum<T>(string name)
    {
        T enumt;
        try
        {
            // Matching ignores case; an unknown name logs an error and returns default(T), the
            // zero value of an enum T.
            enumt = (T)System.Enum.Parse(typeof(T), name, true);
        }
        catch (Exception e)
        {
            enumt = default(T);
            Debug.LogError(name + " is not a member of the " + enumt.GetType().ToString()
                + " enumeration! \n Used default vale. \n " + e.Message);
        }
        return enumt;
    }

    #endregion

}
