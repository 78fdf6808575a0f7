/*
 * Defines the message classes for one client/game-server protocol, together with the record types
 * those messages carry. Request classes marked CLIENT copy their public fields into a new
 * 10240-byte buffer in a fixed order through CONVERT_DATA. They then pass the written length and a
 * per-message code to client.Send. Answer classes marked GAME read their fields back from a
 * received array in the same fixed order, starting at offset zero. Record types such as
 * ROOM_INFO_V2 and the CUSTOM_MATCH_* classes parse from a shared ref position, so a parent can
 * read them inline and carry on after them. Exceptions caught in a message's try block are wrapped
 * with that message's code and raised through ErrorOccured to the handler registered in its
 * constructor.
 */
using System;
using System.Net.Sockets;
using System.Xml;
using Interface;


namespace NetMessage
{
    /// <summary>
    /// Holds the decoded answer to the chance-shop limit check. The fields are written only by
    /// ParseByteStream, so until a parse succeeds they hold their defaults or the values from the
    /// previous parse.
    /// </summary>
    public class sGAME_ANS_CHANCESHOP_LIMIT_CHECK : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_ANS_CHANCESHOP_LIMIT_CHECK
        // Sender: GAME
		// Desc:   ---
        //--------------------------------------
        public byte ack;     // Answer(0:성공, 1:실패)
        /// <summary>
        /// err is read whether ack reports success or failure. Nothing in the parser ties the two
        /// together, so callers decide when err is meaningful.
        /// </summary>
        public ushort err;    // 실패 시, 사유 코드
        /// <summary>
        /// Read right after err. The field keeps its spelling because it is a public member that
        /// other code reads by this exact name.
        /// </summary>
        public int reaminCount;
        /// <summary>
        /// Last field in this answer. Nothing is read after it, so extra trailing bytes in the
        /// stream are ignored.
        /// </summary>
        public int remainResetDate;

        /// <summary>
        /// Each instance adds the caller's handler to OnError. Nothing in this class removes it, so
        /// the handler stays attached for as long as the message object lives.
        /// </summary>
        public sGAME_ANS_CHANCESHOP_LIMIT_CHECK( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
        }

