using System;
using Newtonsoft.Json.Utilities;
using Regex = System.Text.RegularExpressions.Regex;
using Newtonsoft.Json.Bson;
using System.Text;
#if UNITY_WP8 || UNITY_WP_8_1
#endif
#if !NET20
using System.Numerics;
#endif
#if NETFX_CORE
#endif
using Newtonsoft.Json.Serialization;

namespace Newtonsoft.Json.Converters
{
    internal interface IXmlDeclaration : IXmlNode
    {
        string Version { get; }
        string Encoding { get; set; }
        string Standalone { get; set; }
    }

    internal interface IXmlElement : IXmlNode
    {
        void SetAttributeNode(IXmlNode attribute);
        string GetPrefixOfNamespace(string namespaceURI);
    }

    /// <summary>
    /// Specifies whether a <see cref="DateTime"/> object represents a local time, a Coordinated Universal Time (UTC), or is not specified as either local time or UTC.
    /// </summary>
    public enum JsonDateTimeSerializationMode
    {
        Local = 0,
        Utc = 1,
        Unspecified = 2,
        RoundtripKind = 3
    }
}
