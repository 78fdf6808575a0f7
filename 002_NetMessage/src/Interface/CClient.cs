/*
 * Runs a TCP client that keeps one CSession per server type, each owning a socket and a receive
 * buffer. Connect only starts an asynchronous connect. When it completes, the session joins
 * sessionList and its socket joins socketList, both guarded by socklock. A thread-pool loop
 * started by the constructor polls those sockets, appends received bytes to the session buffer and
 * lets CSession cut them into frames. Parsed frames, connect and disconnect notifications and log
 * entries all go onto one queue guarded by qlock, which callers drain with GetQData. Send builds
 * frames that carry an XORed body and an MD5 hex digest, and the parser checks that digest for
 * frames with a negative id.
 */
using System.IO;
using System.Security.Cryptography;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using NetMessage;
using Interface;
namespace Interface
{  
    /// <summary>
    /// Per-connection state. Bytes from S_POS up to E_POS in buffer have been received but not yet
    /// parsed. The receiver appends at E_POS, Packet_Parsing advances S_POS one frame at a time,
    /// and Packet_SetReadPos moves the leftover bytes to the front.
    /// </summary>
    public class CSession
    {
        private int s_pos;
        private int e_pos;
        private int type;

        public Socket sock;
        public byte[] buffer;
        /// <summary>
        /// Private, so instances come only from NewInatnace. The 65535-byte buffer bounds how much
        /// unparsed data one session can hold.
        /// </summary>
        private CSession()
        {
            s_pos = 0;
            e_pos = 0;
            buffer = new byte[65535];
        }

        public int TYPE
        {   
            get{ return type;}
            set{ type = value;}
        }
        
        public int S_POS 
        {
            get { return s_pos; } 
            set { s_pos = value;}
            
        }
        
        public int E_POS 
        {
            get { return e_pos; } 
           set { e_pos = value; }
        }    
        
        public static CSession NewInatnace()
        {
            return new CSession();
        }

        /// <summary>
        /// Resets only the end position and zeroes the whole buffer; S_POS is set by the caller, as
        /// Packet_SetReadPos does right after.
        /// </summary>
        private void Packet_Clear()
        {            
            e_pos = 0;
            Array.Clear(buffer,0,buffer.Length);
        }

        /// <summary>
        /// Result codes shared with FnReceiver: 503 for a length outside 1..65535, 504 when fewer
        /// than LEN bytes are buffered so far, and 500 when the whole frame is present. This runs
        /// before any position moves, so a 504 leaves S_POS at the frame start.
        /// </summary>
        private int Packet_Validation(ref CPacketWrapper packet)
	    {
		    if(packet.LEN > 65535 || packet.LEN <= 0) {
			    return 503;
		    }

		    if(e_pos - s_pos < packet.LEN) {
			    return 504;
  		    }
  		    return 500;
    		
	    }
        /// <summary>
        /// Frame layout is a 2-byte total length, a 2-byte message id, then the body. A negative id
        /// marks a protected frame whose body is payload, a 2-byte sequence number and a 32-byte
        /// hex digest; otherwise the body is plain payload. On success S_POS ends just past the
        /// frame, and packet gets LEN, MSGID, DATA_LEN and the payload in data.
        /// </summary>
        public int Packet_Parsing(ref CPacketWrapper packet)
        {            
            int result = 0;
            short dataLen = 0;
            int orgPos = S_POS;
            bool isEncrpyt = false;
            packet.LEN = BitConverter.ToInt16(buffer, S_POS);
	        if((result = Packet_Validation(ref packet)) > 500) {
	            return result;
	    	}
            S_POS+=2;          
	        packet.MSGID = BitConverter.ToInt16(buffer, S_POS);
            S_POS += 2;
	        if(packet.MSGID < 0)
	        {
                // Example: a frame built by Send with 10 payload bytes has LEN 48, and 48 - 4 - 32
                // - 2 leaves 10.
                dataLen = (short)(packet.LEN-4-32-2);//지분제거 
		        isEncrpyt = true;
	        }
	        else
	        {
                dataLen = (short)(packet.LEN - 4);
	            isEncrpyt = false;	        
	         }

            // Rejects lengths that would not fit packet.data; FnReceiver treats 503 as fatal and
            // closes the session.
            if (dataLen < 0 || dataLen > packet.data.Length)
            {
                return 503;
            }
    		
	     
            //데이터 분리 
            byte[] bTemp = new byte[dataLen + 2];
            // Protected frames keep payload and sequence together in bTemp so both are XOR-decoded
            // in one pass, while plain payload goes straight into packet.data.
            if (isEncrpyt == true)
            {
                Buffer.BlockCopy(buffer, S_POS, bTemp, 0, dataLen + 2);
                S_POS += (dataLen + 2);
            }
            else
            {
                //종류별 메시지 분리 
                Buffer.BlockCopy(buffer, S_POS, packet.data, 0, dataLen);
                S_POS += dataLen;
            }
            packet.DATA_LEN = dataLen;

            if (isEncrpyt == true)
            {
                //지분 복사 
                byte[] b = new byte[4 + dataLen + 2];
                // The digest is taken over the raw bytes from orgPos, 4 + dataLen + 2 bytes: the
                // header plus the still-XORed payload and sequence. This is the same span Send
                // hashes.
                Buffer.BlockCopy(buffer, orgPos, b, 0, 4 + dataLen + 2);

                string str1 = CNetUtil.Instance.MD5HashFunc(b);

                //암호화된 지분 
                byte[] bTemp2 = new byte[32];
                // The sender's digest follows directly after the sequence number.
                Buffer.BlockCopy(buffer, S_POS, bTemp2, 0, 32);
                S_POS += 32;
                //변환 
                string str2 = Encoding.Default.GetString(bTemp2);

                //데이터 길이만큼 XOR
                CNetUtil.Instance.DataXOR(bTemp, dataLen + 2);

                // Only dataLen bytes are handed on; the trailing sequence number is dropped after
                // decoding.
                Buffer.BlockCopy(bTemp, 0, packet.data, 0, dataLen);

                // Turns the id back into its positive value, so consumers see the same id for
                // protected and plain frames.
                packet.MSGID *= System.Convert.ToInt16(-1);



                // The string comparison is ordinal and case-sensitive, so it matches only the
                // lowercase hex that MD5HashFunc produces. On a mismatch the frame is already
                // consumed and packet.data already filled; 505 makes the receiver log the frame
                // and close the session.
                if (str1.Equals(str2) == false)
                {
                    return 505;
                }


            }
            return 500;
        }
        /// <summary>
        /// Called after each receive round. Example: with S_POS 48 and E_POS 60, the 12 unread
        /// bytes move to offset 0, the 48 stale bytes behind them are zeroed, and E_POS becomes 12.
        /// When everything was consumed, or the socket is no longer connected after a close, the
        /// buffer is wiped. S_POS is 0 afterwards in every case.
        /// </summary>
        public void Packet_SetReadPos()
        {
            if (0 < S_POS && E_POS > S_POS)
            {

                Buffer.BlockCopy(buffer, S_POS, buffer, 0, E_POS - S_POS);
                Array.Clear(buffer, E_POS - S_POS, (E_POS - (E_POS - S_POS)));
                E_POS -= S_POS;
            }
            else if (E_POS == S_POS) // buffer clear
            {
                Packet_Clear();
            }
            if (!sock.Connected)
            {
                Packet_Clear();
            }
            S_POS = 0;
        }

