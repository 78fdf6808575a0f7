/*
 * Lays out and reads fixed-size binary records for network messages. CONVERT_DATA writes or reads
 * one primitive at a byte offset in a caller-owned array and moves that offset past it. Each
 * record class makes the same calls in its field order and passes the same offset on to nested
 * records such as DBTIMESTAMP and ENCHANTINFO, so the order of calls is the wire layout. Records
 * carry no length prefixes or tags, and the buffer is never grown. A read or write that runs past
 * the array's end throws from the array access or the library call. Some records are only parsed
 * and some are only written.
 */
using System.IO;
using System;
using System.Text;

namespace NetMessage
{
	/// <summary>
	/// The widths are fixed: bool, byte and sbyte take 1 byte; short and ushort take 2; int, uint
	/// and float take 4; long and double take 8; each char takes 2. A writer must allocate the full
	/// record size before the first call. The array is passed by ref but none of these helpers
	/// reassigns it.
	/// </summary>
	public class CONVERT_DATA
	{
		public static string STR_MAKEBYTESTREAM_ERROR = "MakeByteStream Error";

		//
		// Make Byte Stream
		//
		public static void BoolToStream ( ref byte[] stream, ref int pos, bool value )
		{
			// BitConverter.GetBytes(bool) returns a single byte, 1 for true and 0 for false, so
			// copying one byte takes all of it.
			Buffer.BlockCopy ( BitConverter.GetBytes(value), 0, stream, pos, 1 );
			pos += 1;
		}

		public static void ByteToStream ( ref byte[] stream, ref int pos, byte value )
		{
			stream [pos] = value;
			pos += 1;
		}
		
		public static void SByteToStream ( ref byte[] stream, ref int pos, sbyte value )
		{
			// The cast keeps the bit pattern, so -1 is stored as 255, and StreamToSByte turns 255
			// back into -1.
			stream [pos] = (byte)value;
			++pos;
		}

		public static void MultiByteToStream ( ref byte[] stream, ref int pos, byte[] value, int len )
		{
			// len counts bytes taken from the start of value. If value has fewer than len bytes,
			// or stream has fewer than pos + len, BlockCopy throws before pos moves.
			Buffer.BlockCopy ( value, 0, stream, pos, len );
			pos += len;
		}

		public static void MultiSByteToStream ( ref byte[] stream, ref int pos, sbyte[] value, int len )
		{
			// BlockCopy counts bytes, not elements; an sbyte is one byte, so len is both the
			// element count and the byte count.
			Buffer.BlockCopy ( value, 0, stream, pos, len );
			pos += len;
		}
		
		public static void LongToStream ( ref byte[] stream, ref int pos, long value )
		{
			// BitConverter uses the host's byte order, so on a little-endian host 1L is written as
			// 01 followed by seven 00 bytes. Every multi-byte helper here does the same, so reader
			// and writer must share a byte order.
			Buffer.BlockCopy ( BitConverter.GetBytes(value), 0, stream, pos, 8 );
			pos += 8;
		}

		public static void IntToStream ( ref byte[] stream, ref int pos, int value )
		{
			Buffer.BlockCopy ( BitConverter.GetBytes(value), 0, stream, pos, 4 );
			pos += 4;
		}
		
		public static void UIntToStream ( ref byte[] stream, ref int pos, uint value )
		{
			Buffer.BlockCopy ( BitConverter.GetBytes(value), 0, stream, pos, 4 );
			pos += 4;
		}

		public static void ShortToStream ( ref byte[] stream, ref int pos, short value )
		{
			Buffer.BlockCopy ( BitConverter.GetBytes(value), 0, stream, pos, 2 );
			pos += 2;
		}
		
		public static void UShortToStream ( ref byte[] stream, ref int pos, ushort value )
		{
			Buffer.BlockCopy ( BitConverter.GetBytes(value), 0, stream, pos, 2 );
			pos += 2;
		}

		public static void FloatToStream ( ref byte[] stream, ref int pos, float value )
		{
			Buffer.BlockCopy ( BitConverter.GetBytes(value), 0, stream, pos, 4 );
			pos += 4;
		}

		public static void DoubleToStream ( ref byte[] stream, ref int pos, double value )
		{
			Buffer.BlockCopy ( BitConverter.GetBytes(value), 0, stream, pos, 8 );
			pos += 8;
		}

