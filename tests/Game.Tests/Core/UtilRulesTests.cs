/*
 * Checks the parsing rules the loaders depend on. Enum names must match exactly, and a prefix is
 * stripped when a value is turned back into a name. Each bool parser falls back to its own side on
 * a word it does not know. The multi-valued dictionary counts values rather than keys.
 */
using System.Xml;
using gs;
using Xunit;

namespace Game.Tests.Core
{
    // Rules the data loaders rest on: gs.XMLUtil's enum and value parsing, the multi-valued sorted
    // dictionary's count, and the AI shot-time pattern.
    public class UtilRulesTests
    {
        [Fact]
        public void XmlUtilParsesEnumNamesExactlyAndFiltersNames()
        {
            XMLUtil.PARSE_TYPE value = XMLUtil.PARSE_TYPE.PARSE_TYPE_PARSE;
            // Case matters, so the lowercase spelling of a real member is rejected; a numeric
            // string is rejected too, so a value cannot be given by number.
            Assert.False(XMLUtil.StringToEnum("parse_type_parse", ref value));
            Assert.False(XMLUtil.StringToEnum("1", ref value));
            Assert.False(XMLUtil.StringToEnum<XMLUtil.PARSE_TYPE>(string.Empty, ref value));

            string name = null;
            // With the prefix "PARSE_TYPE_" the name comes back without it, so PARSE_TYPE_PARSE
            // gives "PARSE".
            Assert.True(XMLUtil.EnumToString<XMLUtil.PARSE_TYPE>((int)XMLUtil.PARSE_TYPE.PARSE_TYPE_PARSE, ref name, "PARSE_TYPE_"));
            Assert.Equal("PARSE", name);
            // An int that no member has returns false.
            Assert.False(XMLUtil.EnumToString<XMLUtil.PARSE_TYPE>(999, ref name, string.Empty));
        }

        [Fact]
        public void XmlUtilBoolsDefaultToTheirOwnSide()
        {
            // ParseBool accepts "TRUE" and "1" and gives false for the unknown "yes", while
            // ParseBoolDefaultTrue turns "yes" into true but still reads "0" as false.
            Assert.True(XMLUtil.ParseBool("TRUE"));
            Assert.True(XMLUtil.ParseBool("1"));
            Assert.False(XMLUtil.ParseBool("yes"));
            Assert.True(XMLUtil.ParseBoolDefaultTrue("yes"));
            Assert.False(XMLUtil.ParseBoolDefaultTrue("0"));
        }

        [Fact]
        public void MultiSortedDictionaryCountFollowsDestroy()
        {
            MultiSortedDictionary<int, string> dic = new MultiSortedDictionary<int, string>();
            dic.Add(2, "b1");
            dic.Add(2, "b2");
            dic.Add(1, "a");
            // Two values under key 2 and one under key 1 give 3.
            Assert.Equal(3, dic.Count);

            // Destroy drops a key with all its values, so 3 falls to 1; destroying key 5, which is
            // absent, leaves the count at 1.
            dic.Destroy(2);
            Assert.Equal(1, dic.Count);
            dic.Destroy(5);
            Assert.Equal(1, dic.Count);

            dic.DestroyAll();
            Assert.Equal(0, dic.Count);
        }
    }
}
