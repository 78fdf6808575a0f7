/*
 * Converts between XML attribute text and game values: enums, booleans, vectors, colors, rects,
 * sbyte buffers and primitive numbers. Two static switches shared by every caller steer the Parse
 * overloads. m_eParseType chooses throwing Parse calls or non-throwing TryParse calls, and
 * m_eNodeType chooses how an attribute is fetched from an XmlNode. Because they are global, one
 * caller changing a mode changes it for every later call until it is set back. Floating-point text
 * is read and written in the invariant culture, so '.' is the decimal point whatever the device
 * locale.
 */
using System;
using System.Text;
using System.Xml;

using UnityEngine;
using System.Globalization;

namespace gs
{
    public static class XMLUtil
    {
        public enum PARSE_TYPE
        {
            PARSE_TYPE_TRYPARSE,
            PARSE_TYPE_PARSE
        }

        public enum NODE_TYPE
        {
            NODE_TYPE_NODE,
            NODE_TYPE_ELEMENT
        }

        public const string INVALID_VALUE = "NONE";

        /// <summary>
        /// At its default, NODE_TYPE_NODE, the XmlNode overloads read attributes through the
        /// Attributes collection.
        /// </summary>
        public static NODE_TYPE m_eNodeType;
        /// <summary>
        /// With PARSE_TYPE_PARSE the primitive overloads throw on bad text and otherwise return
        /// true. PARSE_TYPE_TRYPARSE makes them return false instead.
        /// </summary>
        public static PARSE_TYPE m_eParseType = PARSE_TYPE.PARSE_TYPE_PARSE;

        #region Parse Function
        public static bool StringToEnum<T>(string strName, ref T eValue)
        {
            // Enum.IsDefined matches names case-sensitively, so the ignoreCase flag on the Parse
            // below never widens what is accepted. On false, eValue keeps its old value.
            if (string.IsNullOrEmpty(strName) || false == Enum.IsDefined(typeof(T), strName))
            {
                return false;
            }

            eValue = (T)Enum.Parse(typeof(T), strName, true);

            return true;
        }

        public static bool EnumToString<T>(int iValue, ref string strValue, string strFilter)
        {
            // Checks the number against the declared values: 1 on NODE_TYPE is defined and gives
            // "NODE_TYPE_ELEMENT".
            if (false == Enum.IsDefined(typeof(T), iValue))
            {
                return false;
            }

            strValue = Enum.GetName(typeof(T), iValue);

            // Every occurrence of strFilter is removed, so the filter "NODE_TYPE_" turns that name
            // into "ELEMENT". An empty filter keeps the full name.
            if (strFilter.Length > 0 && strValue.Contains(strFilter))
            {
                strValue = strValue.Replace(strFilter, string.Empty);
            }

            return true;
        }

        public static bool ParseBool(string strValue)
        {
            // Only "true" in any letter case, or "1", gives true. Anything else, including "yes"
            // or "", gives false.
            if (strValue.ToUpper().Equals("TRUE") || strValue.ToLower().Equals("1"))
            {
                return true;
            }

            return false;
        }

        public static bool ParseBoolDefaultTrue(string strValue)
        {
            // The reverse default: only "false" in any case, or "0", gives false, so "" or "abc"
            // gives true.
            if (strValue.ToUpper().Equals("FALSE") || strValue.ToLower().Equals("0"))
            {
                return false;
            }

            return true;
        }

