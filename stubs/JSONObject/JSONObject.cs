// Stand-in for the free "JSONObject" Unity script (global namespace): a real JSON parser and printer with the
// members the program calls (constructors, GetField, HasField, AddField, str, n, b, list, print, ToString).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class JSONObject
{
    enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    Type type = Type.NULL;
    double number;

    // Values of an array, or of an object in the order of keys.
    public List<JSONObject> list;
    public List<string> keys;
    public string str;
    public bool b;

    public float n
    {
        get { return (float)number; }
    }

    public JSONObject()
    {
    }

    public JSONObject(Dictionary<string, string> dic)
    {
        type = Type.OBJECT;
        list = new List<JSONObject>();
        keys = new List<string>();
        foreach (KeyValuePair<string, string> kv in dic)
        {
            AddField(kv.Key, kv.Value);
        }
    }

    // Text that is empty gives an empty object; text that is not JSON gives a null value.
    public JSONObject(string text)
    {
        if (text == null || text.Trim().Length == 0)
        {
            type = Type.OBJECT;
            list = new List<JSONObject>();
            keys = new List<string>();
            return;
        }
        try
        {
            int pos = 0;
            JSONObject parsed = ParseValue(text, ref pos);
            SkipSpace(text, ref pos);
            if (pos != text.Length)
                throw new FormatException("text after the value at " + pos);
            CopyFrom(parsed);
        }
        catch (FormatException)
        {
            type = Type.NULL;
        }
    }

    JSONObject(Type t)
    {
        type = t;
        if (t == Type.OBJECT || t == Type.ARRAY)
            list = new List<JSONObject>();
        if (t == Type.OBJECT)
            keys = new List<string>();
    }

    void CopyFrom(JSONObject o)
    {
        type = o.type;
        number = o.number;
        list = o.list;
        keys = o.keys;
        str = o.str;
        b = o.b;
    }

    public bool HasField(string name)
    {
        return type == Type.OBJECT && keys.IndexOf(name) >= 0;
    }

    public JSONObject GetField(string name)
    {
        if (type != Type.OBJECT)
            return null;
        int i = keys.IndexOf(name);
        return (i < 0) ? null : list[i];
    }

    // A null value becomes an object when it gets its first field.
    public void AddField(string name, string val)
    {
        JSONObject o = new JSONObject(Type.STRING);
        o.str = val;
        AddField(name, o);
    }

    public void AddField(string name, JSONObject obj)
    {
        if (type == Type.NULL)
        {
            type = Type.OBJECT;
            list = new List<JSONObject>();
            keys = new List<string>();
        }
        if (type != Type.OBJECT)
            return;
        keys.Add(name);
        list.Add(obj);
    }

    public string print(bool pretty = false)
    {
        StringBuilder sb = new StringBuilder();
        Print(sb, pretty, 0);
        return sb.ToString();
    }

    public override string ToString()
    {
        return print();
    }

    void Print(StringBuilder sb, bool pretty, int depth)
    {
        switch (type)
        {
            case Type.STRING:
                PrintString(sb, str);
                break;
            case Type.NUMBER:
                sb.Append(number.ToString("R", CultureInfo.InvariantCulture));
                break;
            case Type.BOOL:
                sb.Append(b ? "true" : "false");
                break;
            case Type.NULL:
                sb.Append("null");
                break;
            case Type.OBJECT:
            case Type.ARRAY:
                bool isObject = type == Type.OBJECT;
                sb.Append(isObject ? '{' : '[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                        sb.Append(',');
                    if (pretty)
                        NewLine(sb, depth + 1);
                    if (isObject)
                    {
                        PrintString(sb, keys[i]);
                        sb.Append(pretty ? ": " : ":");
                    }
                    if (list[i] == null)
                        sb.Append("null");
                    else
                        list[i].Print(sb, pretty, depth + 1);
                }
                if (pretty && list.Count > 0)
                    NewLine(sb, depth);
                sb.Append(isObject ? '}' : ']');
                break;
        }
    }

    static void NewLine(StringBuilder sb, int depth)
    {
        sb.Append('\n');
        sb.Append('\t', depth);
    }

    static void PrintString(StringBuilder sb, string s)
    {
        sb.Append('"');
        if (s != null)
        {
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
        }
        sb.Append('"');
    }

    static void SkipSpace(string s, ref int pos)
    {
        while (pos < s.Length && char.IsWhiteSpace(s[pos]))
            pos++;
    }

    static JSONObject ParseValue(string s, ref int pos)
    {
        SkipSpace(s, ref pos);
        if (pos >= s.Length)
            throw new FormatException("value expected at " + pos);
        char c = s[pos];
        if (c == '{')
        {
            JSONObject o = new JSONObject(Type.OBJECT);
            pos++;
            SkipSpace(s, ref pos);
            if (pos < s.Length && s[pos] == '}')
            {
                pos++;
                return o;
            }
            while (true)
            {
                SkipSpace(s, ref pos);
                if (pos >= s.Length || s[pos] != '"')
                    throw new FormatException("key expected at " + pos);
                string key = ParseString(s, ref pos);
                SkipSpace(s, ref pos);
                Expect(s, ref pos, ':');
                o.keys.Add(key);
                o.list.Add(ParseValue(s, ref pos));
                SkipSpace(s, ref pos);
                if (pos < s.Length && s[pos] == ',')
                {
                    pos++;
                    continue;
                }
                Expect(s, ref pos, '}');
                return o;
            }
        }
        if (c == '[')
        {
            JSONObject o = new JSONObject(Type.ARRAY);
            pos++;
            SkipSpace(s, ref pos);
            if (pos < s.Length && s[pos] == ']')
            {
                pos++;
                return o;
            }
            while (true)
            {
                o.list.Add(ParseValue(s, ref pos));
                SkipSpace(s, ref pos);
                if (pos < s.Length && s[pos] == ',')
                {
                    pos++;
                    continue;
                }
                Expect(s, ref pos, ']');
                return o;
            }
        }
        if (c == '"')
        {
            JSONObject o = new JSONObject(Type.STRING);
            o.str = ParseString(s, ref pos);
            return o;
        }
        bool isTrue = Word(s, ref pos, "true");
        if (isTrue || Word(s, ref pos, "false"))
        {
            JSONObject o = new JSONObject(Type.BOOL);
            o.b = isTrue;
            return o;
        }
        if (Word(s, ref pos, "null"))
            return new JSONObject(Type.NULL);

        int start = pos;
        while (pos < s.Length && "+-0123456789.eE".IndexOf(s[pos]) >= 0)
            pos++;
        double d;
        if (pos == start || !double.TryParse(s.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            throw new FormatException("value expected at " + start);
        JSONObject num = new JSONObject(Type.NUMBER);
        num.number = d;
        return num;
    }

    static bool Word(string s, ref int pos, string word)
    {
        if (string.CompareOrdinal(s, pos, word, 0, word.Length) != 0)
            return false;
        pos += word.Length;
        return true;
    }

    static void Expect(string s, ref int pos, char c)
    {
        if (pos >= s.Length || s[pos] != c)
            throw new FormatException("'" + c + "' expected at " + pos);
        pos++;
    }

    static string ParseString(string s, ref int pos)
    {
        StringBuilder sb = new StringBuilder();
        pos++;
        while (pos < s.Length)
        {
            char c = s[pos++];
            if (c == '"')
                return sb.ToString();
            if (c != '\\')
            {
                sb.Append(c);
                continue;
            }
            if (pos >= s.Length)
                break;
            char e = s[pos++];
            switch (e)
            {
                case 'n': sb.Append('\n'); break;
                case 'r': sb.Append('\r'); break;
                case 't': sb.Append('\t'); break;
                case 'b': sb.Append('\b'); break;
                case 'f': sb.Append('\f'); break;
                case 'u':
                    int code;
                    if (pos + 4 > s.Length || !int.TryParse(s.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                        throw new FormatException("bad \\u escape at " + pos);
                    sb.Append((char)code);
                    pos += 4;
                    break;
                default: sb.Append(e); break;
            }
        }
        throw new FormatException("unterminated string");
    }
}
