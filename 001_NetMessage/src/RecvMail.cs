/*
 * Keeps a received mail's sender nickname and text as strings, either built from a cached mail
 * record's char arrays, with the record still readable through MailInfo, or given directly.
 */
using UnityEngine;
using NetMessage;

public class RecvMail
{
    private string mNick;
    private string mContent;
    private CACHEMAILINFO mMailInfo;
    public int shopId;

    public RecvMail(CACHEMAILINFO mailInfo)
    {
        mMailInfo = mailInfo;
        mNick = new string(mailInfo.loginId);
        mContent = new string(mailInfo.content);
    }
    public RecvMail(string nickname, string content)
    {
        mNick = nickname;
        mContent = content;
    }

    public string NICK
    {
        get { return mNick; }
    }

    public string CONTENT
    {
        get { return mContent; }
    }

    public CACHEMAILINFO MailInfo
    {
        get { return mMailInfo; }
    }
}