		public static void CharToStream ( ref byte[] stream, ref int pos, char[] value, int len )
		{
			// A default UnicodeEncoding is little-endian UTF-16, and GetBytes writes no byte-order
			// mark, so each char becomes two bytes.
			UnicodeEncoding uniEncoding = new UnicodeEncoding ( );

			// The byte count comes from the whole array, while pos moves by 2 * len. The two agree
			// when len equals value.Length: a 30-char array writes 60 bytes and pos moves 60.
			Buffer.BlockCopy ( uniEncoding.GetBytes ( value ), 0, stream, pos, uniEncoding.GetByteCount ( value ) );
			pos += 2 * len;
		}

		//
		// Stream To
		//
		public static void StreamToBool ( ref byte[] stream, ref int pos, ref bool value )
		{
			// ToBoolean reads one byte and returns true for any nonzero value, not only for 1.
			value = BitConverter.ToBoolean ( stream, pos );
			pos += 1;
		}
		
		public static void StreamToByte ( ref byte[] stream, ref int pos, ref byte value )
		{
			value = stream[pos];
			pos += 1;
		}
		
		public static void StreamToSByte ( ref byte[] stream, ref int pos, ref sbyte value )
		{
			value = (sbyte)stream [pos];
			++pos;
		}

		public static void StreamToMultiByte ( ref byte[] stream, ref int pos, ref byte[] value, int len )
		{
      		// value must already be allocated with at least len bytes. It is filled in place and
      		// its reference is not replaced; CACHEFASHIONITEM passes its 4-byte entAbt.
      		Buffer.BlockCopy ( stream, pos, value, 0, len );
			pos += len;
		}
		
		public static void StreamToMultiSByte ( ref byte[] stream, ref int pos, ref sbyte[] value, int len )
		{
      		Buffer.BlockCopy ( stream, pos, value, 0, len );
			pos += len;
		}
		
		public static void StreamToLong ( ref byte[] stream, ref int pos, ref long value )
		{
			// Reads 8 bytes at pos in host byte order. If fewer than 8 remain, ToInt64 throws
			// before pos moves.
			value = BitConverter.ToInt64 ( stream, pos );
			pos += 8;
		}

		public static void StreamToInt ( ref byte[] stream, ref int pos, ref int value )
		{
			value = BitConverter.ToInt32 ( stream, pos );
			pos += 4;
		}
		
		public static void StreamToUInt ( ref byte[] stream, ref int pos, ref uint value )
		{
			value = BitConverter.ToUInt32 ( stream, pos );
			pos += 4;
		}

		public static void StreamToShort ( ref byte[] stream, ref int pos, ref short value )
		{
			value = BitConverter.ToInt16 ( stream, pos );
			pos += 2;
		}
		
		public static void StreamToUShort ( ref byte[] stream, ref int pos, ref ushort value )
		{
			value = BitConverter.ToUInt16 ( stream, pos );
			pos += 2;
		}
		
		public static void StreamToFloat ( ref byte[] stream, ref int pos, ref float value )
		{
			value = BitConverter.ToSingle ( stream, pos );
			pos += 4;
		}

		public static void StreamToDouble ( ref byte[] stream, ref int pos, ref double value )
		{
			value = BitConverter.ToDouble ( stream, pos );
			pos += 8;
		}

		public static void StreamToChar ( ref byte[] stream, ref int pos, ref char[] value, int len )
		{
			UnicodeEncoding uniEncoding = new UnicodeEncoding ( );

			// Unlike the other multi-byte readers, this returns a new array of the decoded chars
			// and replaces value. Zero padding decodes to '\0' chars that stay in the array: a
			// 30-char field holding a 4-letter name gives 4 letters and then 26 '\0'.
			value = uniEncoding.GetChars ( stream, pos, len * 2 );
			pos += 2 * len;
		}

	}