        public static bool ParseVector3(string strValue, out Vector3 kVector)
        {
            // Brackets are stripped, so "(1,2,3)" and "1,2,3" are both accepted. The comma split
            // runs before number parsing, so a grouped number like "1,000" adds a field and fails
            // the count check.
            strValue = strValue.Replace("(", string.Empty);
            strValue = strValue.Replace(")", string.Empty);

            string[] splitValue = strValue.Split(',');

            // Components are written in place as they parse, so a failure can leave partial
            // values. A failed TryParse stores 0, so "1,x,3" returns false with kVector at
            // (1,0,0).
            kVector = Vector3.zero;

            if (3 != splitValue.Length)
            {
                return false;
            }

            if (false == float.TryParse(splitValue[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out kVector.x))
            {
                return false;
            }

            if (false == float.TryParse(splitValue[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out kVector.y))
            {
                return false;
            }

            if (false == float.TryParse(splitValue[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out kVector.z))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// "r,g,b" or "r,g,b,a": the numbers are kept as written (callers scale them); on false the
        /// color is left as it was.
        /// </summary>
        public static bool ParseColor(string strValue, ref Color kColor)
        {
            string[] splitValue = strValue.Replace("(", string.Empty).Replace(")", string.Empty).Split(',');
            if (splitValue.Length != 3 && splitValue.Length != 4)
                return false;

            // Alpha starts as the color's current alpha, so "(255,128,0)" on an opaque color gives
            // (255,128,0,1). Parsing into this buffer means kColor is only assigned once every
            // part has parsed.
            float[] values = new float[4] { 0f, 0f, 0f, kColor.a };
            for (int i = 0; i < splitValue.Length; ++i)
            {
                if (false == float.TryParse(splitValue[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out values[i]))
                    return false;
            }

            kColor = new Color(values[0], values[1], values[2], values[3]);
            return true;
        }

        /// <summary>
        /// Each number is written in the invariant culture, as ParseVector3 reads it back.
        /// </summary>
        public static string Vector3ToString(Vector3 kVector)
        {
            // No brackets or spaces are written: (1.5, 2, 0) becomes "1.5,2,0".
            return kVector.x.ToString(CultureInfo.InvariantCulture) + "," + kVector.y.ToString(CultureInfo.InvariantCulture) + "," + kVector.z.ToString(CultureInfo.InvariantCulture);
        }

        public static bool ParseVector2(string strValue, out Vector2 kVector)
        {
            strValue = strValue.Replace("(", string.Empty);
            strValue = strValue.Replace(")", string.Empty);

            string[] splitValue = strValue.Split(',');

            // Vector3.zero converts implicitly to Vector2, dropping z.
            kVector = Vector3.zero;

            if (2 != splitValue.Length)
            {
                return false;
            }

            if (false == float.TryParse(splitValue[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out kVector.x))
            {
                return false;
            }

            if (false == float.TryParse(splitValue[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out kVector.y))
            {
                return false;
            }

            return true;
        }

        public static string Vector2ToString(Vector2 kVector)
        {
            // Same layout as Vector3ToString with two fields, for example "0.5,-1".
            return kVector.x.ToString(CultureInfo.InvariantCulture) + "," + kVector.y.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "x,y,width,height", with or without brackets; a value that does not parse leaves the
        /// rect as it was.
        /// </summary>
        public static bool ParseRect(string strValue, ref Rect kRect)
        {
            strValue = strValue.Replace("(", string.Empty);
            strValue = strValue.Replace(")", string.Empty);

            string[] splitValue = strValue.Split(',');
            if (4 != splitValue.Length)
            {
                return false;
            }

            float[] value = new float[4];
            for (int i = 0; i < 4; i++)
            {
                if (false == float.TryParse(splitValue[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value[i]))
                {
                    return false;
                }
            }

            // Parsing into a buffer means kRect is only assigned once all four parts have parsed.
            // Rect takes x, y, width and height in that order, so "(0,0,100,50)" gives a rect at
            // the origin, 100 wide and 50 high.
            kRect = new Rect(value[0], value[1], value[2], value[3]);
            return true;
        }


        public static string ByteBufferToString(sbyte[] kStream)
        {
            // The layout is the element count followed by each value, each followed by one space:
            // {1,-2} becomes "2 1 -2 " with a trailing space.
            string strData = kStream.Length + " ";
            for (int i = 0; i < kStream.Length; ++i)
            {
                strData += kStream[i] + " ";
            }

            return strData;
        }

        public static sbyte[] StringToByteBuffer(string strData)
        {
            string[] aValue = strData.Split(' ');

            int outCount;
            // The leading count must parse as an int; otherwise the whole buffer is rejected with
            // null.
            if (false == int.TryParse(aValue[0], out outCount))
            {
                return null;
            }

            // Caps reading at the values actually present. "2 1 -2 " splits into four parts,
            // including a trailing empty one, so count is min(2, 3) = 2. For "3 5" only one value
            // is read.
            int count = Math.Min(outCount, aValue.GetLength(0) - 1);

            // The array takes the declared length, so missing values stay 0: "3 5" gives {5,0,0}.
            // A value outside -128..127 fails sbyte.TryParse and returns null.
            sbyte[] kStream = new sbyte[outCount];
            for (int i = 0; i < count; ++i)
            {
                if (false == sbyte.TryParse(aValue[i + 1], out kStream[i]))
                {
                    return null;
                }
            }

            return kStream;
        }

        public static string UTF8ToString(string strUTF8)
        {
            // Round-trips the text through UTF-8 bytes; a well-formed string comes back with the
            // same characters.
            byte[] kEncodedBytes = Encoding.UTF8.GetBytes(strUTF8);

            return Encoding.UTF8.GetString(kEncodedBytes);
        }
        #endregion

        #region overload Parse
        public static bool Parse(string strValue, out int value)
        {
            // In PARSE mode, int.Parse throws on bad, empty or null text instead of returning
            // false. The integer overloads use the current culture, unlike the float and double
            // ones.
            if (PARSE_TYPE.PARSE_TYPE_PARSE == m_eParseType)
            {
                value = int.Parse(strValue);

                return true;
            }

            return int.TryParse(strValue, out value);
        }

        public static bool Parse(string strValue, out float value)
        {
            if (PARSE_TYPE.PARSE_TYPE_PARSE == m_eParseType)
            {
                // The invariant culture is used here too, so "1.5" parses the same on any locale.
                // TryParse mode uses the same number styles.
                value = float.Parse(strValue, CultureInfo.InvariantCulture);

                return true;
            }

            return float.TryParse(strValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
        }

        public static bool Parse(string strValue, out double value)
        {
            if (PARSE_TYPE.PARSE_TYPE_PARSE == m_eParseType)
            {
                value = double.Parse(strValue, CultureInfo.InvariantCulture);

                return true;
            }

            return double.TryParse(strValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
        }

        public static bool Parse(string strValue, out byte value)
        {
            if (PARSE_TYPE.PARSE_TYPE_PARSE == m_eParseType)
            {
                value = byte.Parse(strValue);

                return true;
            }

            return byte.TryParse(strValue, out value);
        }

        public static bool Parse(string strValue, out short value)
        {
            if (PARSE_TYPE.PARSE_TYPE_PARSE == m_eParseType)
            {
                value = short.Parse(strValue);

                return true;
            }

            return short.TryParse(strValue, out value);
        }

        public static bool Parse(string strValue, out ushort value)
        {
            if (PARSE_TYPE.PARSE_TYPE_PARSE == m_eParseType)
            {
                value = ushort.Parse(strValue);

                return true;
            }

            return ushort.TryParse(strValue, out value);
        }

        public static bool Parse(string strValue, out sbyte value)
        {
            if (PARSE_TYPE.PARSE_TYPE_PARSE == m_eParseType)
            {
                value = sbyte.Parse(strValue);

                return true;
            }

            return sbyte.TryParse(strValue, out value);
        }

        public static bool Parse(string strValue, out char value)
        {
            if (PARSE_TYPE.PARSE_TYPE_PARSE == m_eParseType)
            {
                // char.Parse accepts exactly one character. "ab" or "" throws here and fails in
                // TryParse mode.
                value = char.Parse(strValue);

                return true;
            }

            return char.TryParse(strValue, out value);
        }

        public static bool Parse(string strValue, out bool value)
        {
            // "0", "1", null and empty are mapped to words first so that bool.Parse accepts them;
            // null and "" both read as false.
            if ("0" == strValue)
            {
                strValue = "FALSE";
            }
            else if ("1" == strValue)
            {
                strValue = "TRUE";
            }
            else if (string.IsNullOrEmpty(strValue))
            {
                strValue = "FALSE";
            }

            if (PARSE_TYPE.PARSE_TYPE_PARSE == m_eParseType)
            {
                try
                {
                    value = bool.Parse(strValue);
                }
                catch (FormatException e)
                {
                    // In PARSE mode, text such as "yes" is logged and read as true, and the method
                    // still returns true. In TRYPARSE mode the same text returns false with value
                    // false.
                    value = true;
                    Debug.LogError("[" + e.StackTrace + "][" + e.Source + "][" + e.Message + "][" + strValue + "]");
                }

                return true;
            }

            return bool.TryParse(strValue, out value);
        }

        public static bool Parse(string strValue, out DateTime value)
        {
            if (PARSE_TYPE.PARSE_TYPE_PARSE == m_eParseType)
            {
                // DateTime uses the current culture, so the same text can read differently on
                // devices with other date formats.
                value = DateTime.Parse(strValue);

                return true;
            }

            return DateTime.TryParse(strValue, out value);
        }

        /// <summary>
        /// XmlDocument(XmlNode) or XmlElement(XmlElement) Type
        /// </summary>
        public static string Parse(XmlNode kNode, string strValue)
        {
            // In node mode, a missing attribute makes the Attributes indexer give null, and .Value
            // throws. In element mode GetAttribute returns "" for it, and kNode must be an
            // XmlElement for the cast to work.
            if (NODE_TYPE.NODE_TYPE_NODE == m_eNodeType)
            {
                return kNode.Attributes[strValue].Value;
            }

            return (kNode as XmlElement).GetAttribute(strValue);
        }

        /// <summary>
        /// XmlDocument(XmlNode) or XmlElement(XmlElement) Type
        /// </summary>
        public static bool Parse(XmlNode kNode, string strValue, out int value)
        {
            if (NODE_TYPE.NODE_TYPE_NODE == m_eNodeType)
            {
                // The attribute text goes to the matching string overload, so m_eParseType applies
                // too. A missing attribute in element mode becomes "", which makes int.Parse throw
                // in PARSE mode or returns false in TRYPARSE mode.
                return Parse(kNode.Attributes[strValue].Value, out value);
            }

            return Parse((kNode as XmlElement).GetAttribute(strValue), out value);
        }

        /// <summary>
        /// XmlDocument(XmlNode) or XmlElement(XmlElement) Type
        /// </summary>
        public static bool Parse(XmlNode kNode, string strValue, out float value)
        {
            if (NODE_TYPE.NODE_TYPE_NODE == m_eNodeType)
            {
                return Parse(kNode.Attributes[strValue].Value, out value);
            }

            return Parse((kNode as XmlElement).GetAttribute(strValue), out value);
        }

        /// <summary>
        /// XmlDocument(XmlNode) or XmlElement(XmlElement) Type
        /// </summary>
        public static bool Parse(XmlNode kNode, string strValue, out double value)
        {
            if (NODE_TYPE.NODE_TYPE_NODE == m_eNodeType)
            {
                return Parse(kNode.Attributes[strValue].Value, out value);
            }

            return Parse((kNode as XmlElement).GetAttribute(strValue), out value);
        }

        /// <summary>
        /// XmlDocument(XmlNode) or XmlElement(XmlElement) Type
        /// </summary>
        public static bool Parse(XmlNode kNode, string strValue, out byte value)
        {
            if (NODE_TYPE.NODE_TYPE_NODE == m_eNodeType)
            {
                return Parse(kNode.Attributes[strValue].Value, out value);
            }

            return Parse((kNode as XmlElement).GetAttribute(strValue), out value);
        }

        /// <summary>
        /// XmlDocument(XmlNode) or XmlElement(XmlElement) Type
        /// </summary>
        public static bool Parse(XmlNode kNode, string strValue, out short value)
        {
            if (NODE_TYPE.NODE_TYPE_NODE == m_eNodeType)
            {
                return Parse(kNode.Attributes[strValue].Value, out value);
            }

            return Parse((kNode as XmlElement).GetAttribute(strValue), out value);
        }

        /// <summary>
        /// XmlDocument(XmlNode) or XmlElement(XmlElement) Type
        /// </summary>
        public static bool Parse(XmlNode kNode, string strValue, out ushort value)
        {
            if (NODE_TYPE.NODE_TYPE_NODE == m_eNodeType)
            {
                return Parse(kNode.Attributes[strValue].Value, out value);
            }

            return Parse((kNode as XmlElement).GetAttribute(strValue), out value);
        }

        /// <summary>
        /// XmlDocument(XmlNode) or XmlElement(XmlElement) Type
        /// </summary>
        public static bool Parse(XmlNode kNode, string strValue, out sbyte value)
        {
            if (NODE_TYPE.NODE_TYPE_NODE == m_eNodeType)
            {
                return Parse(kNode.Attributes[strValue].Value, out value);
            }

            return Parse((kNode as XmlElement).GetAttribute(strValue), out value);
        }

        /// <summary>
        /// XmlDocument(XmlNode) or XmlElement(XmlElement) Type
        /// </summary>
        public static bool Parse(XmlNode kNode, string strValue, out char value)
        {
            if (NODE_TYPE.NODE_TYPE_NODE == m_eNodeType)
            {
                return Parse(kNode.Attributes[strValue].Value, out value);
            }

            return Parse((kNode as XmlElement).GetAttribute(strValue), out value);
        }

        /// <summary>
        /// XmlDocument(XmlNode) or XmlElement(XmlElement) Type
        /// </summary>
        public static bool Parse(XmlNode kNode, string strValue, out bool value)
        {
            if (NODE_TYPE.NODE_TYPE_NODE == m_eNodeType)
            {
                // For booleans, a missing attribute in element mode is harmless: "" maps to
                // "FALSE", so value is false.
                return Parse(kNode.Attributes[strValue].Value, out value);
            }

            return Parse((kNode as XmlElement).GetAttribute(strValue), out value);
        }

        /// <summary>
        /// XmlDocument(XmlNode) or XmlElement(XmlElement) Type
        /// </summary>
        public static bool Parse(XmlNode kNode, string strValue, out DateTime value)
        {
            if (NODE_TYPE.NODE_TYPE_NODE == m_eNodeType)
            {
                // Follows the same two switches as the other overloads, with the culture rules of
                // the string DateTime overload.
                return Parse(kNode.Attributes[strValue].Value, out value);
            }

            return Parse((kNode as XmlElement).GetAttribute(strValue), out value);
        }
        #endregion
    }

}
