/*
 * Client-side message classes for custom matches on the game server: each REQ class packs its
 * public fields into a fresh buffer and passes it to CClient.Send, and each ANS or NOT class reads
 * a received byte array back into its public fields. A caller fills a REQ object's fields before
 * calling MakeByteStream, and reads an ANS or NOT object's fields only after ParseByteStream
 * returns. Every read or write moves along one local offset, start, which is passed by ref from
 * call to call, so the order and width of the fields make up the wire layout. Failures in either
 * direction are caught inside the method, wrapped with that message's PROTOCOL id and passed to
 * the inherited ErrorOccured rather than thrown to the caller.
 */
using System;
using Interface;
namespace NetMessage
{ //커스텀 경기 리스트 요청
/// <summary>
/// Request with no body: Send is given only the protocol id and a zero length, so the id alone
/// tells the server what is asked.
/// </summary>
public class sGAME_REQ_CUSTOM_MATCH_LIST : AsyncSocketClass
{
 /// <summary>
 /// Builds and sends the request in one call and returns nothing. A failed send therefore shows up
 /// only through ErrorOccured, never as a return value or an exception at the call site.
 /// </summary>
 public void MakeByteStream(CClient client)
 {
  // 10 * 1024 gives a 10240-byte scratch buffer, allocated anew on each call. Send receives start
  // next to the buffer, so the count of bytes written travels with it.
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  // start counts the bytes written so far. No field is written in this class, so it stays 0 and
  // Send is handed a length of 0.
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   // A false return from Send is turned into an exception, so the catch below reports it in the
   // same way as any other failure in this method.
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_LIST,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   // The args carry the protocol id, the exception text with its stack trace from ToString, and
   // the exception itself, so one shared handler can tell which message failed and why.
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_LIST, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 /// <summary>
 /// Subscribes the caller's handler to the inherited OnError event. For the request classes this is
 /// the only setup needed before MakeByteStream is called.
 /// </summary>
 public sGAME_REQ_CUSTOM_MATCH_LIST(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


//커스텀 경기 리스트
public class sGAME_ANS_CUSTOM_MATCH_LIST :AsyncSocketClass
{
 /// <summary>
 /// ack and err are always the first two fields of each ANS reply in this file, read in that order
 /// before any payload.
 /// </summary>
 public byte ack;
 public ushort err;
 /// <summary>
 /// gameCount is stored as received and does not bound the parse loop below.
 /// </summary>
 public int gameCount;
 public CUSTOM_MATCH_INFO[] matchGameList;

 /// <summary>
 /// Parsing starts at offset 0, so the array passed in must begin with the ack byte.
 /// </summary>
 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
   CONVERT_DATA.StreamToInt(ref stream,ref start,ref gameCount);
   // All 22 slots are parsed in order whatever gameCount holds. The offset that reaches slot i
   // therefore depends on every earlier slot's ParseByteStream using exactly its own bytes; one
   // slot reading too few or too many shifts all the slots after it.
   for(int i=0;i<22;i++)
   {
    matchGameList[i].ParseByteStream(ref stream, ref start);
   }
  }
  catch(System.Exception e)
  {
   // If a read throws midway, the fields and slots already parsed keep their new values and the
   // rest keep what they held before, so after an error the object can mix data from two replies.
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_LIST,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 public sGAME_ANS_CUSTOM_MATCH_LIST(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;

  // The 22 slots are created up front so that ParseByteStream finds an object in each one. This
  // count and the 22 in the parse loop must stay equal, or the loop runs past the array.
  matchGameList = new CUSTOM_MATCH_INFO[22];

  for(int i=0;i<22;i++)
  {
   matchGameList[i] = new CUSTOM_MATCH_INFO();
  }
 }
}

//커스텀 경기대기방 만들기
public class sGAME_REQ_CUSTOM_MATCH_HOSTING :AsyncSocketClass
{
 /// <summary>
 /// These fields are written once each, in declaration order, with the two bools going through
 /// BoolToStream. Changing a field's type or moving a field shifts every later offset on the wire.
 /// </summary>
 public byte matchScale;
 public ushort tournamentId;
 public byte courseIndex;
 public byte gameMode;
 public byte holeCount;
 public byte teeId;
 public bool useItem;
 public bool useSkill;
 public byte matchingStartId;
 public byte costIndex;

 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   // start is passed by ref through ten writes in a row. Its final value is the body length that
   // Send receives.
   CONVERT_DATA.ByteToStream(ref stream,ref start,matchScale);
   CONVERT_DATA.UShortToStream(ref stream,ref start,tournamentId);
   CONVERT_DATA.ByteToStream(ref stream,ref start,courseIndex);
   CONVERT_DATA.ByteToStream(ref stream,ref start,gameMode);
   CONVERT_DATA.ByteToStream(ref stream,ref start,holeCount);
   CONVERT_DATA.ByteToStream(ref stream,ref start,teeId);
   CONVERT_DATA.BoolToStream(ref stream,ref start,useItem);
   CONVERT_DATA.BoolToStream(ref stream,ref start,useSkill);
   CONVERT_DATA.ByteToStream(ref stream,ref start,matchingStartId);
   CONVERT_DATA.ByteToStream(ref stream,ref start,costIndex);

   // The protocol id passed here is the only thing that marks this body as a hosting request; the
   // fields themselves carry no type tag.
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_HOSTING,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_HOSTING, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_HOSTING(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}

//커스텀 경기대기방 만들기
public class sGAME_ANS_CUSTOM_MATCH_HOSTING :AsyncSocketClass
{
 public byte ack; 
 public ushort err;

 /// <summary>
 /// Reads only ack and then err; any bytes after them in stream are ignored.
 /// </summary>
 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_HOSTING,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 public sGAME_ANS_CUSTOM_MATCH_HOSTING(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


// 커스텀 경기대기방 직접들어가기
public class sGAME_REQ_CUSTOM_MATCH_JOIN_ENTRY : AsyncSocketClass
{
 /// <summary>
 /// matchUniqueId is the whole request body, written as an int, so its width alone sets start
 /// before Send.
 /// </summary>
 public int matchUniqueId;

 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   CONVERT_DATA.IntToStream(ref stream,ref start,matchUniqueId);
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_JOIN_ENTRY,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_JOIN_ENTRY, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_JOIN_ENTRY(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}



// 커스텀 경기대기방 직접들어가기
public class sGAME_ANS_CUSTOM_MATCH_JOIN_ENTRY :AsyncSocketClass
{
 public byte ack; 
 public ushort err;
 public int matchUniqueId;

 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
   // Read last. If an earlier read throws, this field keeps the value from the previous parse, or
   // 0 on a fresh instance.
   CONVERT_DATA.StreamToInt(ref stream,ref start,ref matchUniqueId);
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_JOIN_ENTRY,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 public sGAME_ANS_CUSTOM_MATCH_JOIN_ENTRY(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}

//커스텀 경기원하는 방 생성요청(커스텀 경기 진입
public class sGAME_REQ_CUSTOM_MATCH_ANTEROOM_CREATE : AsyncSocketClass
{
 /// <summary>
 /// gameUniqueId is the only body field and is written as an int.
 /// </summary>
 public int gameUniqueId;

 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   CONVERT_DATA.IntToStream(ref stream,ref start,gameUniqueId);
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_ANTEROOM_CREATE,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_ANTEROOM_CREATE, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_ANTEROOM_CREATE(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


//커스텀 경기대기방 새로만들기
public class sGAME_ANS_CUSTOM_MATCH_ANTEROOM_CREATE :AsyncSocketClass
{
 public byte ack; 
 public ushort err;
 /// <summary>
 /// roomInfo, joinInfo and gameCreateTime each parse themselves from the shared offset. Each must
 /// move start by exactly its own size for the two bytes and the login id after them to line up.
 /// </summary>
 public ROOM_INFO_V2 roomInfo;
 public JOIN_INFO joinInfo;
 public DBTIMESTAMP gameCreateTime;
 public byte matchingStartId;
 public byte matchScale;
 public char[] hostLoginId;

 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
   roomInfo.ParseByteStream(ref stream,ref start);
   joinInfo.ParseByteStream(ref stream,ref start);
   gameCreateTime.ParseByteStream(ref stream,ref start);
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref matchingStartId);
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref matchScale);
   // hostLoginId is filled from a fixed LOGIN_ID+1 chars. The read length comes from this
   // constant, not from the data, and it matches the size the constructor gives the array.
   CONVERT_DATA.StreamToChar(ref stream,ref start,ref hostLoginId,LIMIT_SIZE.LOGIN_ID+1);
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_ANTEROOM_CREATE,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 /// <summary>
 /// The nested objects and the char array are created here because ParseByteStream calls into them
 /// or writes them without checking first. A fresh instance starts with a login id of all zero
 /// chars.
 /// </summary>
 public sGAME_ANS_CUSTOM_MATCH_ANTEROOM_CREATE(AsyncSocketErrorEventHandler handler)
 {
  roomInfo = new ROOM_INFO_V2();
  joinInfo = new JOIN_INFO();
  gameCreateTime = new DBTIMESTAMP();
  hostLoginId = new char[LIMIT_SIZE.LOGIN_ID+1];
  System.Array.Clear(hostLoginId,0,LIMIT_SIZE.LOGIN_ID+1);
  OnError += handler;
 }
}

//커스텀 경기대기방 진입
public class sGAME_REQ_CUSTOM_MATCH_ANTEROOM_JOIN : AsyncSocketClass
{
 /// <summary>
 /// roomIndex is a short here, while the matching-complete notice reads an int roomIndex. The width
 /// written is fixed by this field's type.
 /// </summary>
 public short roomIndex;

 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   // The short roomIndex is the whole body, so start equals that short's width when Send is
   // called.
   CONVERT_DATA.ShortToStream(ref stream,ref start,roomIndex);
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_ANTEROOM_JOIN,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_ANTEROOM_JOIN, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_ANTEROOM_JOIN(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


//커스텀 경기대기방 참여
public class sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN :AsyncSocketClass
{
 public byte ack; 
 public ushort err;
 public ROOM_INFO_V2 roomInfo;
 public JOIN_INFO joinInfo;
 public DBTIMESTAMP gameCreateTime;
 public byte matchingStartId;
 public byte matchScale;
 public char[] hostLoginId;

 /// <summary>
 /// Same layout as the anteroom-create reply: ack, err, room info, join info, create time, two
 /// single bytes, then the fixed-length host login id.
 /// </summary>
 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
   roomInfo.ParseByteStream(ref stream,ref start);
   joinInfo.ParseByteStream(ref stream,ref start);
   gameCreateTime.ParseByteStream(ref stream,ref start);
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref matchingStartId);
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref matchScale);
   CONVERT_DATA.StreamToChar(ref stream,ref start,ref hostLoginId,LIMIT_SIZE.LOGIN_ID+1);
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 /// <summary>
 /// Same allocations as the create reply, so both kinds of reply can be parsed without any extra
 /// setup.
 /// </summary>
 public sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN(AsyncSocketErrorEventHandler handler)
 {
  roomInfo = new ROOM_INFO_V2();
  joinInfo = new JOIN_INFO();
  gameCreateTime = new DBTIMESTAMP();
  hostLoginId = new char[LIMIT_SIZE.LOGIN_ID+1];
  System.Array.Clear(hostLoginId,0,LIMIT_SIZE.LOGIN_ID+1);
  OnError += handler;
 }
}

//커스텀 경기대기방 관전 참여 요청
public class sGAME_REQ_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN : AsyncSocketClass
{
 /// <summary>
 /// roomId, a short, is the whole body of this request.
 /// </summary>
 public short roomId;

 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  CONVERT_DATA.ShortToStream(ref stream,ref start,roomId);
  try
  {
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


//커스텀 경기대기방 관전 참여 응답
public class sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN :AsyncSocketClass
{
 public byte ack; 
 public ushort err;
 public ROOM_INFO_V2 roomInfo;
 /// <summary>
 /// myObserverInfo is parsed right after roomInfo and before playerCount, which sets where the
 /// player list starts.
 /// </summary>
 public OBSERVERJOIN_INFO myObserverInfo;
 public byte playerCount;
 public JOIN_INFO[] joinInfo;
 public DBTIMESTAMP gameCreateTime;
 public byte matchingStartId;
 public byte matchScale;
 public char[] hostLoginId;

 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
   roomInfo.ParseByteStream(ref stream,ref start);
   myObserverInfo.ParseByteStream(ref stream,ref start);
   // playerCount is stored as received; it does not limit how many join entries the loop below
   // reads.
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref playerCount);
   // Always reads ROOM.MAX_PLAYER_IN_ROOM entries, so the offset of gameCreateTime and of every
   // field after it depends on that constant and on each entry's own size.
   for(int i=0;i<ROOM.MAX_PLAYER_IN_ROOM;i++)
    joinInfo[i].ParseByteStream(ref stream,ref start);
   gameCreateTime.ParseByteStream(ref stream,ref start);
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref matchingStartId);
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref matchScale);
   CONVERT_DATA.StreamToChar(ref stream,ref start,ref hostLoginId,LIMIT_SIZE.LOGIN_ID+1);
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 /// <summary>
 /// Allocates every nested object and each join slot before any parse, so ParseByteStream needs no
 /// null checks.
 /// </summary>
 public sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN(AsyncSocketErrorEventHandler handler)
 {
  roomInfo = new ROOM_INFO_V2();
  myObserverInfo = new OBSERVERJOIN_INFO();
  // The array length and the slots filled come from the same ROOM.MAX_PLAYER_IN_ROOM that the
  // parse loop uses; if the two drift apart the loop indexes past the array.
  joinInfo = new JOIN_INFO[ROOM.MAX_PLAYER_IN_ROOM];
  for(int i=0;i<ROOM.MAX_PLAYER_IN_ROOM;i++)
   joinInfo[i] = new JOIN_INFO();
  gameCreateTime = new DBTIMESTAMP();
  hostLoginId = new char[LIMIT_SIZE.LOGIN_ID+1];
  System.Array.Clear(hostLoginId,0,LIMIT_SIZE.LOGIN_ID+1);
  OnError += handler;
 }
}


//커스텀 경기매칭중 매치매이킹 시작요청
public class sGAME_REQ_CUSTOM_MATCH_START_MATCHING : AsyncSocketClass
{
 /// <summary>
 /// No body: start stays 0, and Send is given a zero length with the matchmaking-start protocol id.
 /// </summary>
 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_START_MATCHING,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_START_MATCHING, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_START_MATCHING(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


//커스텀 경기매칭중 매치매이킹 시작응답
public class sGAME_ANS_CUSTOM_MATCH_START_MATCHING :AsyncSocketClass
{
 public byte ack; 
 public ushort err;

 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_START_MATCHING,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 public sGAME_ANS_CUSTOM_MATCH_START_MATCHING(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}



//커스텀 경기모두가 레디후 서버에서 모두에게 매치매이킹 시작을 대라고
public class sGAME_NOT_CUSTOM_MATCH_START_MATCHING : AsyncSocketClass
{
 /// <summary>
 /// The notice carries no fields, and the stream is not read; receiving it and calling this method
 /// is the whole effect.
 /// </summary>
 public void ParseByteStream(ref byte[] stream)
 {
  try
  {
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_NOT_MATCH_START_MATCHING,e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_NOT_CUSTOM_MATCH_START_MATCHING(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}

// 서버에서 클라로 토너먼트 , 채팅방, 경기방 번호를 보낸다.
public class sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE : AsyncSocketClass
{
 /// <summary>
 /// Unlike the ANS replies, this notice has no ack or err; its body starts directly with
 /// Tournament_Index.
 /// </summary>
 public ushort Tournament_Index;
 public int channelIndex;
 public int roomIndex;
 public bool observerType;


 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   // Read in the order ushort, int, int, bool. Swapping any two reads would put bytes into the
   // wrong fields without raising an error whenever the lengths still fit.
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref Tournament_Index); 
   CONVERT_DATA.StreamToInt(ref stream,ref start,ref channelIndex); 
   CONVERT_DATA.StreamToInt(ref stream,ref start,ref roomIndex); 
   CONVERT_DATA.StreamToBool(ref stream,ref start,ref observerType); 
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_NOT_MATCH_MATCHING_COMPLETE,e.ToString(),e);
   ErrorOccured(args);
  }
 }
 /// <summary>
 /// Only the handler needs setting up, since every field here is a value type with a default of 0
 /// or false.
 /// </summary>
 public sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}

//커스텀 경기방 재입장(커스텀 경기방 다시 접속(상태에 따라 다르다)
public class sGAME_REQ_CUSTOM_MATCH_ROOM_JOIN : AsyncSocketClass
{
 public short roomIndex;

 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   // roomIndex, written as a short, is the whole request body.
   CONVERT_DATA.ShortToStream(ref stream,ref start,roomIndex);
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_ROOM_JOIN,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_ROOM_JOIN, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_ROOM_JOIN(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


//커스텀 경기방 재입장(커스텀 경기방 다시 접속(상태에 따라 다르다));
public class sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN :AsyncSocketClass
{
 public byte ack; 
 public ushort err;
 public ROOM_INFO_V2 roomInfo;
 public JOIN_INFO joinInfo;
 public DBTIMESTAMP gameCreateTime;
 public byte matchingStartId;
 public byte matchScale;

 /// <summary>
 /// Reads the same leading fields as the anteroom replies but stops after matchScale with no host
 /// login id, so any bytes after it are ignored.
 /// </summary>
 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
   roomInfo.ParseByteStream(ref stream,ref start);
   joinInfo.ParseByteStream(ref stream,ref start);
   gameCreateTime.ParseByteStream(ref stream,ref start);
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref matchingStartId);
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref matchScale);
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_ROOM_JOIN,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 /// <summary>
 /// No char array is allocated because this reply has no host login id to fill.
 /// </summary>
 public sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN(AsyncSocketErrorEventHandler handler)
 {
  roomInfo = new ROOM_INFO_V2();
  joinInfo = new JOIN_INFO();
  gameCreateTime = new DBTIMESTAMP();

  OnError += handler;
 }
}


//커스텀 경기결과리스트
public class sGAME_REQ_CUSTOM_MATCH_FINISH_LIST : AsyncSocketClass
{ 
 /// <summary>
 /// Another request with no body: start stays 0 and only the protocol id goes with it.
 /// </summary>
 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_FINISH_LIST,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_FINISH_LIST, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_FINISH_LIST(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


//커스텀 경기결과리스트
public class sGAME_ANS_CUSTOM_MATCH_FINISH_LIST :AsyncSocketClass
{ 
 public byte ack;
 public ushort err;
 public int gameCount;
 public CUSTOM_MATCH_INFO[] matchGameList;

 /// <summary>
 /// Same layout as the custom match list reply: ack, err, gameCount, then 22 CUSTOM_MATCH_INFO
 /// slots read in order, with gameCount again not bounding the loop.
 /// </summary>
 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
   CONVERT_DATA.StreamToInt(ref stream,ref start,ref gameCount);
   for(int i=0;i<22;i++)
   {
    matchGameList[i].ParseByteStream(ref stream, ref start);
   }
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_FINISH_LIST,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 public sGAME_ANS_CUSTOM_MATCH_FINISH_LIST(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;

  // 22 slots created up front, the same count the parse loop walks.
  matchGameList = new CUSTOM_MATCH_INFO[22];

  for(int i=0;i<22;i++)
  {
   matchGameList[i] = new CUSTOM_MATCH_INFO();
  }
 }
}

//개인 랭킹요청
public class sGAME_REQ_CUSTOM_MATCH_RANKING : AsyncSocketClass
{
 /// <summary>
 /// matchUniqueId is the whole body, written as an int.
 /// </summary>
 public int matchUniqueId;

 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   CONVERT_DATA.IntToStream(ref stream,ref start,matchUniqueId);
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_RANKING,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_RANKING, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_RANKING(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


//개인 랭킹응답
public class sGAME_ANS_CUSTOM_MATCH_RANKING :AsyncSocketClass
{
 public byte ack;
 public ushort err;
 public CUSTOM_MATCH_RANK[] customMatchRankTop100;
 public CUSTOM_MATCH_PERSONAL_CACHE myRank;

 /// <summary>
 /// Parses ack and err, then exactly 100 rank entries, then myRank.
 /// </summary>
 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
   // myRank starts only after all 100 entries have used their bytes, so this 100 must match the
   // array size in the constructor and the entries on the wire.
   for(int i=0;i<100;i++)
   {
    customMatchRankTop100[i].ParseByteStream(ref stream, ref start);
   }
   myRank.ParseByteStream(ref stream,ref start);
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_RANKING,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 public sGAME_ANS_CUSTOM_MATCH_RANKING(AsyncSocketErrorEventHandler handler)
 {
  // 100 rank slots plus one personal entry are created before any parse, so each ParseByteStream
  // call has an object to fill.
  customMatchRankTop100 = new CUSTOM_MATCH_RANK[100];
  for(int i=0;i<100;i++)
   customMatchRankTop100[i] = new CUSTOM_MATCH_RANK();
  myRank = new CUSTOM_MATCH_PERSONAL_CACHE();
  OnError += handler;
 }
}

//길드 랭킹요청
public class sGAME_REQ_CUSTOM_MATCH_RANKING_GUILD : AsyncSocketClass
{
 /// <summary>
 /// matchUniqueId is the whole body, written as an int, as in the personal ranking request.
 /// </summary>
 public int matchUniqueId;

 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   CONVERT_DATA.IntToStream(ref stream,ref start,matchUniqueId);
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_RANKING_GUILD,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_RANKING_GUILD, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_RANKING_GUILD(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}

//길드 랭킹응답
public class sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD : AsyncSocketClass
{
 public byte ack;
 public ushort err;
 public CUSTOM_MATCH_RANK_GUILD[] customMatchRankTop100;
 public CUSTOM_MATCH_PERSONAL_CACHE_GUILD myRank;

 /// <summary>
 /// Same shape as the personal ranking reply but with guild entry types: ack, err, 100 entries,
 /// then myRank.
 /// </summary>
 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
   for(int i=0;i<100;i++)
   {
    customMatchRankTop100[i].ParseByteStream(ref stream, ref start);
   }
   myRank.ParseByteStream(ref stream,ref start);
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_RANKING_GUILD,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 public sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD(AsyncSocketErrorEventHandler handler)
 {
  // 100 guild rank slots, matching the parse loop, plus the guild personal entry.
  customMatchRankTop100 = new CUSTOM_MATCH_RANK_GUILD[100];
  for(int i=0;i<100;i++)
   customMatchRankTop100[i] = new CUSTOM_MATCH_RANK_GUILD();
  myRank = new CUSTOM_MATCH_PERSONAL_CACHE_GUILD();
  OnError += handler;
 }
}


//커스텀 경기회원들의 로비입장
public class sGAME_REQ_CUSTOM_MATCH_LOBBY_ENTER : AsyncSocketClass
{
 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   // start is still 0, so Send gets a zero-length body under the lobby-enter protocol id.
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_LOBBY_ENTER,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_LOBBY_ENTER, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_LOBBY_ENTER(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


//커스텀 경기회원들의 로비입장
public class sGAME_ANS_CUSTOM_MATCH_LOBBY_ENTER :AsyncSocketClass
{
 public byte ack; 
 public ushort err;

 /// <summary>
 /// Reads ack and err only; this reply carries no payload after them.
 /// </summary>
 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_LOBBY_ENTER,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 public sGAME_ANS_CUSTOM_MATCH_LOBBY_ENTER(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


//커스텀 경기회원들의 로비레프트
public class sGAME_REQ_CUSTOM_MATCH_LOBBY_LEAVE : AsyncSocketClass
{
 public void MakeByteStream(CClient client)
 {
  const int _nULDataSize = 10 * 1024;
  byte[] stream = new byte[_nULDataSize];
  int start = 0;
  System.Array.Clear(stream,0,_nULDataSize);
  try
  {
   // start is still 0, so Send gets a zero-length body under the lobby-leave protocol id.
   if(client.Send((int)eSERVER_TYPE.SERVER_GAME,start,PROTOCOL.GAME_REQ_CUSTOM_MATCH_LOBBY_LEAVE,stream) == false)
    throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);

  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_CUSTOM_MATCH_LOBBY_LEAVE, e.ToString(),e);
   ErrorOccured(args);
  }
 }
 public sGAME_REQ_CUSTOM_MATCH_LOBBY_LEAVE(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}


//커스텀 경기회원들의 로비레프트
public class sGAME_ANS_CUSTOM_MATCH_LOBBY_LEAVE :AsyncSocketClass
{
 public byte ack; 
 public ushort err;

 /// <summary>
 /// Reads ack and err only, in the same order as every other ANS reply here.
 /// </summary>
 public void ParseByteStream(ref byte[] stream)
 {
  int start = 0;
  try
  {
   CONVERT_DATA.StreamToByte(ref stream,ref start,ref ack);
   CONVERT_DATA.StreamToUShort(ref stream,ref start,ref err);
  }
  catch(System.Exception e)
  {
   AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CUSTOM_MATCH_LOBBY_LEAVE,e.ToString(),e);
   ErrorOccured(args);
  }
 }

 public sGAME_ANS_CUSTOM_MATCH_LOBBY_LEAVE(AsyncSocketErrorEventHandler handler)
 {
  OnError += handler;
 }
}
}