	/// <summary>
	/// A player record that is only parsed. The wire part runs from uId through paidStar and takes
	/// 88 bytes; the later fields are filled elsewhere.
	/// </summary>
	public class CHAR_INFO_
	{
		public long		uId;
		public int		gpMoney;
		public int		star;
		public int		coin;
		public ushort	drink;
		/// <summary>
		/// The timestamp is parsed in place, so the instance must exist before ParseByteStream
		/// runs; setting it to null would make parsing throw.
		/// </summary>
		public DBTIMESTAMP	lastDrinkRecvTime = new DBTIMESTAMP();
		public byte		grade;
		public byte		level;
		public int		exp;
		public ushort	abtPoint;
		/// <summary>
		/// The parse loop reads exactly four shorts into these fixed four entries.
		/// </summary>
		public short[]	ability = new short[4] ;
		public byte		golfInventoryCount;
		public byte		useInventoryCount;
		public byte		charType;
		public short	faceType;
		public short	faceSkin;
		public short	hairType;
		public short	hairSkin;
		public byte		languageCode;
		public ushort	abtCollection;
		public int[]	trophyInfo = new int[3];
		public int		paidGpMoney;
		public int		paidStar;
		// The equipped fashion set: not in the record, set by the fashion equip answer.
		public ushort	equipSetId;

		// The icon the player shows beside the name; kept by the client, not on the wire.
		public int		equipIconId;

		// When the grade bonus and the boost ticket were last received; set by their answers, not on the wire
		// (the grade bonus: 0001-01-01, never, until its answer).
		public DBTIMESTAMP	gradeBonusRecvDate = new DBTIMESTAMP { year = 1, month = 1, day = 1 };
		public DBTIMESTAMP	boostTicketRecvDate = new DBTIMESTAMP();
		// The chance shop's fever points and fever draws: not in the record, set by the lucky box answers.
		public int		feverPoint;
		public byte		feverCount;

		public CHAR_INFO_ ( )
		{
			Array.Clear ( ability, 0, 4 );
			Array.Clear ( trophyInfo, 0, 3 );
		}
		
