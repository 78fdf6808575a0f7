/*
 * Mirrors one in-app shop product between its fields and a byte stream. ParseByteStream reads
 * twelve scalar fields and then three five-slot arrays through CONVERT_DATA, and MakeByteStream
 * writes the same fields in the same order. The constructor has to allocate the arrays first,
 * because the loops fill existing slots by ref and never create them. Both methods work on the
 * caller's stream and pos, so this record is read or written in place, between whatever the caller
 * handles before and after it.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// An in-app shop product as the server's table holds it.
    /// </summary>
    public class INAPPDBINFO
    {
        public int shopId;
        public int itemId;
        public byte inappType;
        public byte moneyType;
        public float price;
        public float salePrice;
        public int saleRatio;
        public byte newItem;
        public byte saleItem;
        public byte buyCategory;
        public byte buyCategoryActive;
        public byte hotCategory;
        public byte[] plusType;
        public int[] plusValue;
        public int[] plusCount;

        /// <summary>
        /// Sizes every plus array at five, the count that all six stream loops assume. A different
        /// length here, without changing the loops, either leaves slots out of the stream or throws
        /// IndexOutOfRangeException.
        /// </summary>
        public INAPPDBINFO()
        {
            plusType = new byte[5];
            plusValue = new int[5];
            plusCount = new int[5];
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref shopId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref itemId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref inappType);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref moneyType);
            // The two prices are read as floats, unlike the int and byte fields around them.
            // saleRatio is a separate int, and nothing in this class derives it from price and
            // salePrice.
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref price);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref salePrice);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref saleRatio);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref newItem);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref saleItem);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref buyCategory);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref buyCategoryActive);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref hotCategory);
            // The arrays are laid out column by column: all five plusType bytes, then all five
            // plusValue ints, then all five plusCount ints. They are not stored as one type, value
            // and count group per slot.
            for (int i = 0; i < 5; i++)
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref plusType[i]);
            }
            for (int i = 0; i < 5; i++)
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref plusValue[i]);
            }
            for (int i = 0; i < 5; i++)
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref plusCount[i]);
            }
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, shopId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, itemId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, inappType);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, moneyType);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, price);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, salePrice);
            CONVERT_DATA.IntToStream(ref stream, ref pos, saleRatio);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, newItem);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, saleItem);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, buyCategory);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, buyCategoryActive);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, hotCategory);
            // Keeps the same column order as the parse loops. Interleaving these writes per slot
            // would make the output no longer match what ParseByteStream reads back.
            for (int i = 0; i < 5; i++)
            {
                CONVERT_DATA.ByteToStream(ref stream, ref pos, plusType[i]);
            }
            for (int i = 0; i < 5; i++)
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, plusValue[i]);
            }
            for (int i = 0; i < 5; i++)
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, plusCount[i]);
            }
        }
    }
}