        /// <summary>
        /// Peeks at the header at S_POS without consuming it. The length comes back through
        /// iPacketLength and the return value is the message id without its sign. Both are 0 when
        /// no unread bytes remain; the close paths use this to log a frame left behind.
        /// </summary>
        public short CheckRemainBuffer(out short iPacketLength)
        {
            if (0 <= S_POS && E_POS > S_POS)
            {
                int i = S_POS;
                iPacketLength = BitConverter.ToInt16(buffer, i);
                i += 2;
                return Math.Abs(BitConverter.ToInt16(buffer, i));
            }
            else
            {
                iPacketLength = 0;
                return 0;
            }
        }
        /// <summary>
        /// Same peek as CheckRemainBuffer, but without checking that unread bytes exist, so it
        /// reads whatever header bytes sit at S_POS.
        /// </summary>
        public short CheckBuffer(out short iPacketLength)
        {
            int i = S_POS;
            iPacketLength = BitConverter.ToInt16(buffer, i);
            i += 2;
            return Math.Abs(BitConverter.ToInt16(buffer, i));
        }
        
    }

    /// <summary>
    /// Carries an error to ErrorOccured; STR holds the message with the exception text appended
    /// after " EX:".
    /// </summary>
    public class AsyncSocketErrorEventArgs : EventArgs
    {
        private readonly Exception exception;
        private readonly int id;
        private readonly string str;

        public AsyncSocketErrorEventArgs(int id, string str, Exception exception)
        {
            this.id = id;
            this.str = str + " EX:" + exception;
            this.exception = exception;
        }

        public Exception AsyncSocketException {
            get { return exception; }
        }

        public int ID {
            get { return id; }
        }

        public string STR
        {
            get { return str; }
        }
    }

    public class AsyncSocketConnectionEventArgs : EventArgs
    {
        private readonly int id;

        public AsyncSocketConnectionEventArgs(int id)
        {
            this.id = id;
        }

        public int ID {
            get { return id; }
        }
    }

    /// <summary>
    /// Used as the BeginSend state. In CClient.Send the id slot holds the server type, which
    /// OnSendCallBack uses to find the session, and SendBytes stays 0.
    /// </summary>
    public class AsyncSocketSendEventArgs : EventArgs
    {
        private readonly int id;
        private int sendBytes;
        private readonly int msgType;

        public AsyncSocketSendEventArgs(int id, int iMsgType, int sendBytes)
        {
            this.id = id;
            this.sendBytes = sendBytes;
            this.msgType = iMsgType;
        }

        public int SendBytes {
            get { return sendBytes; }
            set { sendBytes = value; }
        }

        public int ID {
            get { return id; }
        }

        public int MsgType {
            get { return msgType; }
        }
    }

    public class AsyncSocketLogEventArgs : EventArgs
    {
        private readonly int id;
        private readonly string str;

        public AsyncSocketLogEventArgs(int id, string str)
        {
            this.id = id;
            this.str = str;
        }