        /// <summary>
        /// Reads ack, err, reaminCount and remainResetDate in that order. Every CONVERT_DATA call
        /// advances pos past the value it reads, so this order must match the sender's layout
        /// exactly. If a field is swapped or dropped, every later field decodes from the wrong
        /// offset.
        /// </summary>
        public void ParseByteStream(ref byte [] stream)
        {
            // Parsing starts at offset zero, so the array handed in must begin with this message's
            // body and with ack as its first value.
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
                CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref reaminCount );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref remainResetDate );
            }
            catch( Exception ex )
            {
                // 22541 tags failures of this answer only; each answer class passes its own code
                // so one handler can tell them apart. If a read throws partway, the fields read
                // before it already hold their new values and the rest keep their old ones.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(22541, ex.ToString(), ex);

                // The exception is reported through OnError instead of being rethrown. The caller
                // therefore returns normally, and only the handler learns that the parse failed.
                ErrorOccured( errorArgs );
            }
        }
    }


    /// <summary>
    /// Request that carries a single value, itemGrowType. It is answered by
    /// sGAME_ANS_ITEM_GROW_LIMIT_CHECK.
    /// </summary>
    public class sGAME_REQ_ITEM_GROW_LIMIT_CHECK : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_REQ_ITEM_GROW_LIMIT_CHECK
        // Sender: CLIENT
		// Desc:   ---
        //--------------------------------------
        public byte itemGrowType;

        /// <summary>
        /// Registers the error handler. The caller sets itemGrowType directly before calling
        /// MakeByteStream.
        /// </summary>
        public sGAME_REQ_ITEM_GROW_LIMIT_CHECK( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
        }

        /// <summary>
        /// Serializes itemGrowType as the only body value and sends it. Send receives pos, the
        /// count of bytes actually written, not the 10240-byte capacity of the buffer.
        /// </summary>
        public void MakeByteStream( CClient client )
        {
            // A fresh buffer is allocated on every call, so two sends never share state through
            // it.
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear( stream, 0, 10240 );

            try
            {
                CONVERT_DATA.ByteToStream( ref stream, ref pos, itemGrowType );
                
                // A false return from Send becomes an exception, so a failed send reaches the same
                // catch and is reported with the request code 21528. The first argument, 20000, is
                // passed unchanged by every request in this file.
                if( false == client.Send( 20000, pos, 21528, stream ) )
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch( Exception ex )
            {
                // The code here matches the third argument of Send, so an error report names the
                // message that was being sent.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(21528, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Decoded answer to the item-grow limit check, layout ack, err, itemGrowType, reaminCount,
    /// remainResetDate.
    /// </summary>
    public class sGAME_ANS_ITEM_GROW_LIMIT_CHECK : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_ANS_ITEM_GROW_LIMIT_CHECK
        // Sender: GAME
		// Desc:   ---
        //--------------------------------------
        public byte ack;     // Answer(0:성공, 1:실패)
        public ushort err;    // 실패 시, 사유 코드
        /// <summary>
        /// This echoed byte sits between err and reaminCount. It is the only layout difference from
        /// the chance-shop answer, so the two parsers cannot be swapped for each other.
        /// </summary>
        public byte itemGrowType;
        public int reaminCount;
        public int remainResetDate;

        /// <summary>
        /// Only registers the handler; every field here is a value type and needs no allocation.
        /// </summary>
        public sGAME_ANS_ITEM_GROW_LIMIT_CHECK( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
        }

        /// <summary>
        /// Same pattern as the chance-shop parser, with one extra StreamToByte in third place.
        /// Moving that read would shift the two int fields after it.
        /// </summary>
        public void ParseByteStream(ref byte [] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
                CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref itemGrowType );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref reaminCount );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref remainResetDate );
            }
            catch( Exception ex )
            {
                // Failures of this answer are tagged 22542.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(22542, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Request with no body fields. It carries no data beyond its message code.
    /// </summary>
    public class sGAME_REQ_GUILD_MISSION_INFO : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_REQ_GUILD_MISSION_INFO
        // Sender: CLIENT
		// Desc:   ---
        //--------------------------------------

        public sGAME_REQ_GUILD_MISSION_INFO( AsyncSocketErrorEventHandler handler )
        {
            // Registers the error handler. There are no fields for the caller to set before
            // sending.
            OnError += handler;
        }

        /// <summary>
        /// Nothing is written before Send, so pos is still 0 and the message is sent with a length
        /// of zero. The receiver can identify it only by code 21529.
        /// </summary>
        public void MakeByteStream( CClient client )
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear( stream, 0, 10240 );

            try
            {
                // Send is still checked; a false return is turned into an exception so it is
                // reported like the other requests.
                if( false == client.Send( 20000, pos, 21529, stream ) )
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch( Exception ex )
            {
                // Uses the same code as the Send call above it.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(21529, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Decoded guild-mission answer. It holds scalar fields, a fixed block of seven
    /// GUILD_MISSION_INFO records, and a trailing reward flag.
    /// </summary>
    public class sGAME_ANS_GUILD_MISSION_INFO : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_ANS_GUILD_MISSION_INFO
        // Sender: GAME
		// Desc:   ---
        //--------------------------------------
        public byte ack;     // Answer(0:성공, 1:실패)
        public ushort err;    // 실패 시, 사유 코드
        /// <summary>
        /// The mission number read back from the answer, right after err.
        /// </summary>
        public int guildMissionId;    // 요청한 길드 미션 번호
        /// <summary>
        /// Read directly after guildMissionId and before the seven-record block.
        /// </summary>
        public int memberMaxCount;    // 길드 최대 인원수
        // 구조체 : GUILD_MISSION_INFO
        public GUILD_MISSION_INFO[] guildMissionInfo;    // 지금까지 진행한 하루의 길드 미션 완료 정보
        /// <summary>
        /// Read after the seventh mission record. It decodes correctly only if GUILD_MISSION_INFO
        /// consumes exactly the bytes the sender wrote for each record.
        /// </summary>
        public byte recvReward;    // 월별 보상 수령 상태

        /// <summary>
        /// Allocates all seven records up front so ParseByteStream can fill them in place. The same
        /// objects are reused on later parses of this instance.
        /// </summary>
        public sGAME_ANS_GUILD_MISSION_INFO( AsyncSocketErrorEventHandler handler )
        {
            guildMissionInfo = new GUILD_MISSION_INFO[7];
            for (int i = 0; i < 7; i++)
            {
                guildMissionInfo[i] = new GUILD_MISSION_INFO();
            }

            OnError += handler;
        }

        public void ParseByteStream(ref byte [] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
                CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref guildMissionId );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref memberMaxCount );
                // The loop runs exactly seven times no matter what the data holds; this answer has
                // no count field. Each record reads from the shared pos, so the nested parser
                // controls where recvReward starts.
                for (int i = 0; i < 7; i++)
                {
                    guildMissionInfo[i].ParseByteStream( ref stream, ref pos );
                }
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref recvReward );
            }
            catch( Exception ex )
            {
                // Covers failures inside the nested record parsers as well, since they run within
                // this try. Failures are tagged 22543.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(22543, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Bodyless request for the guild shop state, handled like the mission-info request.
    /// </summary>
    public class sGAME_REQ_GUILD_SHOP_INFO : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_REQ_GUILD_SHOP_INFO
        // Sender: CLIENT
		// Desc:   ---
        //--------------------------------------

        public sGAME_REQ_GUILD_SHOP_INFO( AsyncSocketErrorEventHandler handler )
        {
            // Registers the error handler. The request has no fields to fill.
            OnError += handler;
        }

        /// <summary>
        /// Sends an empty body with code 21530, so pos stays 0.
        /// </summary>
        public void MakeByteStream( CClient client )
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear( stream, 0, 10240 );

            try
            {
                if( false == client.Send( 20000, pos, 21530, stream ) )
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch( Exception ex )
            {
                // The reported code matches the Send code.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(21530, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Decoded guild-shop answer. Unlike the mission answer, the number of records read comes from
    /// the data itself.
    /// </summary>
    public class sGAME_ANS_GUILD_SHOP_INFO : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_ANS_GUILD_SHOP_INFO
        // Sender: GAME
		// Desc:   ---
        //--------------------------------------
        public byte ack;     // Answer(0:성공, 1:실패)
        public ushort err;    // 실패 시, 사유 코드
        /// <summary>
        /// Read before the records, this value tells the loop how many array slots to fill. Callers
        /// should rely on it rather than on guildShopInfo.Length, which is always 32 here.
        /// </summary>
        public int guildShopInfoCount;    // 상점 구매 정보 수
        // 구조체 : GUILD_SHOP_BOUGHT_INFO
        public GUILD_SHOP_BOUGHT_INFO[] guildShopInfo;

        /// <summary>
        /// Allocates 32 record objects once. A parse overwrites only the slots its count covers.
        /// </summary>
        public sGAME_ANS_GUILD_SHOP_INFO( AsyncSocketErrorEventHandler handler )
        {
            // The array length is fixed at 32 and does not change from message to message.
            guildShopInfo = new GUILD_SHOP_BOUGHT_INFO[32];
            for (int i = 0; i < 32; i++)
            {
                guildShopInfo[i] = new GUILD_SHOP_BOUGHT_INFO();
            }

            OnError += handler;
        }

        public void ParseByteStream(ref byte [] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
                CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref guildShopInfoCount );
                // Example: a count of 3 fills slots 0, 1 and 2 and leaves slots 3 to 31 as they
                // were. A count of 0 or less runs no iterations, so parsing ends just after the
                // count field.
                for (int i = 0; i < guildShopInfoCount; i++)
                    guildShopInfo[i].ParseByteStream( ref stream, ref pos );
            }
            catch( Exception ex )
            {
                // Failures are tagged 22544.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(22544, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Purchase request. It carries one int, the index of the slot to buy.
    /// </summary>
    public class sGAME_REQ_GUILD_SHOP_BUY : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_REQ_GUILD_SHOP_BUY
        // Sender: CLIENT
		// Desc:   ---
        //--------------------------------------
        public int shopIndex;    // 구매 요청을 하는 상점의 인덱스(1개의 Tab 내에서의 인덱스)

        /// <summary>
        /// Registers the error handler. The caller sets shopIndex before sending.
        /// </summary>
        public sGAME_REQ_GUILD_SHOP_BUY( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
        }

        /// <summary>
        /// Writes shopIndex as the whole body and sends it with code 21531.
        /// </summary>
        public void MakeByteStream( CClient client )
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear( stream, 0, 10240 );

            try
            {
                // IntToStream advances pos past the int, and the resulting pos is the length Send
                // receives.
                CONVERT_DATA.IntToStream( ref stream, ref pos, shopIndex );
                
                if( false == client.Send( 20000, pos, 21531, stream ) )
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch( Exception ex )
            {
                // The reported code matches the Send code.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(21531, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Decoded purchase answer. After ack and err it holds one embedded GUILD_SHOP_BOUGHT_INFO.
    /// </summary>
    public class sGAME_ANS_GUILD_SHOP_BUY : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_ANS_GUILD_SHOP_BUY
        // Sender: GAME
		// Desc:   ---
        //--------------------------------------
        public byte ack;     // Answer(0:성공, 1:실패)
        public ushort err;    // 실패 시, 사유 코드
        /// <summary>
        /// Allocated once in the constructor and overwritten in place by each parse.
        /// </summary>
        public GUILD_SHOP_BOUGHT_INFO guildShopBoughtInfo;    // 구매한 아이템 정보 구조체

        public sGAME_ANS_GUILD_SHOP_BUY( AsyncSocketErrorEventHandler handler )
        {
            // Must exist before ParseByteStream runs, because the parser calls a method on this
            // object rather than creating a new one.
            guildShopBoughtInfo = new GUILD_SHOP_BOUGHT_INFO();
            
            OnError += handler;
        }

        public void ParseByteStream(ref byte [] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
                CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );
                // The nested parser continues from the shared pos, right after err. Everything
                // after this point is that record's own layout.
                guildShopBoughtInfo.ParseByteStream( ref stream, ref pos );
            }
            catch( Exception ex )
            {
                // Failures are tagged 22545.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(22545, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    //------------------------------------------------
	// 아이템 강화
	//------------------------------------------------
    public class sGAME_REQ_ENCHANT_ITEM : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_REQ_ENCHANT_ITEM
        // Sender: CLIENT
		// Desc:   ---
        //--------------------------------------
        public byte baseItemType;    // 강화할 아이템의 장비 부위
        /// <summary>
        /// Read as a signed byte, unlike the unsigned item-type field before it.
        /// </summary>
        public sbyte baseInvenIndex;    // 강화할 아이템 장착 위치
        /// <summary>
        /// Slot i across materialItemType, materialInvenIndex and materialItemCount describes one
        /// material, and all three arrays have 10 slots. Unused slots stay zero unless the caller
        /// sets them.
        /// </summary>
        public byte [] materialItemType;    // 강화 재료 아이템 부위
        public sbyte [] materialInvenIndex;    // 강화 재료 아이템 인벤 인덱스
        public byte [] materialItemCount;    // 강화 재료 아이템 수량

        /// <summary>
        /// Allocates the three material arrays. MakeByteStream reads indices 0 to 9 of each, so a
        /// replacement array needs at least 10 elements.
        /// </summary>
        public sGAME_REQ_ENCHANT_ITEM( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
            
            materialItemType = new byte[10];
            materialInvenIndex = new sbyte[10];
            materialItemCount = new byte[10];

            Array.Clear(materialItemType, 0, 10);
            Array.Clear(materialInvenIndex, 0, 10);
            Array.Clear(materialItemCount, 0, 10);
        }

        /// <summary>
        /// Writes two base values and then 30 material values, grouped by field rather than by
        /// slot. The order is all 10 types, then all 10 inventory indexes, then all 10 counts, so
        /// the receiver must expect that same grouping. A 10-slot setup therefore writes 32 values
        /// in total.
        /// </summary>
        public void MakeByteStream( CClient client )
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear( stream, 0, 10240 );

            CONVERT_DATA.ByteToStream( ref stream, ref pos, baseItemType );
            CONVERT_DATA.SByteToStream( ref stream, ref pos, baseInvenIndex );
            
            // First group: the ten material item types, written as unsigned bytes.
            for (int i = 0; i < 10; i++)
                CONVERT_DATA.ByteToStream( ref stream, ref pos, materialItemType[i] );

            // Second group: the ten inventory indexes, written signed to match the sbyte array.
            for (int i = 0; i < 10; i++)
                CONVERT_DATA.SByteToStream( ref stream, ref pos, materialInvenIndex[i] );

            // Third group: the ten counts. Each one pairs with the type and index at the same slot
            // number in the first two groups.
            for (int i = 0; i < 10; i++)
                CONVERT_DATA.ByteToStream( ref stream, ref pos, materialItemCount[i] );

            try
            {
                // Sent with code 21532 and the length accumulated across all 32 writes.
                if( false == client.Send( 20000, pos, 21532, stream ) )
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch( Exception ex )
            {
                // The reported code matches the Send code.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(21532, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Decoded enchant answer: ack, err, three balance fields, then the resulting item.
    /// </summary>
    public class sGAME_ANS_ENCHANT_ITEM : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_ANS_ENCHANT_ITEM
        // Sender: GAME
		// Desc:   ---
        //--------------------------------------
        public byte ack;     // Answer(0:성공, 1:실패)
        public ushort err;    // 실패 시, 사유 코드
        /// <summary>
        /// The currency-type byte is read before its amount, remainMoneyValue.
        /// </summary>
        public byte remainMoneyType;    // 지불 후 잔금 Type
        /// <summary>
        /// An int read directly after remainMoneyType.
        /// </summary>
        public int remainMoneyValue;    // 지불 후 잔금 Value
        /// <summary>
        /// The last scalar field before the embedded EQUIPITEM.
        /// </summary>
        public int remainPaidMoney;    // 지불 후 유료 재화 잔금
        // 구조체 : EQUIPITEM
        public EQUIPITEM enchantItem;    // ENCHANT결과

        /// <summary>
        /// Allocates enchantItem so the parser can fill it in place.
        /// </summary>
        public sGAME_ANS_ENCHANT_ITEM( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
            
            enchantItem = new EQUIPITEM();
        }

        public void ParseByteStream(ref byte [] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
                CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref remainMoneyType );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref remainMoneyValue );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref remainPaidMoney );
                // The EQUIPITEM record is read last from the shared pos. Its own parser decides
                // how many bytes it consumes.
                enchantItem.ParseByteStream( ref stream, ref pos );
            }
            catch( Exception ex )
            {
                // Failures are tagged 22546.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(22546, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    //------------------------------------------------
	// 초월
	//------------------------------------------------
    public class sGAME_REQ_TRANSCEND_ITEM : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_REQ_TRANSCEND_ITEM
        // Sender: CLIENT
		// Desc:   ---
        //--------------------------------------
        public byte baseItemType;    // 강화할 아이템의 장비 부위
        /// <summary>
        /// Signed position of the base item, matching the sbyte write in MakeByteStream.
        /// </summary>
        public sbyte baseInvenIndex;    // 강화할 아이템 장착 위치
        /// <summary>
        /// Only a single material is sent here, unlike the 10-slot arrays of the enchant request.
        /// </summary>
        public byte materialItemType;    // 강화 재료 아이템 부위
        /// <summary>
        /// Signed, like baseInvenIndex.
        /// </summary>
        public sbyte materialInvenIndex;    // 강화 재료 아이템 인벤 인덱스

        /// <summary>
        /// Only the handler is registered, because every field is a plain value.
        /// </summary>
        public sGAME_REQ_TRANSCEND_ITEM( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
        }

        /// <summary>
        /// Writes four values in this order: base type, base index, material type, material index.
        /// The body is sent with code 21533.
        /// </summary>
        public void MakeByteStream( CClient client )
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear( stream, 0, 10240 );

            CONVERT_DATA.ByteToStream( ref stream, ref pos, baseItemType );
            CONVERT_DATA.SByteToStream( ref stream, ref pos, baseInvenIndex );

            CONVERT_DATA.ByteToStream( ref stream, ref pos, materialItemType );
            CONVERT_DATA.SByteToStream( ref stream, ref pos, materialInvenIndex );

            try
            {
                // Send receives the length left by the four writes.
                if( false == client.Send( 20000, pos, 21533, stream ) )
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch( Exception ex )
            {
                // The reported code matches the Send code.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(21533, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Uses the same field order and types as the enchant answer. The two differ only in their
    /// error code, 22547 here.
    /// </summary>
    public class sGAME_ANS_TRANSCEND_ITEM : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_ANS_TRANSCEND_ITEM
        // Sender: GAME
		// Desc:   ---
        //--------------------------------------
        public byte ack;     // Answer(0:성공, 1:실패)
        public ushort err;    // 실패 시, 사유 코드
        public byte remainMoneyType;    // 지불 후 잔금 Type
        public int remainMoneyValue;    // 지불 후 잔금 Value
        public int remainPaidMoney;    // 지불 후 유료 재화 잔금
        // 구조체 : EQUIPITEM
        public EQUIPITEM enchantItem;    // ENCHANT결과

        /// <summary>
        /// Allocates the EQUIPITEM that the parser fills in place.
        /// </summary>
        public sGAME_ANS_TRANSCEND_ITEM( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
            
            enchantItem = new EQUIPITEM();
        }

        public void ParseByteStream(ref byte [] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
                CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref remainMoneyType );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref remainMoneyValue );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref remainPaidMoney );
                // Reads the resulting item last, continuing from the shared pos.
                enchantItem.ParseByteStream( ref stream, ref pos );
            }
            catch( Exception ex )
            {
                // Failures are tagged 22547.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(22547, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    //------------------------------------------------
	// 초월 각인
	//------------------------------------------------
    public class sGAME_REQ_TRANSCEND_ITEM_REVISION : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_REQ_TRANSCEND_ITEM_REVISION
        // Sender: CLIENT
		// Desc:   ---
        //--------------------------------------
        public byte revisionGrade;    // 새겨질 번호( 0 : 1번째, 1 : 2번째, 2 : 3번째)
        /// <summary>
        /// Sent second, after revisionGrade.
        /// </summary>
        public byte baseItemType;    // 강화할 아이템의 장비 부위
        /// <summary>
        /// Signed inventory position of the base item.
        /// </summary>
        public sbyte baseInvenIndex;    // 강화할 아이템 장착 위치
        /// <summary>
        /// Signed index sent as the last body value.
        /// </summary>
        public sbyte useItemInvenIndex;    // 개조키 아이템 장착 위치

        /// <summary>
        /// Only the handler is registered; the caller sets all four fields before sending.
        /// </summary>
        public sGAME_REQ_TRANSCEND_ITEM_REVISION( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
        }

        /// <summary>
        /// Writes revisionGrade first, then the base item type and index, then useItemInvenIndex.
        /// The body is sent with code 21534.
        /// </summary>
        public void MakeByteStream( CClient client )
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear( stream, 0, 10240 );

            CONVERT_DATA.ByteToStream( ref stream, ref pos, revisionGrade );
            CONVERT_DATA.ByteToStream( ref stream, ref pos, baseItemType );
            CONVERT_DATA.SByteToStream( ref stream, ref pos, baseInvenIndex );
            CONVERT_DATA.SByteToStream( ref stream, ref pos, useItemInvenIndex );

            try
            {
                // Send receives the length left by the four writes.
                if( false == client.Send( 20000, pos, 21534, stream ) )
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch( Exception ex )
            {
                // The reported code matches the Send code.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(21534, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Decoded revision answer. It matches the enchant answer except for two extra fields read
    /// between the balances and the item.
    /// </summary>
    public class sGAME_ANS_TRANSCEND_ITEM_REVISION : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_ANS_TRANSCEND_ITEM_REVISION
        // Sender: GAME
		// Desc:   ---
        //--------------------------------------
        public byte ack;     // Answer(0:성공, 1:실패)
        public ushort err;    // 실패 시, 사유 코드
        public byte remainMoneyType;    // 지불 후 잔금 Type
        public int remainMoneyValue;    // 지불 후 잔금 Value
        public int remainPaidMoney;    // 지불 후 유료 재화 잔금
        /// <summary>
        /// An sbyte read right after remainPaidMoney.
        /// </summary>
        public sbyte useItemInvenIndex;    // 서버에서 선택한 개조키이템 장착 위치
        /// <summary>
        /// A ushort read before the EQUIPITEM. Dropping either of these two reads would misalign
        /// the item record.
        /// </summary>
        public ushort useItemRestCount;    // 개조키이템 남은 개수

        // 구조체 : EQUIPITEM
        public EQUIPITEM enchantItem;	// 강화 결과

        /// <summary>
        /// Allocates enchantItem for in-place parsing.
        /// </summary>
        public sGAME_ANS_TRANSCEND_ITEM_REVISION( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
            
            enchantItem = new EQUIPITEM();
        }

        public void ParseByteStream(ref byte [] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
                CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref remainMoneyType );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref remainMoneyValue );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref remainPaidMoney );
                // The first of the two fields this answer adds, read after the three balance
                // fields.
                CONVERT_DATA.StreamToSByte( ref stream, ref pos, ref useItemInvenIndex );
                CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref useItemRestCount );
                // The item record starts only after the extra sbyte and ushort have been consumed.
                enchantItem.ParseByteStream( ref stream, ref pos );
            }
            catch( Exception ex )
            {
                // Failures are tagged 22548.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(22548, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    //------------------------------------------------
	// 초월 각인 초기화
	//------------------------------------------------
    public class sGAME_REQ_TRANSCEND_ITEM_REVISION_RESET : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_REQ_TRANSCEND_ITEM_REVISION_RESET
        // Sender: CLIENT
		// Desc:   ---
        //--------------------------------------
        public byte revisionGrade;    // 초기화할 초월 인챈트 부여 차수(0부터 시작) -1인 경우 모두 초기화 
        /// <summary>
        /// Written second, after revisionGrade.
        /// </summary>
        public byte baseItemType;    // 강화할 아이템의 장비 부위
        /// <summary>
        /// Signed base-item position, written last.
        /// </summary>
        public sbyte baseInvenIndex;    // 강화할 아이템 장착 위치

        /// <summary>
        /// Only the handler is registered.
        /// </summary>
        public sGAME_REQ_TRANSCEND_ITEM_REVISION_RESET( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
        }

        /// <summary>
        /// Writes the same leading three values as the revision request, without useItemInvenIndex,
        /// and sends them with code 21566.
        /// </summary>
        public void MakeByteStream( CClient client )
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear( stream, 0, 10240 );

            CONVERT_DATA.ByteToStream( ref stream, ref pos, revisionGrade );
            CONVERT_DATA.ByteToStream( ref stream, ref pos, baseItemType );
            CONVERT_DATA.SByteToStream( ref stream, ref pos, baseInvenIndex );
            
            try
            {
                // Send receives the length left by the three writes.
                if( false == client.Send( 20000, pos, 21566, stream ) )
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch( Exception ex )
            {
                // The reported code matches the Send code.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(21566, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Shares the enchant answer's layout: ack, err, balances, then an EQUIPITEM. Failures are
    /// tagged 22580.
    /// </summary>
    public class sGAME_ANS_TRANSCEND_ITEM_REVISION_RESET : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_ANS_TRANSCEND_ITEM_REVISION_RESET
        // Sender: GAME
		// Desc:   ---
        //--------------------------------------
        public byte ack;     // Answer(0:성공, 1:실패)
        public ushort err;    // 실패 시, 사유 코드
        public byte remainMoneyType;    // 지불 후 잔금 Type
        public int remainMoneyValue;    // 지불 후 잔금 Value
        public int remainPaidMoney;    // 지불 후 유료 재화 잔금
        // 구조체 : EQUIPITEM
        public EQUIPITEM enchantItem;	// 강화 결과

        /// <summary>
        /// Allocates enchantItem for in-place parsing.
        /// </summary>
        public sGAME_ANS_TRANSCEND_ITEM_REVISION_RESET( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
            
            enchantItem = new EQUIPITEM();
        }

        public void ParseByteStream(ref byte [] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
                CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref remainMoneyType );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref remainMoneyValue );
                CONVERT_DATA.StreamToInt( ref stream, ref pos, ref remainPaidMoney );
                // The item is read last, continuing from the shared pos.
                enchantItem.ParseByteStream( ref stream, ref pos );
            }
            catch( Exception ex )
            {
                // Failures are tagged 22580.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(22580, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }

    /// <summary>
    /// Room record parsed inline by a parent message. It has no try or error event of its own, so a
    /// failed read propagates to whichever caller's try block invoked it.
    /// </summary>
    public class ROOM_INFO_V2
    {
        //--------------------------------------
		// Common
		// 룸 정보
        //--------------------------------------
        public int roomId;    // 생성자 로그인 Id
        /// <summary>
        /// Read right after roomId; both ints lead the record.
        /// </summary>
        public int presetId;    // 룸 프리셋 번호
        public byte startHoleIndex;    // 시작 홀
        public byte limitTime;    // 대기 유지시간
        public byte maxJoinerCount;    // 참여인원(2,3,4)
        /// <summary>
        /// The only ushort in the record. It is read between maxJoinerCount and courseId, so a
        /// change in its width would shift every later field.
        /// </summary>
        public ushort tournamentId;        // 생성자 선택 토너먼트 번호
        public byte courseId;         // 생성자 선택 코스
        public byte gameMode;      // 생성자 선택 게임모드(매치 플레이)
        public byte holeCount;    // 홀 수
        public byte teeId;         // 선택 티
        public byte distanceId;	    // 거리
        /// <summary>
        /// The four bool flags are read in a row: itemUse, skillUse, observe, publicRoom.
        /// </summary>
        public bool itemUse;       // 아이템 사용
        public bool skillUse;      // 스킬 사용
        public bool observe;       // 관전허용(false : 비공계, true : 공개)
        public bool publicRoom;    // 방 공개여부(1 : 인터넷 공용방, 0 : 개인방)
        /// <summary>
        /// A nested timestamp record that is parsed mid-record. roomState is read only after it
        /// finishes.
        /// </summary>
        public DBTIMESTAMP roomCreateTime;    // 방 생성 일시
        public byte roomState;      // 방 상태
        public bool blindCourse;    // 코스 공개

        /// <summary>
        /// Creates roomCreateTime so ParseByteStream can fill it in place without allocating.
        /// </summary>
        public ROOM_INFO_V2( )
        {
            roomCreateTime = new DBTIMESTAMP();
        }
        
        /// <summary>
        /// Reads every field in declaration order from the caller's pos and leaves pos just past
        /// blindCourse. This lets a parent continue with its next field or the next record.
        /// </summary>
        public void ParseByteStream( ref byte [] stream, ref int  pos )
        {
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref roomId );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref presetId );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref startHoleIndex );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref limitTime );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref maxJoinerCount );
            CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref tournamentId );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref courseId );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref gameMode );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref holeCount );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref teeId );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref distanceId );
            CONVERT_DATA.StreamToBool( ref stream, ref pos, ref itemUse );
            CONVERT_DATA.StreamToBool( ref stream, ref pos, ref skillUse );
            CONVERT_DATA.StreamToBool( ref stream, ref pos, ref observe );
            CONVERT_DATA.StreamToBool( ref stream, ref pos, ref publicRoom );
            // The timestamp's parser moves pos forward by its own size before the remaining two
            // fields are read.
            roomCreateTime.ParseByteStream( ref stream, ref pos );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref roomState );
            // The final field. It follows roomState even though the other bools were read earlier
            // as a group.
            CONVERT_DATA.StreamToBool( ref stream, ref pos, ref blindCourse );
        }
    }

    // 방 관련
    //------------------------
    #region CUSTOM_MATCH_INFO
	public class CUSTOM_MATCH_INFO
    {
        //--------------------------------------
		// Common
		// 커스텀매치 정보
        //--------------------------------------
        public int matchUniqueId;    // DB에 저장되는 매치 고유 번호
        /// <summary>
        /// One byte read right after matchUniqueId.
        /// </summary>
        public byte matchHostType;    // 매치 기획 타입(개인/길드/전체 운영자 ...)
        public byte matchScale;    // 매치 규모(별 갯수)
        public byte hostCostType;    // 기획자 재화 타입
        public int hostUniqueId;    // 기획자 UniqueId
        /// <summary>
        /// A fixed-length character buffer of 23 elements, allocated in the constructor.
        /// </summary>
        public char [] hostLoginId;    // 기획자 로그인Id
        /// <summary>
        /// A ushort read just after hostLoginId's 23 characters.
        /// </summary>
        public ushort tournamentId;    // 토너먼트 Id
        public byte courseIndex;    // 코스 Index
        public byte gameMode;
        public byte holeCount;
        public byte teeId;
        public bool useItem;    // 아이템 사용여부
        public bool useSkill;    // 스킬 사용여부
        /// <summary>
        /// One byte read before entryUserCount.
        /// </summary>
        public byte matchingStartId;    // 매칭 생성 이름 ID(1 ~ 500)
        /// <summary>
        /// The last scalar field before the two timestamps.
        /// </summary>
        public int entryUserCount;    // 참가인원
        public DBTIMESTAMP gameCreateTime;    // 생성시간
        public DBTIMESTAMP gameFinishTime;    // 종료시간
        
        /// <summary>
        /// Allocates the login buffer and both timestamps. ParseByteStream writes into these
        /// objects rather than replacing them.
        /// </summary>
        public CUSTOM_MATCH_INFO()
        {
            // The 23 here must equal the length passed to StreamToChar below. If they differ, the
            // read cannot fill exactly this buffer.
            hostLoginId = new char[23];
            gameCreateTime = new DBTIMESTAMP();
            gameFinishTime = new DBTIMESTAMP();
            Array.Clear(hostLoginId, 0, 23);
        }

        public void ParseByteStream( ref byte [] stream, ref int  pos )
        {
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref matchUniqueId );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref matchHostType );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref matchScale );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref hostCostType );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref hostUniqueId );
            // Reads exactly 23 characters into hostLoginId whatever the string's real length. Any
            // padding therefore stays inside the array.
            CONVERT_DATA.StreamToChar( ref stream, ref pos, ref hostLoginId, 23 );
            CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref tournamentId );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref courseIndex );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref gameMode );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref holeCount );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref teeId );
            CONVERT_DATA.StreamToBool( ref stream, ref pos, ref useItem );
            CONVERT_DATA.StreamToBool( ref stream, ref pos, ref useSkill );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref matchingStartId );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref entryUserCount );
            // The creation and finish timestamps are read back to back, each by its own parser,
            // and they end the record.
            gameCreateTime.ParseByteStream( ref stream, ref pos );
            gameFinishTime.ParseByteStream( ref stream, ref pos );
        }
    }
	#endregion

	//--------------------------------
	#region CUSTOM_MATCH_RANK
	public class CUSTOM_MATCH_RANK
    {
        //--------------------------------------
		// Common
		// 커스텀매치 랭커 정보
        //--------------------------------------
        public long hubUniqueId;    // 허브에서 부여하는 유저 Unique Id
        /// <summary>
        /// A 23-character buffer, the same length as hostLoginId in CUSTOM_MATCH_INFO.
        /// </summary>
        public char[] loginId;    // 유저 LoginId
        public byte level;    // 유저 레벨
        public byte grade;    // 유저 Grade
        /// <summary>
        /// The first of five ints that follow level and grade.
        /// </summary>
        public int iconId;    // 대표 아이콘 Id
        public int rank;    // 점수기준 rank
        public int score;    // 순수 점수(MVP -> 매치 스코어 누적(승리시))
        public int point;    // 안티어뷰즈 점수(MVP -> 순수 점수 누적(승리시))
        public int playCount;    // 경기 수

        /// <summary>
        /// Allocates the 23-character login buffer that ParseByteStream fills.
        /// </summary>
        public CUSTOM_MATCH_RANK()
        {
            loginId = new char[23];
            Array.Clear(loginId, 0, 23);
        }

        public void ParseByteStream( ref byte [] stream, ref int  pos )
        {
            // The record starts with a long, the only 64-bit field among these rank records.
            CONVERT_DATA.StreamToLong( ref stream, ref pos, ref hubUniqueId );
            // The character count, 23, matches the allocation in the constructor.
            CONVERT_DATA.StreamToChar( ref stream, ref pos, ref loginId, 23 );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref level );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref grade );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref iconId );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref rank );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref score );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref point );
            // playCount is read last; the next record, if any, starts right after it.
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref playCount );
        }
    }
    #endregion

    // local cach(user Alarm Board)
	//--------------------------------
	#region CUSTOM_MATCH_PERSONAL_CACHE
	public class CUSTOM_MATCH_PERSONAL_CACHE
    {
        //--------------------------------------
		// Common
		// 개인전 데이터 캐시
        //--------------------------------------
        public long hubUniqueId;    // 허브에서 부여하는 유저 Unique Id
        /// <summary>
        /// An int read after the leading long.
        /// </summary>
        public int rank;    // 점수 기준 rank
        public int score;    // 순수 점수
        public int point;    // 안티어뷰즈 점수
        public int playCount;    // 플레이한 경기수

        /// <summary>
        /// Nothing to allocate, because every field is a value type.
        /// </summary>
        public CUSTOM_MATCH_PERSONAL_CACHE()
        {
        }

        /// <summary>
        /// Reads a long followed by four ints from the caller's pos. There are no nested objects or
        /// character buffers.
        /// </summary>
        public void ParseByteStream( ref byte [] stream, ref int  pos )
        {
            CONVERT_DATA.StreamToLong( ref stream, ref pos, ref hubUniqueId );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref rank );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref score );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref point );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref playCount );
        }
    }
	#endregion

	// glocal cache(길드전)
	//--------------------------------
	#region CUSTOM_MATCH_RANK_GUILD
	public class CUSTOM_MATCH_RANK_GUILD
    {
        //--------------------------------------
		// Common
		// 커스텐매치 랭킹 길드전
        //--------------------------------------
        public int guildUniqueId;    // 길드 UniqueId
        /// <summary>
        /// A 13-character buffer, shorter than the 23-character login ids above.
        /// </summary>
        public char[] guildName;    // 길드 이름
        public int emblemId;    // 길드 대표 엠블렘 Id
        public int rank;    // 점수기준 rank
        public int score;    // 순수 점수
        public int point;    // 안티어뷰즈 점수
        /// <summary>
        /// The final int of the record.
        /// </summary>
        public int playerCount;    // 참여 인원

        /// <summary>
        /// Allocates the 13-character guild name buffer.
        /// </summary>
        public CUSTOM_MATCH_RANK_GUILD()
        {
            guildName = new char[13];
            Array.Clear(guildName, 0, 13);
        }

        public void ParseByteStream( ref byte [] stream, ref int  pos )
        {
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref guildUniqueId );
            // Reads exactly 13 characters, matching the allocation in the constructor.
            CONVERT_DATA.StreamToChar( ref stream, ref pos, ref guildName, 13 );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref emblemId );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref rank );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref score );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref point );
            // playerCount is the last field; pos is left just past it.
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref playerCount );
        }
    }

    #endregion

    // local cache(길드전)
	//--------------------------------
	#region CUSTOM_MATCH_PERSONAL_CACHE_GUILD
	public class CUSTOM_MATCH_PERSONAL_CACHE_GUILD
    {
        //--------------------------------------
		// Common
		// 커스텀 매치 개인전 데이터(전체 보기 캐시)
        //--------------------------------------
        public int guildUniqueId;    // 길드 UniqueId
        /// <summary>
        /// The first of four ints that follow guildUniqueId.
        /// </summary>
        public int rank;    // 점수 기준 rank
        public int score;    // 순수 점수
        public int point;    // 안티어뷰저 점수
        public int playerCount;    // 참여 인원

        /// <summary>
        /// Nothing to allocate; all fields are value types.
        /// </summary>
        public CUSTOM_MATCH_PERSONAL_CACHE_GUILD()
        {
        }

        /// <summary>
        /// Reads five ints in declaration order from the caller's pos.
        /// </summary>
        public void ParseByteStream( ref byte [] stream, ref int  pos )
        {
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref guildUniqueId );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref rank );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref score );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref point );
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref playerCount );
        }
    }
    #endregion

    //------------------------
    #region CUSTOM_MATCH_MY_ENTRY
	public class CUSTOM_MATCH_MY_ENTRY
    {
        //--------------------------------------
		// Common
		// 참가 신청 정보
        //--------------------------------------
        public int matchUniqueId;
        /// <summary>
        /// A ushort read between the two single-value fields.
        /// </summary>
        public ushort tournamentId;
        /// <summary>
        /// One byte read before the nested timestamp.
        /// </summary>
        public byte matchingStartId;
        /// <summary>
        /// A nested timestamp that closes this entry record.
        /// </summary>
        public DBTIMESTAMP gameCreateTime;

        /// <summary>
        /// Creates gameCreateTime so it can be parsed in place.
        /// </summary>
        public CUSTOM_MATCH_MY_ENTRY( )
        {
            gameCreateTime = new DBTIMESTAMP();
        }

        /// <summary>
        /// Reads an int, a ushort, a byte and then the timestamp. The timestamp's parser decides
        /// where pos ends.
        /// </summary>
        public void ParseByteStream( ref byte [] stream, ref int  pos )
        {
            CONVERT_DATA.StreamToInt( ref stream, ref pos, ref matchUniqueId );
            CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref tournamentId );
            CONVERT_DATA.StreamToByte( ref stream, ref pos, ref matchingStartId );
            gameCreateTime.ParseByteStream( ref stream, ref pos );
        }
    }
    #endregion

    //--------------------------------
	#region sGAME_REQ_CUSTOM_MATCH_MY_ENTRY
	public class sGAME_REQ_CUSTOM_MATCH_MY_ENTRY : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_REQ_CUSTOM_MATCH_MY_ENTRY
        // Sender: CLIENT
		// Desc:   ---
        //--------------------------------------

        public sGAME_REQ_CUSTOM_MATCH_MY_ENTRY( AsyncSocketErrorEventHandler handler )
        {
            // Registers the error handler; this request carries no fields.
            OnError += handler;
        }

        /// <summary>
        /// Sends an empty body (pos 0) with code 21551. The answer arrives as
        /// sGAME_ANS_CUSTOM_MATCH_MY_ENTRY.
        /// </summary>
        public void MakeByteStream( CClient client )
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear( stream, 0, 10240 );

            try
            {
                // A false return from Send is turned into an exception so it is reported with code
                // 21551.
                if( false == client.Send( 20000, pos, 21551, stream ) )
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch( Exception ex )
            {
                // The reported code matches the Send code.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(21551, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }
    #endregion

    //--------------------------------
	#region sGAME_ANS_CUSTOM_MATCH_MY_ENTRY
	public class sGAME_ANS_CUSTOM_MATCH_MY_ENTRY : AsyncSocketClass
    {
        //--------------------------------------
        // Message: GAME_ANS_CUSTOM_MATCH_MY_ENTRY
        // Sender: GAME
		// Desc:   ---
        //--------------------------------------
        public byte ack;     // Answer(0:성공, 1:실패)
        /// <summary>
        /// Read whether or not ack reports failure.
        /// </summary>
        public ushort err;    // 실패 시, 사유 코드
        // 구조체 : CUSTOM_MATCH_MY_ENTRY
        public CUSTOM_MATCH_MY_ENTRY[] myEntry;    // 내가 참여 신청 한 매칭들(최대 5개)
        /// <summary>
        /// A single bool that follows the five entry records.
        /// </summary>
        public bool isNewReward;	// 새로운 보상이 생성되었는가

        /// <summary>
        /// Allocates all five entry records so the parser can fill them in place across repeated
        /// parses.
        /// </summary>
        public sGAME_ANS_CUSTOM_MATCH_MY_ENTRY( AsyncSocketErrorEventHandler handler )
        {
            OnError += handler;
            
            // The array length of 5 matches the fixed loop count in ParseByteStream.
            myEntry = new CUSTOM_MATCH_MY_ENTRY[5];
            for (int i = 0; i < 5; i++)
            {
                myEntry[i] = new CUSTOM_MATCH_MY_ENTRY();
            }
        }

        public void ParseByteStream(ref byte [] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
                CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );
                // The loop always reads all five entry records; this answer has no count field.
                // Unused entries are still present in the stream and are parsed like real ones.
                for (int i = 0; i < 5; i++)
                    myEntry[i].ParseByteStream( ref stream, ref pos );
                // Read only after all five entries, so its position depends on
                // CUSTOM_MATCH_MY_ENTRY's exact layout.
                CONVERT_DATA.StreamToBool( ref stream, ref pos, ref isNewReward );

            }
            catch( Exception ex )
            {
                // Failures, including those raised by the nested entry parsers, are tagged 22565.
                AsyncSocketErrorEventArgs errorArgs = new AsyncSocketErrorEventArgs(22565, ex.ToString(), ex);

                ErrorOccured( errorArgs );
            }
        }
    }
    #endregion
}
