/*
 * Static string conversion helpers for data files. They map enum names to values and values to
 * names, parse booleans, and read and write Vector2 and Vector3 as comma-separated
 * invariant-culture text. They also turn sbyte arrays into length-prefixed, space-separated text
 * and back. The parse methods report bad format by returning false or null, leaving the output at
 * its preset or zero value.
 */
using System;
using System.Text;
using System.Globalization;
using UnityEngine;

namespace gs
{
	public static class XMLUtil
	{
		public const string INVALID_VALUE = "NONE";
		
		/// <summary>
		/// Converts String to Enum value
		/// </summary>
		public static bool StringToEnum<T>(string strName, ref T eValue)
		{
			// Enum.IsDefined with a string is case-sensitive, so the name must match exactly even
			// though Enum.Parse ignores case. On false, eValue is left untouched, so a default set
			// by the caller survives.
			if (string.IsNullOrEmpty(strName) == true || Enum.IsDefined(typeof(T), strName) == false)
				return false;
			
			eValue = (T)Enum.Parse(typeof(T), strName, true);
			return true;
		}
		
		/// <summary>
		/// Convert Enum value to String
		/// </summary>
		public static bool EnumToString<T>(int iValue, ref string strValue, string strFilter)
		{
			if (Enum.IsDefined(typeof(T), iValue) == false)
				return false;
			
			strValue = Enum.GetName(typeof(T), iValue);
			// Every occurrence of the filter is removed, e.g. MONEY_TYPE_GP with filter
			// "MONEY_TYPE_" becomes "GP".
			if (strFilter.Length > 0 && strValue.Contains(strFilter) == true)
				strValue = strValue.Replace(strFilter, string.Empty);
			return true;
		}
			
		public static bool ParseBool(string strValue)
		{
			// Accepts "true" in any casing or exactly "1"; every other string gives false.
			return strValue.ToUpper().Equals("TRUE") || strValue.ToLower().Equals("1");
		}
		
		public static bool ParseVector3(string strValue, out Vector3 kVector)
		{
			// Parentheses are stripped so that both "(1,2,3)" and "1,2,3" parse.
			strValue = strValue.Replace("(", string.Empty);
			strValue = strValue.Replace(")", string.Empty);
			string[] strVector = strValue.Split(',');
			
			kVector = Vector3.zero;
			if (strVector.Length != 3)
				return false;
			
			// Invariant culture means '.' is always the decimal point whatever the device locale,
			// matching what Vector3ToString writes, so values round-trip.
			if (float.TryParse(strVector[0], NumberStyles.Float, CultureInfo.InvariantCulture, out kVector.x) == false)
				return false;
			if (float.TryParse(strVector[1], NumberStyles.Float, CultureInfo.InvariantCulture, out kVector.y) == false)
				return false;
			if (float.TryParse(strVector[2], NumberStyles.Float, CultureInfo.InvariantCulture, out kVector.z) == false)
				return false;
			
			return true;
		}
		
		public static string Vector3ToString(Vector3 kVector)
		{
			return kVector.x.ToString(CultureInfo.InvariantCulture) + "," + kVector.y.ToString(CultureInfo.InvariantCulture) + "," + kVector.z.ToString(CultureInfo.InvariantCulture);
		}
		
		public static bool ParseVector2(string strValue, out Vector2 kVector)
		{
			strValue = strValue.Replace("(", string.Empty);
			strValue = strValue.Replace(")", string.Empty);
			string[] strVector = strValue.Split(',');
			
			// Vector3.zero converts implicitly to a zero Vector2.
			kVector = Vector3.zero;
			if (strVector.Length != 2)
				return false;
			
			if (float.TryParse(strVector[0], NumberStyles.Float, CultureInfo.InvariantCulture, out kVector.x) == false)
				return false;
			if (float.TryParse(strVector[1], NumberStyles.Float, CultureInfo.InvariantCulture, out kVector.y) == false)
				return false;
			
			return true;
		}
		
		public static string Vector2ToString(Vector2 kVector)
		{
			return kVector.x.ToString(CultureInfo.InvariantCulture) + "," + kVector.y.ToString(CultureInfo.InvariantCulture);
		}
		
		public static string ByteBufferToString(sbyte[] kStream)
		{
			// The length comes first and every value is followed by a space, e.g. {1,-2} becomes
			// "2 1 -2 ".
			string str = kStream.Length.ToString() + " ";
			for (int i = 0; i < kStream.Length; ++i)
				str += kStream[i].ToString() + " ";
		
			return str;
		}

		public static sbyte[] StringToByteBuffer(string strData)
		{
			// The trailing space yields an empty last token. The Math.Min below ignores it: "2 1
			// -2 " gives four tokens and reads min(2, 3) = 2 values.
			string[] strBuffer = strData.Split(' ');
			
			int iSize;
			if (int.TryParse(strBuffer[0], out iSize) == false)
				return null;
			
			int iLength = Math.Min(iSize, strBuffer.GetLength(0) - 1);
			
			// The buffer has the declared size. If fewer values follow than declared, the
			// remaining entries stay 0.
			sbyte[] kStream = new sbyte[iSize];
			for (int i = 0; i < iLength; ++i)
			{
				if (sbyte.TryParse(strBuffer[i + 1], out kStream[i]) == false)
					return null;
			}
			
			return kStream;
		}

		public static string UTF8ToString(string strUTF8)
		{
			// For well-formed text, encoding to UTF-8 and decoding back returns an equal string;
			// only unpaired surrogates change, becoming replacement characters.
			byte[] byteStr = Encoding.UTF8.GetBytes(strUTF8);
			return Encoding.UTF8.GetString(byteStr);
		}
	}
}