        public int ID {
            get { return id; }
        }

        public string STR
        {
            get { return str; }
        }
    }

    /// <summary>
    /// m_dicSession holds the one session object per server type, reused across reconnects.
    /// sessionList only ever receives sessions taken from it.
    /// </summary>
    public class CClient : AsyncSocketClass
    {
        //Session Instance Manage
        private Dictionary<int, CSession>                        m_dicSession                    = new Dictionary<int,CSession>();
        /// <summary>
        /// Two 8-byte key rows used by this class's own DataXOR; the send and parse paths use
        /// CNetUtil's helpers.
        /// </summary>
        private char[,]             key =   {                   {'K','E','Y','P','A','R','T','1'},          {'K','E','Y','P','A','R','T','2'}};


        // Server 
        private ArrayList           sessionList;        
        /// <summary>
        /// sessionList and socketList hold only sessions whose connect completed, together with
        /// their sockets; both are guarded by socklock.
        /// </summary>
        private ArrayList           socketList;        
        /// <summary>
        /// Reused by FnReceiver each round to hold the sockets that GetSelectList found readable.
        /// </summary>
        private ArrayList           selectList;        
        private object              qlock;
        private object              socklock;

        //패킷큐
        private Queue               q;                 					
        /// <summary>
        /// A single flag for the whole client: any completed connect sets it, and closing any one
        /// type clears it.
        /// </summary>
        public bool  connected     ;
        /// <summary>
        /// Starts at a random value and is incremented before each frame Send builds, wrapping from
        /// 65535 to 0.
        /// </summary>
        private ushort sequence;
        //--------------------------------
        // 생성자
        //
        // 동기화용 메쎄이지 Que를 생성한다.
        //
        //--------------------------------
        public CClient()
        {
            sessionList                     = new ArrayList();          
            socketList                      = new ArrayList();
            selectList                      = new ArrayList();
            q                               = new Queue( );
            qlock                           = new object();
            socklock                        = new object();

            Random random                   = new Random();
            sequence                        = (ushort)random.Next(0, 65534);

            //세션 인스턴스 생성
            Array enum_list = Enum.GetValues(typeof(eSERVER_TYPE));
            // Pre-creates a session for every eSERVER_TYPE value, so lookups by type and by handle
            // find an entry for each known type.
            foreach (int type in enum_list)
            {
                if (!m_dicSession.ContainsKey(type))
                {
                    CSession temp = CSession.NewInatnace();
                    temp.TYPE = type;
                    m_dicSession.Add(type, temp);
                }
            }
            // The receive loop has no exit condition; it has nothing to poll until a connect
            // completes.
            ThreadPool.QueueUserWorkItem(new WaitCallback(FnReceiver));
        }
        
        #region 이벤트 엡솔럿 부분....
        public event AsyncSocketSendEventHandler AfterSend;
        #endregion

        #region Find
        /// <summary>
        /// Returns the dictionary session for the type, adding one for a type outside the enum.
        /// When the session is not in sessionList, its buffer positions are reset, so a reconnect
        /// starts from an empty buffer view.
        /// </summary>
        private CSession CreateSession(int iServerType)
        {
            if (!m_dicSession.ContainsKey(iServerType))
            {
                CSession temp   = CSession.NewInatnace();
                temp.TYPE       = iServerType;
                m_dicSession.Add(iServerType, temp);
            }
            if (null == FindSession(iServerType))
            {
                m_dicSession[iServerType].E_POS = 0;
                m_dicSession[iServerType].S_POS = 0;
            }
            return m_dicSession[iServerType];
        }
        /// <summary>
        /// Looks only at connected sessions, under socklock; null means there is no live connection
        /// of that type.
        /// </summary>
        private CSession FindSession(int iServerType)
        {
            //세션 클래스에서 타입 
            //세션리스트에있는 세션아이디랑 같은거있냐 
            lock (socklock)
            {
                foreach (CSession sess in sessionList)
                {               
                    if (sess.TYPE == iServerType)
                    {                   
                        return sess;                    
                    }                
                }
            }
            //없으면 널 리턴  
            return null;  
        }
        //SessionTable Instance  소켓으로 찾기 
        private CSession FindSession(System.IntPtr handle)
        {
            //세션 클래스에서 타입
            //세션리스트에있는 세션아이디랑 같은거있냐 
            foreach (KeyValuePair<int, CSession> item in m_dicSession)
            {
                // Searches every dictionary session, connected or not, without taking socklock.
                // FnReceiver uses it only to word a log line.
                if (item.Value.sock.Handle == handle)
                {
                    return item.Value;
                }                
            }
            //없으면 널 리턴  
            return null;

        }
        //Connect List
        public CSession GetSessionInSessionList(System.IntPtr handle)
        {
            // Matches a polled socket to its connected session by OS handle, under socklock.
            lock (socklock)
            {
                foreach (CSession item in sessionList)
                {
                    if (item.sock.Handle == handle)
                    {
                        return item;
                    }
                }
            }
           
            return null;

        }
        #endregion
        #region Connect

        /// <summary>
        /// True exactly when a session of that type is in sessionList.
        /// </summary>
        public bool IsConnected(int iServerType)
        {
            return !(null == FindSession(iServerType));
        }