		/// <summary>
		/// Reads the fields in declared order from one shared cursor. Trace: id 8, three ints 12
		/// and drink 2 give 22; the timestamp adds 16 (38); grade, level, exp and abtPoint reach
		/// 46; four abilities reach 54; three bytes reach 57; four face and hair shorts reach 65;
		/// languageCode and abtCollection reach 68; three trophy ints reach 80; the two paid ints
		/// reach 88. So pos 10 ends at 98.
		/// </summary>
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToLong ( ref stream, ref pos, ref uId );
			CONVERT_DATA.StreamToInt ( ref stream, ref pos, ref gpMoney );
			CONVERT_DATA.StreamToInt ( ref stream, ref pos, ref star );
			CONVERT_DATA.StreamToInt ( ref stream, ref pos, ref coin );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref drink );
			// The timestamp's 16 bytes sit inside the record, between drink and grade.
			lastDrinkRecvTime.ParseByteStream ( ref stream, ref pos );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref grade );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref level );
			CONVERT_DATA.StreamToInt ( ref stream, ref pos, ref exp );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref abtPoint );
			for ( int i = 0; i != 4; ++i )
				CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref ability [i] );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref golfInventoryCount );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref useInventoryCount );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref charType );
			CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref faceType );
			CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref faceSkin );
			CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref hairType );
			CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref hairSkin );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref languageCode );
            CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref abtCollection );
			for ( int i = 0; i != 3; ++i )
				CONVERT_DATA.StreamToInt ( ref stream, ref pos, ref trophyInfo [i] );
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref paidGpMoney);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref paidStar);
		}
	}

	/// <summary>
	/// An 11-byte parsed record: three bytes, then four 2-byte ability values.
	/// </summary>
	public class CHAR_TINY_INFO_
	{
		public byte	charType;
		public byte	grade;
		public byte	level;
		public short[]	ability = new short[4] ;

		public CHAR_TINY_INFO_ ( )
		{
			Array.Clear ( ability, 0, 4 );
		}
		
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref charType );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref grade );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref level );
			for ( int i = 0; i != 4; ++i )
				CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref ability [i] );
		}
	}

	/// <summary>
	/// A 16-byte date-time: six ushorts, year through second, then a 4-byte uint fraction. A new
	/// instance has every field at 0.
	/// </summary>
	public class DBTIMESTAMP
	{
		public ushort	year;
		public ushort	month;
		public ushort	day;
		public ushort	hour;
		public ushort	minute;
		public ushort	second;
		public uint		fraction;

		/// <summary>
		/// ParseByteStream reads the same fields in the same order, so writing and then parsing at
		/// the same pos returns equal values, and pos moves 16 bytes each way.
		/// </summary>
		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, year );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, month );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, day );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, hour );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, minute );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, second );
			CONVERT_DATA.UIntToStream ( ref stream, ref pos, fraction );
		}
		
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref year );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref month );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref day );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref hour );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref minute );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref second );
			CONVERT_DATA.StreamToUInt ( ref stream, ref pos, ref fraction );
		}
	}

	/// <summary>
	/// A 15-byte record: itemId 2, four abt shorts 8, then five bytes. MakeByteStream and
	/// ParseByteStream keep the same order, so a change to one must be made in the other.
	/// </summary>
	public class FASHION_EQUIP_INFO
	{
		public ushort	itemId;
		public short[]	abt = new short[4] ;
		public byte		itemRank;
		public byte		enchantRank;
		public byte		enchantRankMax;
		public byte		enchantTryCount;
		public byte		enchantTryCountMax;

		public FASHION_EQUIP_INFO ( )
		{
			Array.Clear ( abt, 0, 4 );
		}
		
		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, itemId );
			for ( int i = 0; i != 4; ++i )
				CONVERT_DATA.ShortToStream ( ref stream, ref pos, abt [i] );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, itemRank );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, enchantRank );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, enchantRankMax );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, enchantTryCount );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, enchantTryCountMax );
		}
		
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref itemId );
			for ( int i = 0; i != 4; ++i )
				CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref abt [i] );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref itemRank );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref enchantRank );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref enchantRankMax );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref enchantTryCount );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref enchantTryCountMax );
		}
	}

	/// <summary>
	/// Adds no fields, so it reads and writes the same 15 bytes as its base.
	/// </summary>
	public class CLUB_EQUIP_INFO : FASHION_EQUIP_INFO
	{
	}

	/// <summary>
	/// Same layout as its base, 15 bytes.
	/// </summary>
	public class GOLFBAG_EQUIP_INFO : FASHION_EQUIP_INFO
	{
	}

	public class CHAR_FASHION_INFO
	{
        /// <summary>
        /// Five slots, parsed back to back.
        /// </summary>
        public FASHION_EQUIP_INFO[] eqFashion = new FASHION_EQUIP_INFO[5];

        public CHAR_FASHION_INFO ( )
		{
			// Each slot is created here so ParseByteStream can fill existing objects; a null slot
			// would throw a NullReferenceException there.
			for ( int i = 0; i != 5; ++i )
				eqFashion [i] = new FASHION_EQUIP_INFO ( );
        }
		
		/// <summary>
		/// Reads five 15-byte records in slot order, moving pos 75 bytes.
		/// </summary>
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			for ( int i = 0; i != 5; ++i )
				eqFashion [i].ParseByteStream ( ref stream, ref pos );
		}
	}

	/// <summary>
	/// An 18-byte record: four abt shorts 8, six bytes, and the 4-byte enchantExp.
	/// </summary>
	public class ENCHANTINFO
	{
		public short[]	abt = new short[4] ;
		public byte		enchantRank;
		public byte		enchantRankMax;
		public byte		enchantTryCount;
		public byte		enchantTryCountMax;
		public byte	enchantLevel;
		public byte	enchantLevelMax;
		public int		enchantExp;

		public ENCHANTINFO ( )
		{
			Array.Clear ( abt, 0, 4 );
		}
		
		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			for ( int i = 0; i != 4; ++i )
				CONVERT_DATA.ShortToStream ( ref stream, ref pos, abt [i] );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, enchantRank );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, enchantRankMax );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, enchantTryCount );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, enchantTryCountMax );
			// The level pair and enchantExp follow the four rank and try bytes. ParseByteStream
			// reads them in the same order, and CHANCEITEM and FASHIONSLOTINFO embed this layout.
			CONVERT_DATA.ByteToStream(ref stream, ref pos, enchantLevel);
			CONVERT_DATA.ByteToStream(ref stream, ref pos, enchantLevelMax);
			CONVERT_DATA.IntToStream(ref stream, ref pos, enchantExp);
		}
		
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			for ( int i = 0; i != 4; ++i )
				CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref abt [i] );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref enchantRank );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref enchantRankMax );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref enchantTryCount );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref enchantTryCountMax );
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref enchantLevel);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref enchantLevelMax);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref enchantExp);
		}
	}

	/// <summary>
	/// 19 bytes: the slot byte followed by the 18-byte ENCHANTINFO.
	/// </summary>
	public class FASHIONSLOTINFO
	{
		public byte		slotId;
		public ENCHANTINFO	enchantInfo = new ENCHANTINFO();

		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, slotId );
			enchantInfo.MakeByteStream ( ref stream, ref pos );
		}
		
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref slotId );
			enchantInfo.ParseByteStream ( ref stream, ref pos );
		}
	}

	/// <summary>
	/// A 36-byte record: two ushorts 4, an 8-byte double, two ints 8, then the 16-byte timestamp.
	/// </summary>
	public class ITEM_OPTION
	{
		public ushort	category;
		public ushort	type;
		public double	value;
		public int		beforeIndex;
		public int		currentIndex;
		public DBTIMESTAMP limitedTime = new DBTIMESTAMP();

		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, category );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, type );
			CONVERT_DATA.DoubleToStream ( ref stream, ref pos, value );
			CONVERT_DATA.IntToStream(ref stream, ref pos, beforeIndex);
			CONVERT_DATA.IntToStream(ref stream, ref pos, currentIndex);
			limitedTime.MakeByteStream(ref stream, ref pos);
		}
		
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref category );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref type );
			CONVERT_DATA.StreamToDouble ( ref stream, ref pos, ref value );
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref beforeIndex);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref currentIndex);
			limitedTime.ParseByteStream(ref stream, ref pos);
		}
	}

	/// <summary>
	/// A 6-byte record. inventoryIndex is signed, so a negative index survives the round trip
	/// through the sbyte helpers.
	/// </summary>
	public class FASHIONITEM
	{
		public ushort	itemId;
		public sbyte	inventoryIndex;
		public byte		equipPos;
        public ushort count;

		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, itemId );
			CONVERT_DATA.SByteToStream ( ref stream, ref pos, inventoryIndex );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, equipPos );
            CONVERT_DATA.UShortToStream(ref stream, ref pos, count);
		}
		
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref itemId );
			CONVERT_DATA.StreamToSByte ( ref stream, ref pos, ref inventoryIndex );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref equipPos );
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref count);
		}
	}

	/// <summary>
	/// An equipment record (EQUIPITEM) of a club. GOLFBAGITEM is the same record.
	/// </summary>
	public class CLUBITEM : EQUIPITEM
	{
		public CLUBITEM()
		{
		}

		public CLUBITEM(EQUIPITEM kItem) : base(kItem)
		{
		}
	}

	/// <summary>
	/// A 24-byte record: itemId 2, index 1, equipPos 1, itemCount 2, period 2, then the 16-byte
	/// validDate.
	/// </summary>
	public class USEITEM
	{
		public ushort	itemId;
		public sbyte	inventoryIndex;
		public byte		equipPos;
		public ushort	itemCount;
		public short	period;
		public DBTIMESTAMP	validDate = new DBTIMESTAMP();

		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, itemId );
			CONVERT_DATA.SByteToStream ( ref stream, ref pos, inventoryIndex );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, equipPos );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, itemCount );
			CONVERT_DATA.ShortToStream ( ref stream, ref pos, period );
			validDate.MakeByteStream ( ref stream, ref pos );
		}
		
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref itemId );
			CONVERT_DATA.StreamToSByte ( ref stream, ref pos, ref inventoryIndex );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref equipPos );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref itemCount );
			CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref period );
			validDate.ParseByteStream ( ref stream, ref pos );
		}
	}

	/// <summary>
	/// A 6-byte record, 4-byte shopId then 2-byte count; it is only parsed.
	/// </summary>
	public class USEFUNCTIONITEM
	{
		public int		shopId;
		public ushort	count;

		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToInt ( ref stream, ref pos, ref shopId );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref count );
		}
    }
        
    public class GOLFBAGITEM : EQUIPITEM
	{
		public GOLFBAGITEM()
		{
		}

		public GOLFBAGITEM(EQUIPITEM kItem) : base(kItem)
		{
		}
	}

	/// <summary>
	/// A 5-byte record. Here itemCount comes before inventoryIndex, the reverse of USEITEM, so the
	/// two layouts are not interchangeable.
	/// </summary>
	public class ETCITEM
	{
		public ushort	itemId;
		public ushort	itemCount;
		public sbyte	inventoryIndex;

		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, itemId );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, itemCount );
			CONVERT_DATA.SByteToStream ( ref stream, ref pos, inventoryIndex );
		}

		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref itemId );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref itemCount );
			CONVERT_DATA.StreamToSByte ( ref stream, ref pos, ref inventoryIndex );
		}
	}

	/// <summary>
	/// A 44-byte record: a 4-byte itemId (an int here, not a ushort), two bytes, the 18-byte
	/// ENCHANTINFO, itemCount 2, period 2, and the 16-byte validDate.
	/// </summary>
	public class CHANCEITEM
	{
		public int		itemId;
		public byte		type;
		public byte		itemRank;
		public ENCHANTINFO	enchantInfo = new ENCHANTINFO ( );
		public ushort	itemCount;
		public short	period;
		public DBTIMESTAMP	validDate = new DBTIMESTAMP();

		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.IntToStream ( ref stream, ref pos, itemId );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, type );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, itemRank );
			enchantInfo.MakeByteStream ( ref stream, ref pos );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, itemCount );
			CONVERT_DATA.ShortToStream ( ref stream, ref pos, period );
			validDate.MakeByteStream ( ref stream, ref pos );
		}
		
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToInt ( ref stream, ref pos, ref itemId );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref type );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref itemRank );
			enchantInfo.ParseByteStream ( ref stream, ref pos );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref itemCount );
			CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref period );
			validDate.ParseByteStream ( ref stream, ref pos );
		}
	}

	/// <summary>
	/// A 53-byte record. Trace: id 8, itemId 2, three bytes (13), four abt shorts (21), abtId 4
	/// (25), pack and used (27), period (29), validDate 16 (45), two enchant bytes (47), entAbt 4
	/// (51), clonedItemId 2 (53).
	/// </summary>
	public class CACHEFASHIONITEM
	{
		/// <summary>
		/// The unique id travels as an 8-byte double through the double helpers.
		/// </summary>
		public double	itemUniqueId;
		public ushort	itemId;
		public sbyte	inventoryIndex;
		public byte		equipPos;
		public byte		rank;
		public short[]	abt = new short[4] ;
		public int		abtId;
		public byte		pack;
		public byte		used;
		public short	period;
		public DBTIMESTAMP		validDate = new DBTIMESTAMP();
		public byte		abtEnchantMax;
		public byte		abtEnchant;
		public byte[]	entAbt = new byte[4] ;
		public ushort	clonedItemId;

		public CACHEFASHIONITEM ( )
		{
            Array.Clear ( abt, 0, 4 );
            Array.Clear ( entAbt, 0, 4 );
        }
		
		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.DoubleToStream ( ref stream, ref pos, itemUniqueId );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, itemId );
			CONVERT_DATA.SByteToStream ( ref stream, ref pos, inventoryIndex );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, equipPos );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, rank );
			for ( int i = 0; i != 4; ++i )
				CONVERT_DATA.ShortToStream ( ref stream, ref pos, abt [i] );
			CONVERT_DATA.IntToStream ( ref stream, ref pos, abtId );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, pack );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, used );
			CONVERT_DATA.ShortToStream ( ref stream, ref pos, period );
			validDate.MakeByteStream ( ref stream, ref pos );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, abtEnchantMax );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, abtEnchant );
			// entAbt is copied as one 4-byte block rather than value by value.
			CONVERT_DATA.MultiByteToStream ( ref stream, ref pos, entAbt, 4 );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, clonedItemId );
		}
		
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToDouble ( ref stream, ref pos, ref itemUniqueId );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref itemId );
			CONVERT_DATA.StreamToSByte ( ref stream, ref pos, ref inventoryIndex );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref equipPos );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref rank );
			for ( int i = 0; i != 4; ++i )
				CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref abt [i] );
			CONVERT_DATA.StreamToInt ( ref stream, ref pos, ref abtId );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref pack );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref used );
			CONVERT_DATA.StreamToShort ( ref stream, ref pos, ref period );
			validDate.ParseByteStream ( ref stream, ref pos );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref abtEnchantMax );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref abtEnchant );
			CONVERT_DATA.StreamToMultiByte ( ref stream, ref pos, ref entAbt, 4 );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref clonedItemId );
		}
	}

	/// <summary>
	/// Adds no fields, so it shares the 53-byte layout of its base.
	/// </summary>
	public class CACHECLUBITEM : CACHEFASHIONITEM
	{
	}

	/// <summary>
	/// A 9-byte record that is only written: id 4, itemId 2, index 1, itemCount 2.
	/// </summary>
	public class CACHEUSEITEM
	{
		public int		itemUniqueId;
		public ushort	itemId;
		public sbyte	inventoryIndex;
		public ushort	itemCount;

		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.IntToStream ( ref stream, ref pos, itemUniqueId );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, itemId );
			CONVERT_DATA.SByteToStream ( ref stream, ref pos, inventoryIndex );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, itemCount );
		}
	}	

	/// <summary>
	/// A 26-byte record that is only written: id 4, itemId 2, index 1, used 1, period 2, then the
	/// 16-byte validDate.
	/// </summary>
	public class CACHEETCITEM
	{
		public int		itemUniqueId;
		public ushort	itemId;
		public sbyte	inventoryIndex;
		public byte		used;
		public short	period;
		public DBTIMESTAMP validDate = new DBTIMESTAMP();

		public void MakeByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.IntToStream ( ref stream, ref pos, itemUniqueId );
			CONVERT_DATA.UShortToStream ( ref stream, ref pos, itemId );
			CONVERT_DATA.SByteToStream ( ref stream, ref pos, inventoryIndex );
			CONVERT_DATA.ByteToStream ( ref stream, ref pos, used );
			CONVERT_DATA.ShortToStream ( ref stream, ref pos, period );
			validDate.MakeByteStream ( ref stream, ref pos );
		}
	}

	/// <summary>
	/// A 67-byte record that is only parsed: uniqueId 4, association 1, markId 2, then a 60-byte
	/// name.
	/// </summary>
	public class GUILD_INFO
	{
		public int		uniqueId;
		public byte		association;
		public ushort	markId;
		public char[]	name = new char[30] ;

		public GUILD_INFO ( )
		{
			Array.Clear ( name, 0, 30 );
		}
		
		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToInt ( ref stream, ref pos, ref uniqueId );
			CONVERT_DATA.StreamToByte ( ref stream, ref pos, ref association );
			CONVERT_DATA.StreamToUShort ( ref stream, ref pos, ref markId );
			// The name is a fixed 30-char UTF-16 field, so pos moves 60 bytes. StreamToChar
			// replaces the array with a new 30-char one that keeps any '\0' padding.
			CONVERT_DATA.StreamToChar ( ref stream, ref pos, ref name, 30 );
        }
    }
    
    /// <summary>
    /// A 28-byte record: start x, y, z and end x, y, z as six 4-byte floats, then the 4-byte move
    /// value.
    /// </summary>
    public class MPOSITION_INFO
	{
		public float	sx;
		public float	sy;
		public float	sz;
		public float	ex;
		public float	ey;
		public float	ez;
		public uint		move;

		public void ParseByteStream ( ref byte[] stream, ref int pos )
		{
			CONVERT_DATA.StreamToFloat ( ref stream, ref pos, ref sx );
			CONVERT_DATA.StreamToFloat ( ref stream, ref pos, ref sy );
			CONVERT_DATA.StreamToFloat ( ref stream, ref pos, ref sz );
			CONVERT_DATA.StreamToFloat ( ref stream, ref pos, ref ex );
			CONVERT_DATA.StreamToFloat ( ref stream, ref pos, ref ey );
			CONVERT_DATA.StreamToFloat ( ref stream, ref pos, ref ez );
			CONVERT_DATA.StreamToUInt ( ref stream, ref pos, ref move );
		}
	}

	/// <summary>
	/// A 3-byte record: a 2-byte ushort followed by a 1-byte count.
	/// </summary>
	public class WAIT_ROOM_INFO
	{
		public ushort Tournament_Index;
		public byte currPlayerCnt;

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref Tournament_Index);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref currPlayerCnt);
		}
	}
}
