/*
 * Holds the client's login session: the parsed user and device ids, server endpoints, chat and
 * channel indexes, and fixed-size buffers for the session, auth and game keys and the login id.
 * Setters copy input into the private buffers, and getters return fresh copies so that callers
 * cannot change the stored bytes. InitLoginData runs from the constructor and at the start of
 * SetID. It zeroes the buffers and fbid but leaves uid, did, guestlogin, fbuid and the server
 * fields as they were.
 */
using System;
using System.Text;

public class LoginData : Singleton<LoginData>
{
    public long m_lNewAcqUID = 0;
    public long m_lOldAcqUID = 0;

    public string strAcqUID = string.Empty;
    public string gameserverDNS = string.Empty;      //game server ip
    public string m_strSessionKey = string.Empty;

    public int gameserverPort = 0;         //game server port
    public string chatserverDNS = string.Empty;      //chat server host name
    public int chatserverPort = 0;         //chat server port
    public int chatRoomIndex = 0;          //current chat room
    public int tempChatRoomIndex = 0;      //chat room asked for, until the move is answered
    public int channelIndex = 0;           //current game channel

    //============= HEADER
    public long uid = 0;         // 사용자 UID
    public long did = 0;         // 단말기 ID
    public byte guestlogin = 0;         // 게스트로 로그인했을지 ? 1 : 0
    public uint securityKey = 0;        // 보안 해쉬 키

    //auth -> game login 요청시 사용되는 key
    private byte[] session_key = new byte[64];

    //game -> login 요청시 사용되는 key
    private char[] loginId = new char[32];

    public long fbid = 0;           // 페이스북 아이디
    public long fbuid = 0;          // uid of the linked facebook account
    private byte[] auth_authKey = new byte[32];     // auth 서버 할당  KEY 정보
    private byte[] game_authKey = new byte[32];     // game 서버 할당  KEY 정보

    public LoginData()
    {
        InitLoginData();
    }

    public bool IsGuestLogin()
    {
        // Any non-zero byte counts as a guest login.
        return (0 < guestlogin) ? true : false;
    }

    public bool IsFacebookLogin()
    {
        return (0 == fbid) ? false : true;
    }

    public bool IsFacebookAuthrize()
    {
        return (0 == fbuid) ? false : true;
    }

    public void SetUID(string strID)
    {
        // A string that is not a whole number leaves uid at 0.
        long.TryParse(strID, out uid);
    }

    public void SetID(string strUID, string strDID, string strKey)
    {
        InitLoginData();

        long.TryParse(strUID, out uid);
        long.TryParse(strDID, out did);


        // Encoding.ASCII turns each non-ASCII character into '?'. A key longer than 64 bytes makes
        // BlockCopy throw, and a shorter key leaves the remaining bytes at the zeros written by
        // InitLoginData.
        byte[] keys = Encoding.ASCII.GetBytes(strKey);

        Buffer.BlockCopy(keys, 0, session_key, 0, keys.Length);

        m_strSessionKey = strKey;
    }

    public string GetLoginID()
    {
        return CUtilPlugin.Instance.MakeString(loginId);
    }

    public void GetLoginID(out char[] id)
    {
        id = new char[32];
        Array.Copy(loginId, 0, id, 0, 32);
    }

    public void SetLoginID(string strID)
    {
        Array.Clear(loginId, 0, 32);
        LogManager.Instance.Log("SetLoginID1[" + strID + "]");

        char[] loginIDs = strID.ToCharArray();

        // Characters past the 32nd are dropped. The buffer was cleared just before, so a shorter
        // id is followed by zeros.
        Array.Copy(loginIDs, 0, loginId, 0, Math.Min(loginIDs.Length, 32));

        LogManager.Instance.Log("SetLoginID2[" + CUtilPlugin.Instance.MakeString(loginId) + "]");
    }

    public void GetSessionKey(out byte[] key)
    {
        key = new byte[64];
        Buffer.BlockCopy(session_key, 0, key, 0, 64);
    }

    public void GetAuthKey(out byte[] key)
    {
        key = new byte[32];
        Buffer.BlockCopy(auth_authKey, 0, key, 0, 32);
    }

    public void SetAuthKey(byte[] key)
    {
        // Copies at most 32 bytes. Bytes beyond a shorter key keep their earlier values until
        // InitLoginData clears them.
        Buffer.BlockCopy(key, 0, auth_authKey, 0, Math.Min(32, key.Length));
    }

    public void GetGameKey(out byte[] key)
    {
        key = new byte[32];
        Buffer.BlockCopy(game_authKey, 0, key, 0, 32);
    }

    public void SetGameKey(byte[] key)
    {
        Buffer.BlockCopy(key, 0, game_authKey, 0, Math.Min(32, key.Length));
    }

    public void InitLoginData()
    {
        LogManager.Instance.Log("Init Temp Login Data");
        fbid = 0;

        Array.Clear(auth_authKey, 0, 32);
        Array.Clear(game_authKey, 0, 32);
        Array.Clear(session_key, 0, 64);
        Array.Clear(loginId, 0, 32);
    }
    //=================

    public void MakeDummyKey()
    {
        // Writes fixed values into the first four bytes of the session key and the auth key,
        // leaving all other bytes as they were.
        session_key[0] = 49;
        session_key[1] = 51;
        session_key[2] = 52;
        session_key[3] = 53;

        auth_authKey[0] = 100;
        auth_authKey[1] = 52;
        auth_authKey[2] = 54;
        auth_authKey[3] = 97;
    }
}