        /// <summary>
        /// Falls back to CreateSession when no live session exists, which also resets that
        /// session's buffer positions. It then reports true for any existing socket whose handle is
        /// not -1.
        /// </summary>
        public bool IsSocketConnected(int iServerType)
        {
            CSession sess = FindSession(iServerType);
            if (sess != null)
            {
                return true;
            }
            //세션새로 생성
            sess = CreateSession(iServerType);

            if (sess == null || sess.sock == null || (System.IntPtr)(-1) == sess.sock.Handle)
            { // 끝난경우.            
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every error reported for a type closes that type's session and posts DISCONNECT_NOT with
        /// parameter 0.
        /// </summary>
        protected override void ErrorOccured(AsyncSocketErrorEventArgs e, int iServerType)
        {
            Socket_Close(iServerType);
        }


        /// <summary>
        /// Queues a notification for GetQData with LEN 0, the given id, a 2-byte body holding
        /// iParam, and the server type narrowed to short.
        /// </summary>
        protected void EnqueueInterfaceNot(short msgid, int type, short iParam)
        {
            CPacketWrapper packet           = new CPacketWrapper();
            packet.MSGID                    = (short)eINTERFACE_ID.E_PACKET_CLIENT_INTERFACE_NOT;
            byte[] array_iparam             = BitConverter.GetBytes(iParam);
                        
            lock (qlock)
            {
                q.Enqueue(new CPacketWrapper(0, msgid, (short)(sizeof(short)), (int)((short)type), array_iparam));
            }
        }
        protected void EnqueueInterfaceNot(short msgid, int type)
        {
            EnqueueInterfaceNot(msgid, type, 0);
        }
        /// <summary>
        /// True means the connect has only been started; the outcome arrives later as a CONNECT or
        /// CONNECT_NOT notification. A false return has already posted CONNECT_NOT.
        /// </summary>
        public bool Connect (int type, string ip, int port) 
		{
            CSession sess = CreateSession(type);
            if (sess.sock != null)
            {
                // A session whose previous socket is still connected, or not yet closed, is
                // refused rather than replaced.
                if (sess.sock.Connected || !sess.sock.SafeHandle.IsClosed)
                {
                	AsyncSocketLogEventArgs e_log = new AsyncSocketLogEventArgs(id, "Aleady Connect Session[type:" + type + " IP:" + ip + " PORT:" + port + "]");
                    Log(e_log);
                    EnqueueInterfaceNot((short)eINTERFACE.CONNECT_NOT, type);

                    return false;
                }
            }            
            try
            {
                sess.sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // With linger on at 2 seconds, closing blocks for up to 2 seconds while unsent
                // data is delivered.
                sess.sock.LingerState = new LingerOption(true, 2);

                // IPAddress.Parse throws on a malformed address, and that lands in the catch
                // below.
                IPEndPoint ipPoint = new IPEndPoint(System.Net.IPAddress.Parse(ip), port);
                sess.TYPE = type;
                // The session travels as async state, so the callback knows which server type
                // completed.
                sess.sock.BeginConnect(ipPoint, new AsyncCallback(OnConnectCallback), sess);
                
            }
            catch (Exception)
            {
                sess.sock.Close();
                AsyncSocketLogEventArgs e_log = new AsyncSocketLogEventArgs(id, "Connect Fail");
                Log(e_log);
                
                

                EnqueueInterfaceNot((short)eINTERFACE.CONNECT_NOT, type);

                return false;
				            
            }
		    return true;
		}

        /// <summary>
        /// Runs on a pool thread. A socket that did not connect is closed and reported as
        /// CONNECT_NOT. A connected one joins both lists, sends an opening frame, and then CONNECT
        /// is posted.
        /// </summary>
        void OnConnectCallback(IAsyncResult iar)
        {
            try
            {
                CSession sess = (CSession)iar.AsyncState;
                if (sess.sock.Connected)
                {
                    sess.sock.EndConnect(iar);
                }
                else
                {
                    sess.sock.Close();
                    AsyncSocketLogEventArgs e_log = new AsyncSocketLogEventArgs(id, "OnConnectCallback Fail");
                    Log(e_log);

                    EnqueueInterfaceNot((short)eINTERFACE.CONNECT_NOT, sess.TYPE);

                    return;
                }
                // Base-class counter, advanced once per successful connect; the new value labels
                // the Connected event.
                id++;
                AsyncSocketConnectionEventArgs ev = new AsyncSocketConnectionEventArgs(id);
                
                lock (socklock)
                {
                    // The lists are filled before the first Send because OnSendCallBack finds the
                    // session through sessionList to finish the send, and FnReceiver polls only
                    // sockets in socketList.
                    sessionList.Add(sess);
                    socketList.Add(sess.sock);
                }

                long CodeBase = 0;
                // Opening frame: message id 1 with an 8-byte zero value as payload.
                Send(sess.sock, sess.TYPE, sizeof(long), 1, BitConverter.GetBytes(CodeBase));

                EnqueueInterfaceNot((short)eINTERFACE.CONNECT, sess.TYPE);

                connected = true;

                Connected(ev);
            }
            catch (Exception e3)
            {
                // Any failure here, including EndConnect throwing, ends in ErrorOccured, which
                // closes the session for that type.
                AsyncSocketErrorEventArgs error = new AsyncSocketErrorEventArgs(id, "Connected Error!!", e3);
                CSession sess = (CSession)iar.AsyncState;
                
                ErrorOccured(error, sess.TYPE);
               
            }            
        }
		#endregion
        #region Log
        /// <summary>
        /// Log text travels through the same queue as packets, so a GetQData consumer sees it in
        /// order with received frames.
        /// </summary>
        protected override void Log(AsyncSocketLogEventArgs e)
        {
            sCLIENT_INTEFACE_NOT_LOG temp    = new sCLIENT_INTEFACE_NOT_LOG("[Socket Log]" + e.STR.ToString(), 0);            
            lock (qlock)
            {
                q.Enqueue(temp.MakeBuffer());
            }           
        }
        protected virtual void Log(String log)
        {

        }

		#endregion
        #region MD5,Security
        /// <summary>
        /// Same block scheme as CNetUtil.DataXOR, but with this instance's key field.
        /// </summary>
        public int DataXOR(byte[] data_, int len_)
        {
            char[] temp_char = new char[8];

            int i = 0;

            for (i = 0; i < len_ / 8; i++)
            {
                int temp = i % 2;
                for (int cnt = 0; cnt < 8; cnt++)
                {

                    data_[i * 8 + cnt] ^= Convert.ToByte(key[temp, cnt]);
                }
            }
            return 0;
        }

        public String MD5HashFunc(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            MD5 md = new MD5CryptoServiceProvider();

            byte[] byte1 = md.ComputeHash(data);

            for (int i = 0; i < byte1.Length; i++)
            {
                sb.Append(byte1[i].ToString("x2").ToLower());
            }

            return sb.ToString();
        }
        #endregion        
        #region Send
		/// <summary>
		/// Sends on the live session of the given type. With no such session, the type is closed
		/// through ErrorOccured and DISCONNECT_NOT is posted; true is returned on that path as
		/// well.
		/// </summary>
		public bool Send(int type, int len, int msg_id, byte[] data)
		{
			foreach(CSession sess in sessionList)
			{
				if(sess.TYPE == type)
				{
				    return Send(sess.sock, type, len, msg_id, data);
                }
            }
            ErrorOccured(new AsyncSocketErrorEventArgs(id, "Send Error Can't Find Session[MSG:" + msg_id + "]", new Exception()), type);
            EnqueueInterfaceNot((short)eINTERFACE.DISCONNECT_NOT, type);
            return true;
		}
        /// <summary>
        /// Builds one frame: the length len + 38, msg_id, then payload and sequence XORed together,
        /// then the 32 hex characters of the MD5 over everything before them. Example with len 10:
        /// the length is 48, the XOR over 12 bytes changes only the first 8, the digest covers 16
        /// bytes, and 48 bytes are sent.
        /// </summary>
        public bool Send(Socket sock, int type, int len, int msg_id, byte[] data)
        {            
            String strMD5 = String.Empty;
            try
            {
                Socket client           = sock;
                // One byte longer than the frame; BeginSend sends only len + 38 bytes.
                byte[] send_data        = new byte[len + 4 + 2 + 32 + 1];
                byte[] bTemp            = new byte[len + 2];
                byte[] bTemp2           = new byte[len + 4 + 2];
                // Only the low 2 bytes of each int are copied, so the length and msg_id travel as
                // 16-bit values in host byte order. The receiver treats a negative msg_id as a
                // protected frame.
                int setpos              = 0;

                //Packet length
                Buffer.BlockCopy(BitConverter.GetBytes(len + 4 + 2  + 32),       0, send_data, setpos, 2);
                setpos                  += 2;
                //MSGID
                Buffer.BlockCopy(BitConverter.GetBytes(msg_id),                  0, send_data, setpos, 2);
                setpos                  += 2;

                // Throws if data holds fewer than len bytes; the catch turns that into
                // ErrorOccured, which closes the session.
                Buffer.BlockCopy(data, 0, bTemp, 0, len);


                sequence++;
                // Appending the sequence before the XOR and hashing makes both cover it.
                Buffer.BlockCopy(BitConverter.GetBytes(sequence), 0, bTemp, len, 2);

                CNetUtil.Instance.DataXOR(bTemp, len + 2);
                Buffer.BlockCopy(bTemp, 0, send_data, setpos, len + 2);

                //데이터 만큼 점프 
                setpos += (len + 2);
                //xor을 흠어서 임시 저장 

                Buffer.BlockCopy(send_data, 0, bTemp2, 0, len + 4 + 2);//

                // Hashes header plus the XORed payload and sequence, the same 4 + len + 2 bytes
                // that Packet_Parsing hashes on receipt.
                strMD5 = CNetUtil.Instance.MD5HashFunc(bTemp2);
                //지문.
                ASCIIEncoding encoding                      = new ASCIIEncoding();
                Buffer.BlockCopy(encoding.GetBytes(strMD5), 0, send_data, setpos, strMD5.Length);

                AsyncSocketSendEventArgs e = new AsyncSocketSendEventArgs(type, msg_id, 0);
                // AfterSend fires as soon as the send is queued, not when it completes; completion
                // is handled in OnSendCallBack.
                client.BeginSend(send_data, 0, len + 4 + 2 + 32, 0, new AsyncCallback(OnSendCallBack), e);
                if (AfterSend != null)
                {
                    AfterSend(this, e);
                }

                return true;

            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs error = new AsyncSocketErrorEventArgs(id, "Send Error", ex);
                ErrorOccured(error, type);

                
                
                // Errors are reported through ErrorOccured, which closes the session, and the
                // method still returns true.
                return true; 

                
            }
			
        }


        /// <summary>
        /// e.ID is the server type, so the socket is found through sessionList. If the session was
        /// closed meanwhile, EndSend is skipped and only a log entry is made. The log names the
        /// message through the GAME, AUTH or CHAT request enum, otherwise by its raw number.
        /// </summary>
        private void OnSendCallBack(IAsyncResult ar)
        {
            try
            {

                AsyncSocketSendEventArgs e = (AsyncSocketSendEventArgs)ar.AsyncState;
                CSession sess = FindSession(e.ID);
                if (sess != null)
                {
                    sess.sock.EndSend(ar);
                    String str_msg = String.Empty;
                    if (e.ID == (int)eSERVER_TYPE.GAME)
                    {
                        str_msg = "Send Complete MSG[" + ((eSERVER_GAME_REQ)e.MsgType).ToString() + "] [" + DateTime.Now.ToLongTimeString() + "]";
                    }
                    else if (e.ID == (int)eSERVER_TYPE.AUTH)
                    {
                        str_msg = "Send Complete MSG[" + ((eSERVER_AUTH_REQ)e.MsgType).ToString() + "] [" + DateTime.Now.ToLongTimeString() + "]";
                    }
                    else if (e.ID == (int)eSERVER_TYPE.CHAT)
                    {
                        str_msg = "Send Complete MSG[" + ((eSERVER_CHAT_REQ)e.MsgType).ToString() + "] [" + DateTime.Now.ToLongTimeString() + "]";
                    }
                    else
                    {
                        str_msg = "Send Complete MSG[" + e.MsgType.ToString() + "] [" + DateTime.Now.ToLongTimeString() + "]";
                    }

                    AsyncSocketLogEventArgs err = new AsyncSocketLogEventArgs(e.ID, str_msg);
                    Log(err);

                    Sent(e);
                }
                else
                {
                    AsyncSocketLogEventArgs err = new AsyncSocketLogEventArgs(e.ID, "OnSendCallBack Can't Find Session[" + e.ID + "]");
                    Log(err);
                }
            }

            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs error = new AsyncSocketErrorEventArgs(id, "OnSendCallBack Exception!!", ex);
                ErrorOccured(error, ((AsyncSocketSendEventArgs)ar.AsyncState).ID);
            }
        }
        #endregion
        #region Close
        /// <summary>
        /// Closes a type at the caller's request. It drops queued items of that type, then closes
        /// without posting DISCONNECT_NOT. Queue items that are not CPacketWrapper instances are
        /// dropped as well, because the rebuild keeps only packets of other types.
        /// </summary>
        public void DisConnect(int type)
        {
            lock(qlock)
            {
                ArrayList temp_q_arr            = new ArrayList(q);
                ArrayList new_q_arr             = new ArrayList();                
                foreach(Object item in temp_q_arr)
                {
                    if(null == item)
                        continue;
                    CPacketWrapper packet       = item as CPacketWrapper;
                    if(null == packet)
                        continue;

                    if(packet.TYPE != type)
                    {
                        new_q_arr.Add(packet);  
                    }                    
                }
                // q is replaced inside qlock, which every enqueue and GetQData also take.
                q                               = new Queue(new_q_arr);                
            }
            Socket_Close(type, false);
        }
        private void Socket_Close(int type)
        {
            Socket_Close(type, true);
        }
        private void Socket_Close(int type, bool bPostMessage)
        {
            Socket_Close(type, bPostMessage, 0);
        }
		/// <summary>
		/// Closes the live session of a type. The session keeps its buffer positions; CreateSession
		/// resets them on the next Connect, and the receiver wipes the buffer once the socket
		/// reports disconnected.
		/// </summary>
		private void Socket_Close(int type, bool bPostMessage, short iCloseParam)
        {
            bool bflag      = false;
            foreach(CSession sess in sessionList)
            {
                if(sess.TYPE == type)
                {
                    //process remain buffer
                    short iPacketLength = 0;
                    // Only logs a frame header still waiting in the buffer; nothing from it is
                    // delivered.
                    short msgID = sess.CheckRemainBuffer(out iPacketLength);
                    if (msgID != 0 && iPacketLength != 0)
                    {
                        AsyncSocketLogEventArgs err = new AsyncSocketLogEventArgs(id, "Socket_Close Remain Buffer[SESSION:" + sess.TYPE + " Socket :" + sess.sock.Handle + " ID:" + msgID + " LENGTH:" + iPacketLength + "]");
                        Log(err);
                    }

                    lock (socklock)
                    {
                        // The scan above runs without the lock, so the index is looked up again
                        // here, and the method gives up if another thread removed the session
                        // first.
                        int idx = sessionList.IndexOf(sess);
                        if (idx < 0)
                        {
                            // closed meanwhile on the other thread
                            break;
                        }
                        sessionList.RemoveAt(idx);
                        AsyncSocketLogEventArgs err = new AsyncSocketLogEventArgs(id, "Socket_Close[Socket :" + sess.sock.Handle + "]");
                        Log(err);
                        sess.sock.Close();
                        connected = false;

                        idx = socketList.IndexOf(sess.sock);
                        socketList.RemoveAt(idx);
                        bflag = true;
                    }
                    // False only when reached from DisConnect.
                    if (bPostMessage)
                    {
                        EnqueueInterfaceNot((short)eINTERFACE.DISCONNECT_NOT, type, iCloseParam);
                    }
                    break;
                }                
            }
            if (!bflag)
            {
                AsyncSocketLogEventArgs err = new AsyncSocketLogEventArgs(id, "Socket_Close Remove Session Fail[ServerType:" + type + "]");
                Log(err);
            }
            else
            {
                AsyncSocketLogEventArgs err = new AsyncSocketLogEventArgs(id, "Socket_Close Remove Session Success[ServerType:" + type + "]");
                Log(err);
            }
	    }
        private void Socket_Close(Socket client)
        {
            Socket_Close(client, true);
        }
        /// <summary>
        /// Closes by socket rather than type, as used when Receive throws. The socket is closed
        /// first; then, under socklock, it leaves socketList and its session, matched by handle,
        /// leaves sessionList. DISCONNECT_NOT carries parameter 0.
        /// </summary>
        private void Socket_Close(Socket client, bool bPostMessage)
        {
            AsyncSocketLogEventArgs e_log           = new AsyncSocketLogEventArgs(id, "Socket_Close[Socket :" + client.Handle + "]");
            Log(e_log);
            client.Close();
            connected = false;
            bool        bflage                      = false;
            int idx = 0;
            lock (socklock)
            {
                idx = socketList.IndexOf(client);
                if (idx >= 0)
                {
                    socketList.RemoveAt(idx);
                }
                foreach (CSession sess in sessionList)
                {
                    if (sess.sock.Handle == client.Handle)
                    {
                        //process remain buffer
                        short iPacketLength = 0;
                        short msgID = sess.CheckRemainBuffer(out iPacketLength);
                        if (msgID != 0 && iPacketLength != 0)
                        {
                            AsyncSocketLogEventArgs err = new AsyncSocketLogEventArgs(id, "Socket_Close Remain Buffer[SESSION:" + sess.TYPE + " Socket :" + client.Handle + " ID:" + msgID + " LENGTH:" + iPacketLength + "]");
                            Log(err);
                        }

                        idx = sessionList.IndexOf(sess);
                        sessionList.RemoveAt(idx);

                        
                        bflage          = true;

                        if (bPostMessage)
                        {
                            EnqueueInterfaceNot((short)eINTERFACE.DISCONNECT_NOT, sess.TYPE);
                        }
                        break;
                    }
                }
            }

            if (!bflage)
            {
                AsyncSocketLogEventArgs err = new AsyncSocketLogEventArgs(id, "Socket_Close Remove Session Fail [Socket :" + client.Handle + "]");
                Log(err);
            }
            else
            {
                AsyncSocketLogEventArgs err = new AsyncSocketLogEventArgs(id, "Socket_Close Remove Session Success [Socket :" + client.Handle + "]");
                Log(err);
            }
        }
		#endregion
        #region GetData
		/// <summary>
		/// Consumer side of the queue. It returns the oldest item, or null when empty;
		/// notifications, log entries and frames come out in arrival order.
		/// </summary>
		public CPacketWrapper GetQData()
		{   
            lock (qlock)
            {
                if (q.Count == 0)
                {
                    return null;
                }
                return  (CPacketWrapper)q.Dequeue();
            }
        }

      
        #endregion

        #region Receive

        private string ByteToHexString(byte[] stream, int len)
        {
            StringBuilder result    = new StringBuilder();
            result.Capacity         = len * 2;
            result.Append(' ', len * 2);
            int i                   = 1;
            int pos                 = 0;
            while (i <= len)
            {
                if (i == len)
                {
                    //if last then 1 byte
                    i--;
                    pos--;
                }
                else
                {
                    string str      = stream[i].ToString("X2");
                    result[pos * 2]     = str[0];
                    result[pos * 2 + 1] = str[1];
                    if (i % 2 == 0)
                        i += 3;
                    else i--;
                }
                pos++;
            }
            return result.ToString();
        } 
        /// <summary>
        /// Fills list with the sockets that Poll reports readable within 1000 microseconds each,
        /// including sockets whose peer closed; their Receive then returns 0 or throws, and either
        /// path closes the session. Runs under socklock, so the lists cannot change mid-scan.
        /// </summary>
        private void GetSelectList(ArrayList list)
        {
            list.Clear();
            {
                lock (socklock)
                {
                    if (socketList.Count == 0)
                    {
                        return;
                    }
                    else
                    {
                        foreach (Socket item in socketList)
                        {
                            if (item.Poll(1000, SelectMode.SelectRead))
                            {
                                list.Add(item);
                            }
                        }
                    }
                }
            }
        }       

        /// <summary>
        /// Every 10 ms it polls, reads each readable socket into its session buffer at E_POS, and
        /// parses as many complete frames as are buffered. A break out of the socket loop leaves
        /// the rest of this round's readable sockets for the next round.
        /// </summary>
        private void FnReceiver(Object state)
		{		
			while(true)
			{
                Thread.Sleep(10);
                GetSelectList(selectList);
				foreach(Socket client in selectList)
				{                    
                    CSession sess = null;   
					int recv_size = 0;
					try 
					{
						if(null == client)
						{
							continue;
						}
                        sess = GetSessionInSessionList(client.Handle);
                        if (null == sess)
                        {
                            // Used only to word the log entry; the break that follows ends this
                            // round.
                            sess = FindSession(client.Handle);
                            if (sess != null)
                            {
                                AsyncSocketLogEventArgs error = new AsyncSocketLogEventArgs(id, "Receive Session Not Found Socket[Handle:" + client.Handle + " TYPE:" + sess.TYPE + "]");
                                Log(error);         
                            }
                            else
                            {
                                AsyncSocketLogEventArgs error = new AsyncSocketLogEventArgs(id, "Receive Session Not Found Socket[" + client.Handle + "]");
                                Log(error);         
                            }
                            break;
                        }
                        // Reads at most the free space after E_POS, so buffered unparsed bytes are
                        // never overwritten.
                        recv_size = client.Receive(sess.buffer, sess.E_POS, 65535 - sess.E_POS, 0);	
                        
                        // A 0-byte read means the peer closed the connection.
                        if (recv_size <= 0)
                        {
                            AsyncSocketLogEventArgs error = new AsyncSocketLogEventArgs(id, "Receive Size == 0 [Socket:" + client.Handle + " Session:" + sess.TYPE + "]");
                            Log(error);
                            Socket_Close(sess.TYPE); 				
						    break;
                        }																							

                     
                        
					}
					catch(Exception e1)
					{
                        AsyncSocketLogEventArgs error = new AsyncSocketLogEventArgs(id, "Receive Exception[" + e1.ToString() + "]" + (null == sess ? "" : "[SESSION:" + sess.TYPE + " E_POS:" + sess.E_POS + " LENGTH:" + (65535 - sess.E_POS) + "]"));
                        Log(error);
                        // The socket itself is closed here, since sess may not have been found.
                        Socket_Close(client);

                        break;
					}
                    sess.E_POS += recv_size;
                    // Needs more than the 4-byte header, so a frame of exactly 4 bytes with
                    // nothing after it waits until further bytes arrive.
                    while(sess.E_POS - sess.S_POS > 4)
                    {
                        #region ---패킷 핸들링 부분-------------------------
                
                        CPacketWrapper result_packet = new CPacketWrapper();
                        int iResult = sess.Packet_Parsing(ref result_packet);
                        // 500 means a complete frame: a new wrapper tagged with the session type
                        // goes onto the queue.
                        if(Math.Abs(iResult) == 500) 
                        {
                            result_packet.TYPE = sess.TYPE;
                            lock (qlock)
                            {
                                q.Enqueue(new CPacketWrapper(result_packet.LEN, result_packet.MSGID, result_packet.DATA_LEN, (int)((short)sess.TYPE), result_packet.data));
                            }
                            
                        }
                        else if(Math.Abs(iResult) == 503)
                        {
                            AsyncSocketLogEventArgs error = new AsyncSocketLogEventArgs(id, "Invalid Packet Error[SESSION:" + sess.TYPE + " ID:" + result_packet.MSGID + "][Length:" + result_packet.LEN + "]");
                            Log(error);
                            // A length outside the allowed range closes the session.
                            Socket_Close(sess.TYPE);

                            break;
                        }
                        else if(Math.Abs(iResult) == 504)
                        {
                            AsyncSocketLogEventArgs error = new AsyncSocketLogEventArgs(id, "Expand Packet Recieve[SESSION:" + sess.TYPE + " ID:" + result_packet.MSGID + "][Length:" + result_packet.LEN + "]");
                            Log(error);
                            // The frame is incomplete and S_POS still points at its header;
                            // Packet_SetReadPos then moves it to the buffer front for the next
                            // receive.
                            break;
                        }
                        else if (Math.Abs(iResult) == 505)
                        {
                            AsyncSocketLogEventArgs error = new AsyncSocketLogEventArgs(id, "Invalid Encript Error[SESSION:" + sess.TYPE + " ID:" + result_packet.MSGID + "][Length:" + result_packet.LEN + "]");
                            Log(error);
                            Socket_Close(sess.TYPE);
                            break;
                        }
                        else
                        {
                            // Any other code only logs and stops parsing this round; the bytes
                            // stay buffered.
                            AsyncSocketLogEventArgs error = new AsyncSocketLogEventArgs(id, "Recive Invalid Packet Parse Result[SESSION:" + sess.TYPE + " ID:" + result_packet.MSGID + "][Length:" + result_packet.LEN + "]");
                            Log(error);
                            break;
                        }
                        #endregion
                    }
                    //패킷 몰려있으면 0으로 둔다.
                    sess.Packet_SetReadPos();
                }
			}
		}
		#endregion
    }
}
