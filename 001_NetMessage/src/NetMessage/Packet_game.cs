/*
 * Defines request, answer and notify packets for a game protocol. Request classes write their
 * public fields in a fixed order into a fresh 10240-byte buffer and pass it to CClient.Send with a
 * packet code. Answer and notify classes read fields back out of a received byte array in the same
 * kind of fixed order. One running offset (destindex or start) is passed by ref through every
 * CONVERT_DATA helper, so the order of the calls is the wire layout and must match the peer
 * exactly. Each instance subscribes its constructor's handler to OnError, and every failure is
 * caught and reported through ErrorOccured with a per-class code instead of being thrown.
 */
namespace NetMessage
{
    using System;
    using Interface;

    /// <summary>
    /// Answer to a congratulate-send request: the ack byte and err code come first, as in every
    /// answer class here, then the friend id and a group byte.
    /// </summary>
    public class sGAME_ANS_FRIEND_SEND_CONGRATULATE : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public long uId;
        public byte friendBenefitGroup;

        /// <summary>
        /// The handler is added with +=, not assigned, so each instance reports to its own
        /// subscriber; the constructor parses nothing, and one instance can be reused because each
        /// parse overwrites the fields.
        /// </summary>
        public sGAME_ANS_FRIEND_SEND_CONGRATULATE(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// Reads from offset 0 in the order ack, err, uId, friendBenefitGroup. If each helper
        /// advances start by its type's width (1, 2, 8, 1), the payload is 12 bytes and
        /// friendBenefitGroup sits at offset 11.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            // start is passed by ref to every helper, so each read begins where the previous one
            // ended; reordering these calls changes which bytes land in which field.
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
                CONVERT_DATA.StreamToLong(ref stream, ref start, ref this.uId);
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.friendBenefitGroup);
            }
            catch (Exception exception)
            {
                // A short or malformed stream ends up here. Fields read before the failing call
                // keep their new values and later fields keep their old ones, so after the error
                // event the object mixes two messages. 0x5721 identifies this class to the OnError
                // subscriber.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5721, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request whose only payload is a friend id, sent with packet code 0x532a.
    /// </summary>
    public class sGAME_REQ_FRIEND_RECV_CONGRATULATE : AsyncSocketClass
    {
        public long uId;

        public sGAME_REQ_FRIEND_RECV_CONGRATULATE(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// Builds the payload in a new buffer on each call and sends it at once, so nothing carries
        /// over between calls and uId must be set beforehand.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            // destindex starts at 0 and ends just past the last field written. It is then passed
            // to Send as the second argument instead of the 10240-byte buffer size.
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                CONVERT_DATA.LongToStream(ref stream, ref destindex, this.uId);
                // A false return from Send becomes an exception so it takes the same reporting
                // path as a conversion failure. Request classes report with their own packet code
                // (0x532a here), while answer classes use separate codes.
                if (!client.Send(0x4e20, destindex, 0x532a, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x532a, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Same ack/err/uId start as the send-congratulate answer but with no trailing group byte, so
    /// neither class can parse the other's message correctly.
    /// </summary>
    public class sGAME_ANS_FRIEND_RECV_CONGRATULATE : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public long uId;

        public sGAME_ANS_FRIEND_RECV_CONGRATULATE(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// Reads three fields from offset 0; with widths 1, 2 and 8 the payload is 11 bytes and uId
        /// starts at offset 3.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
                CONVERT_DATA.StreamToLong(ref stream, ref start, ref this.uId);
            }
            catch (Exception exception)
            {
                // 0x5722 distinguishes this parse failure from the send-congratulate answer's
                // 0x5721.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5722, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Notify message with no ack/err prefix: offset 0 is already the friend id.
    /// </summary>
    public class sGAME_NOT_FRIEND_SEND_CONGRATULATE : AsyncSocketClass
    {
        public long uId;
        public byte friendBenefitId;

        public sGAME_NOT_FRIEND_SEND_CONGRATULATE(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// With an 8-byte long, friendBenefitId is read at offset 8, so the whole payload is 9
        /// bytes.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToLong(ref stream, ref start, ref this.uId);
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.friendBenefitId);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5ab7, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Notify that carries both a group and an id after uId. Both are single bytes, so swapping the
    /// two reads would exchange their values without any error.
    /// </summary>
    public class sGAME_NOT_FRIEND_BENEFIT_UPDATE : AsyncSocketClass
    {
        public long uId;
        public byte friendBenefitGroup;
        public byte friendBenefitId;

        public sGAME_NOT_FRIEND_BENEFIT_UPDATE(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// Order is uId, friendBenefitGroup, friendBenefitId. This differs from
        /// sGAME_NOT_FRIEND_SEND_CONGRATULATE, which has no group byte, so the id shifts from
        /// offset 8 to offset 9.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToLong(ref stream, ref start, ref this.uId);
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.friendBenefitGroup);
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.friendBenefitId);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5ab8, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request carrying one count byte, sent with packet code 0x532b.
    /// </summary>
    public class sGAME_REQ_GOLFINVENTORY_EXPANSION : AsyncSocketClass
    {
        public byte invenCount;

        public sGAME_REQ_GOLFINVENTORY_EXPANSION(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// The payload is a single byte, so destindex should be 1 when Send is called.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref destindex, this.invenCount);
                if (!client.Send(0x4e20, destindex, 0x532b, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x532b, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer laid out as ack, err, invenCount, moneyType, money. With widths 1+2+1+1+4 that is 9
    /// bytes, with money at offset 5.
    /// </summary>
    public class sGAME_ANS_GOLFINVENTORY_EXPANSION : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public byte invenCount;
        public byte moneyType;
        public int money;

        public sGAME_ANS_GOLFINVENTORY_EXPANSION(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// money is read last as an int, so a stream cut short by up to its final four bytes leaves
        /// money stale while invenCount and moneyType are already updated.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.invenCount);
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.moneyType);
                CONVERT_DATA.StreamToInt(ref stream, ref start, ref this.money);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5723, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Same one-byte payload as the golf inventory request; only the packet code 0x532c differs.
    /// </summary>
    public class sGAME_REQ_USEINVENTORY_EXPANSION : AsyncSocketClass
    {
        public byte invenCount;

        public sGAME_REQ_USEINVENTORY_EXPANSION(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref destindex, this.invenCount);
                if (!client.Send(0x4e20, destindex, 0x532c, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x532c, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Same layout as sGAME_ANS_GOLFINVENTORY_EXPANSION. Only the error code 0x5724 differs, which
    /// is what lets an OnError subscriber tell the two apart.
    /// </summary>
    public class sGAME_ANS_USEINVENTORY_EXPANSION : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public byte invenCount;
        public byte moneyType;
        public int money;

        public sGAME_ANS_USEINVENTORY_EXPANSION(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.invenCount);
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.moneyType);
                CONVERT_DATA.StreamToInt(ref stream, ref start, ref this.money);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5724, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request whose variable-length receipt is preceded by its own length, followed by a fixed
    /// 32-char field.
    /// </summary>
    public class sGAME_REQ_INAPP_PRESENT_BY_CASH : AsyncSocketClass
    {
        public int shopId;
        public ushort receiptDataCount;
        public byte[] receiptData;
        public char[] recvloginId;

        public sGAME_REQ_INAPP_PRESENT_BY_CASH(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// Writes shopId, receiptDataCount, receiptDataCount bytes of receiptData, then 32 chars of
        /// recvloginId. All four must fit in the 10240-byte buffer together.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            this.recvloginId = new char[0x20];
            Array.Clear(this.recvloginId, 0, 0x20);
            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref destindex, this.shopId);
                CONVERT_DATA.UShortToStream(ref stream, ref destindex, this.receiptDataCount);
                // receiptDataCount decides how many bytes are copied, so it must not exceed
                // receiptData's length. Writing the count first lets a reader find where the
                // 32-char field begins.
                CONVERT_DATA.MultiByteToStream(ref stream, ref destindex, this.receiptData, this.receiptDataCount);
                // Always written at a fixed width of 32 chars, whatever its content, so the
                // payload length depends only on receiptDataCount.
                CONVERT_DATA.CharToStream(ref stream, ref destindex, this.recvloginId, 0x20);
                if (!client.Send(0x4e20, destindex, 0x532f, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x532f, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer that carries only the ack byte and err code; error code 0x5727.
    /// </summary>
    public class sGAME_ANS_INAPP_PRESENT_BY_CASH : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_INAPP_PRESENT_BY_CASH(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5727, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request with no fields: nothing is written, so destindex stays 0 and Send receives an empty
    /// payload with code 0x5330.
    /// </summary>
    public class sGAME_REQ_FRIEND_RANK_INFO : AsyncSocketClass
    {
        public sGAME_REQ_FRIEND_RANK_INFO(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                if (!client.Send(0x4e20, destindex, 0x5330, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5330, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with a count followed by a fixed block of 49 rank records.
    /// </summary>
    public class sGAME_ANS_FRIEND_RANK_INFO : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int friendCount;
        public FRIEND_RANK_INFO[] friendRankInfos;

        /// <summary>
        /// The 49 (0x31) records are created once here so ParseByteStream can fill them in place.
        /// The array length must match the loop bound below, or the loop indexes past the end.
        /// </summary>
        public sGAME_ANS_FRIEND_RANK_INFO(AsyncSocketErrorEventHandler handler)
        {
            this.friendRankInfos = new FRIEND_RANK_INFO[0x31];
            for (int j = 0; j < 0x31; j++)
            {
                this.friendRankInfos[j] = new FRIEND_RANK_INFO();
            }
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
                // friendCount is stored but does not bound the loop: all 49 records are parsed
                // every time, so the stream must hold 49 records whatever the count says.
                CONVERT_DATA.StreamToInt(ref stream, ref start, ref this.friendCount);
                for (int j = 0; j < 0x31; j++)
                {
                    // Each FRIEND_RANK_INFO advances the shared start itself, so that type's
                    // record width sets the offset of every later record.
                    this.friendRankInfos[j].ParseByteStream(ref stream, ref start);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5728, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Another field-less request: destindex stays 0 and the code is 0x5331.
    /// </summary>
    public class sGAME_REQ_FRIEND_RANK_LAST_WEEK_INFO : AsyncSocketClass
    {
        public sGAME_REQ_FRIEND_RANK_LAST_WEEK_INFO(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                if (!client.Send(0x4e20, destindex, 0x5331, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5331, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer with exactly three ranked records, followed by the receiving player's own rank and
    /// record.
    /// </summary>
    public class sGAME_ANS_FRIEND_RANK_LAST_WEEK_INFO : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int friendCount;
        public FRIEND_RANK_INFO[] friendRankInfos;
        public int myRank;
        public FRIEND_RANK_INFO myRankInfo;

        /// <summary>
        /// Builds the three records and myRankInfo up front so the parse only fills existing
        /// objects; the 3 here must match the loop bound in ParseByteStream.
        /// </summary>
        public sGAME_ANS_FRIEND_RANK_LAST_WEEK_INFO(AsyncSocketErrorEventHandler handler)
        {
            this.friendRankInfos = new FRIEND_RANK_INFO[3];
            for (int j = 0; j < 3; j++)
            {
                this.friendRankInfos[j] = new FRIEND_RANK_INFO();
            }
            this.myRankInfo = new FRIEND_RANK_INFO();
            this.OnError += handler;
        }

        /// <summary>
        /// Order is ack, err, friendCount, three records, myRank, myRankInfo. myRank starts at 7
        /// plus three record widths if the leading fields are 1, 2 and 4 bytes.
        /// </summary>
        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
                CONVERT_DATA.StreamToInt(ref stream, ref start, ref this.friendCount);
                for (int j = 0; j < 3; j++)
                {
                    this.friendRankInfos[j].ParseByteStream(ref stream, ref start);
                }
                // Read only after all three records, so a change to FRIEND_RANK_INFO's layout
                // moves myRank and myRankInfo too.
                CONVERT_DATA.StreamToInt(ref stream, ref start, ref this.myRank);
                this.myRankInfo.ParseByteStream(ref stream, ref start);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5729, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request carrying one friend id, sent with packet code 0x5332.
    /// </summary>
    public class sGAME_REQ_FRIEND_DETAIL_INFO : AsyncSocketClass
    {
        public long uId;

        public sGAME_REQ_FRIEND_DETAIL_INFO(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                CONVERT_DATA.LongToStream(ref stream, ref destindex, this.uId);
                if (!client.Send(0x4e20, destindex, 0x5332, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5332, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer whose body after ack/err is a single nested FRIEND_DETAIL_INFO, created once in the
    /// constructor and refilled by each parse.
    /// </summary>
    public class sGAME_ANS_FRIEND_DETAIL_INFO : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public FRIEND_DETAIL_INFO friendDetailInfo;

        public sGAME_ANS_FRIEND_DETAIL_INFO(AsyncSocketErrorEventHandler handler)
        {
            this.friendDetailInfo = new FRIEND_DETAIL_INFO();
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
                // Continues from the offset left after err (3 with widths 1 and 2), and the nested
                // type advances start through its own fields.
                this.friendDetailInfo.ParseByteStream(ref stream, ref start);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x572a, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request sending a type byte followed by an int count, with code 0x5333.
    /// </summary>
    public class sGAME_REQ_BOAST : AsyncSocketClass
    {
        public byte boastType;
        public int boastCount;

        public sGAME_REQ_BOAST(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// With widths 1 and 4, destindex is 5 when Send is called; boastCount follows boastType
        /// directly with no padding between them.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref destindex, this.boastType);
                CONVERT_DATA.IntToStream(ref stream, ref destindex, this.boastCount);
                if (!client.Send(0x4e20, destindex, 0x5333, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5333, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer that repeats the request's type byte and count after ack/err; error code 0x572b.
    /// </summary>
    public class sGAME_ANS_BOAST : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public byte boastType;
        public int boastCount;

        public sGAME_ANS_BOAST(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.boastType);
                CONVERT_DATA.StreamToInt(ref stream, ref start, ref this.boastCount);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x572b, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request carrying the target friend's id, sent with packet code 0x5334.
    /// </summary>
    public class sGAME_REQ_FRIEND_GIFT_HEART : AsyncSocketClass
    {
        public long uId;

        public sGAME_REQ_FRIEND_GIFT_HEART(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                CONVERT_DATA.LongToStream(ref stream, ref destindex, this.uId);
                if (!client.Send(0x4e20, destindex, 0x5334, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5334, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer that returns a friend id after ack/err, with the same layout as
    /// sGAME_ANS_FRIEND_RECV_CONGRATULATE; only the error code 0x572c tells them apart.
    /// </summary>
    public class sGAME_ANS_FRIEND_GIFT_HEART : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public long uId;

        public sGAME_ANS_FRIEND_GIFT_HEART(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
                CONVERT_DATA.StreamToLong(ref stream, ref start, ref this.uId);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x572c, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    public class sGAME_REQ_REVIEW_REWARD : AsyncSocketClass
    {
        public long uId;

        public sGAME_REQ_REVIEW_REWARD(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// Writes nothing before sending, so destindex stays 0 and the request goes out with an
        /// empty payload and code 0x5335.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                if (!client.Send(0x4e20, destindex, 0x5335, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5335, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer that carries only ack and err; error code 0x572d.
    /// </summary>
    public class sGAME_ANS_REVIEW_REWARD : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_REVIEW_REWARD(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x572d, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Purchase request carrying two variable-length blobs whose lengths are sent before either
    /// blob.
    /// </summary>
    public class sGAME_REQ_INAPP_BUY_CASH_GOOGLE : AsyncSocketClass
    {
        public int shopId;
        public ushort receiptDataLength;
        public ushort signatureLength;
        public byte[] receiptData;
        public byte[] signature;

        public sGAME_REQ_INAPP_BUY_CASH_GOOGLE(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        /// <summary>
        /// Layout is shopId, receipt length, signature length, receipt bytes, signature bytes. For
        /// a 300-byte receipt and a 256-byte signature with a 4-byte int, that is 4+2+2+300+256 =
        /// 564 bytes.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref destindex, this.shopId);
                CONVERT_DATA.UShortToStream(ref stream, ref destindex, this.receiptDataLength);
                CONVERT_DATA.UShortToStream(ref stream, ref destindex, this.signatureLength);
                // The copy counts come from the length fields, not from the arrays, so each length
                // must not exceed its array. The receipt goes first so it lines up with the length
                // order written above.
                CONVERT_DATA.MultiByteToStream(ref stream, ref destindex, this.receiptData, this.receiptDataLength);
                CONVERT_DATA.MultiByteToStream(ref stream, ref destindex, this.signature, this.signatureLength);
                if (!client.Send(0x4e20, destindex, 0x533b, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x533b, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer that carries only ack and err; error code 0x5733.
    /// </summary>
    public class sGAME_ANS_INAPP_BUY_CASH_GOOGLE : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_INAPP_BUY_CASH_GOOGLE(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5733, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Purchase request with a fixed 16-byte transaction id after shopId.
    /// </summary>
    public class sGAME_REQ_INAPP_BUY_CASH_LEBI : AsyncSocketClass
    {
        public int shopId;
        public byte[] transactionId;

        public sGAME_REQ_INAPP_BUY_CASH_LEBI(AsyncSocketErrorEventHandler handler)
        {
            // transactionId is allocated at 16 bytes here and always written at that width, so the
            // caller fills this array instead of replacing it with one of another size.
            this.transactionId = new byte[0x10];
            Array.Clear(this.transactionId, 0, 0x10);
            this.OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref destindex, this.shopId);
                // Always copies 16 bytes, giving a payload of 20 bytes with a 4-byte int.
                CONVERT_DATA.MultiByteToStream(ref stream, ref destindex, this.transactionId, 0x10);
                if (!client.Send(0x4e20, destindex, 0x533c, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x533c, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer that carries only ack and err; error code 0x5734.
    /// </summary>
    public class sGAME_ANS_INAPP_BUY_CASH_LEBI : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_INAPP_BUY_CASH_LEBI(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5734, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Request for a transaction id: shopId followed by a fixed 128-byte product_id, sent with code
    /// 0x534d.
    /// </summary>
    public class sGAME_REQ_INAPP_BUY_CASH_TSTORE_GETTID : AsyncSocketClass
    {
        public int shopId;
        public byte[] product_id;

        public sGAME_REQ_INAPP_BUY_CASH_TSTORE_GETTID(AsyncSocketErrorEventHandler handler)
        {
            // Allocated at 128 bytes to match the fixed width written in MakeByteStream; unused
            // tail bytes stay zero.
            this.product_id = new byte[0x80];
            Array.Clear(this.product_id, 0, 0x80);
            this.OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref destindex, this.shopId);
                CONVERT_DATA.MultiByteToStream(ref stream, ref destindex, this.product_id, 0x80);
                if (!client.Send(0x4e20, destindex, 0x534d, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x534d, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer returning two fixed 128-byte fields after ack/err; error code 0x5745.
    /// </summary>
    public class sGAME_ANS_INAPP_BUY_CASH_TSTORE_GETTID : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public byte[] tid;
        public byte[] product_id;

        /// <summary>
        /// Both arrays are preallocated at 128 bytes so StreamToMultiByte can copy into them; the
        /// sizes match the widths read in ParseByteStream.
        /// </summary>
        public sGAME_ANS_INAPP_BUY_CASH_TSTORE_GETTID(AsyncSocketErrorEventHandler handler)
        {
            this.tid = new byte[0x80];
            Array.Clear(this.tid, 0, 0x80);
            this.product_id = new byte[0x80];
            Array.Clear(this.product_id, 0, 0x80);
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
                // With widths 1 and 2 for ack and err, tid occupies offsets 3 to 130 and
                // product_id offsets 131 to 258.
                CONVERT_DATA.StreamToMultiByte(ref stream, ref start, ref this.tid, 0x80);
                CONVERT_DATA.StreamToMultiByte(ref stream, ref start, ref this.product_id, 0x80);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5745, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Purchase request with fixed-width txId (128 bytes) and purchaseTime (32 bytes), then a
    /// length-prefixed signature.
    /// </summary>
    public class sGAME_REQ_INAPP_BUY_CASH_TSTORE : AsyncSocketClass
    {
        public int shopId;
        public byte[] txId;
        public byte[] purchaseTime;
        public ushort signDataLength;
        public byte[] signData;

        public sGAME_REQ_INAPP_BUY_CASH_TSTORE(AsyncSocketErrorEventHandler handler)
        {
            this.txId = new byte[0x80];
            this.purchaseTime = new byte[0x20];
            Array.Clear(this.txId, 0, 0x80);
            Array.Clear(this.purchaseTime, 0, 0x20);
            this.OnError += handler;
        }

        /// <summary>
        /// Order is shopId, txId, purchaseTime, signDataLength, then signData only when its length
        /// is nonzero.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[0x2800];
            int destindex = 0;
            Array.Clear(stream, 0, 0x2800);
            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref destindex, this.shopId);
                CONVERT_DATA.MultiByteToStream(ref stream, ref destindex, this.txId, 0x80);
                CONVERT_DATA.MultiByteToStream(ref stream, ref destindex, this.purchaseTime, 0x20);
                CONVERT_DATA.UShortToStream(ref stream, ref destindex, this.signDataLength);
                // A zero length writes only the 2-byte length, so signData may be left unset. A
                // 4-byte shopId then gives 4+128+32+2 = 166 bytes; a nonzero length adds exactly
                // that many signature bytes.
                if (this.signDataLength > 0)
                {
                    CONVERT_DATA.MultiByteToStream(ref stream, ref destindex, this.signData, this.signDataLength);
                }
                if (!client.Send(0x4e20, destindex, 0x534e, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x534e, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }

    /// <summary>
    /// Answer that carries only ack and err; error code 0x5746.
    /// </summary>
    public class sGAME_ANS_INAPP_BUY_CASH_TSTORE : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_INAPP_BUY_CASH_TSTORE(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start, ref this.err);
            }
            catch (Exception exception)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(0x5746, exception.ToString(), exception);
                this.ErrorOccured(e);
            }
        }
    }
}
