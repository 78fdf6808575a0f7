/*
 * Mailbox entry built from one of three server mail records: a short listing entry, a full
 * received mail, or a sent mail. The constructors copy ids, type, read flag, storage period and
 * dates, converting timestamps through TimeManager. For shop-bundle attachments they keep the
 * goods id in ShopId and replace the attachment's item id with the goods' item id. DateStr,
 * DeleteDateStr and GetStrPostType turn the fields into localized text.
 */
using System;
using gs;
using NetMessage;
using eATTACH_TYPE = NetMessage.eATTACH_ITEM_TYPE;

public class Post
{

    public double PostID;               //우편 ID mail_id
    public byte PostType;               //우편 타입 mail_type
    public long Uid;                    //SEND 아이디 send_hub_unique_id
    public string SendUserNick;         //SEND USER 닉네임 send_nickname
    public string Content;              //우편내용 content
    public byte IsRead;                 //유무 read
    public int RemainDate;              //보관기간 store_period
    public DateTime SendDate;
    public DateTime DeleteDate;         //소멸날짜 delete_date

    public byte Attach;
    public ATTACHITEMINFO AttachItemInfo;

    public int ShopId;

    /// <summary>
    /// The listing record has no sender or text, so those stay empty and there is no attachment
    /// info.
    /// </summary>
    public Post(TINYMAILINFO mailInfo)
    {
        PostID = mailInfo.mailUniqueId;
        PostType = mailInfo.mailType;
        Uid = 0;
        SendUserNick = string.Empty;
        Content = string.Empty;
        IsRead = mailInfo.read;
        RemainDate = mailInfo.storePeriod;
        SendDate = Singleton<TimeManager>.Instance.SetTime(mailInfo.sendDate);
        DeleteDate = Singleton<TimeManager>.Instance.SetTime(mailInfo.validDate);
        Attach = mailInfo.attach;
        AttachItemInfo = null;
    }

    public Post(CACHEMAILINFO mailInfo)
    {
        PostID = mailInfo.mailUniqueId;
        PostType = mailInfo.mailType;
        Uid = mailInfo.sendHubUniqueId;
        SendUserNick = new string(mailInfo.loginId);
        // Sender and content arrive as char arrays and are turned into strings.
        Content = new string(mailInfo.content);
        IsRead = mailInfo.read;
        RemainDate = mailInfo.storePeriod;
        SendDate = Singleton<TimeManager>.Instance.SetTime(mailInfo.sendDate);
        DeleteDate = Singleton<TimeManager>.Instance.SetTime(mailInfo.validDate);
        Attach = mailInfo.recvAttach;
        AttachItemInfo = mailInfo.attachItemInfo;

        // For shop bundles, ShopId keeps the goods id and itemId becomes the goods' item id when
        // GoodsManager knows the goods; otherwise itemId stays the goods id.
        if (mailInfo.attachItemInfo.attachType == (byte)eATTACH_TYPE.COMBINE_SHOP)
        {
            ShopId = mailInfo.attachItemInfo.itemId;
            if (Singleton<GoodsManager>.Instance.GetGoods(mailInfo.attachItemInfo.itemId) != null)
                AttachItemInfo.itemId = (ushort)Singleton<GoodsManager>.Instance.GetGoods(mailInfo.attachItemInfo.itemId).m_iItemID;
        }   
    }

    /// <summary>
    /// Sent mail: Uid and the nickname name the recipient, type is 0, it counts as read and the
    /// delete date is zero ticks.
    /// </summary>
    public Post(SENDMAILINFO mailInfo)
    {
        PostID = mailInfo.mailUniqueId;
        PostType = 0;
        Uid = mailInfo.recvHubUniqueId;
        SendUserNick = new string(mailInfo.recvLoginId);
        Content = new string(mailInfo.content);
        IsRead = 1;
        RemainDate = 0;
        SendDate = Singleton<TimeManager>.Instance.SetTime(mailInfo.sendDate);
        DeleteDate = new DateTime(0);
        AttachItemInfo = null;

        if (AttachItemInfo == null)
            Attach = 1;
        else
            Attach = 0;

        if (mailInfo.attachItemInfo.attachType == (byte)eATTACH_TYPE.COMBINE_SHOP)
        {
            ShopId = mailInfo.attachItemInfo.itemId;
            AttachItemInfo = mailInfo.attachItemInfo;
            if(Singleton<GoodsManager>.Instance.GetGoods(mailInfo.attachItemInfo.itemId) != null)
                AttachItemInfo.itemId =  (ushort)Singleton<GoodsManager>.Instance.GetGoods( mailInfo.attachItemInfo.itemId).m_iItemID; 
        }
    }

    public string DateStr
    { 
        get
        {
			// Fills the localized template with the send date's year, month and day.
			return String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_Mail_Date", false), SendDate.Year, SendDate.Month, SendDate.Day); 
        }
    }

    public string DeleteDateStr
    {
        get
        {
            // Shows the largest fitting unit: under 60 minutes gives minutes, under 24 hours gives
            // hours (90 minutes shows 1), otherwise whole days (3 days 5 hours shows 3).
            TimeSpan timeSpan = Singleton<TimeManager>.Instance.GetRemainTime (DeleteDate);
            string date = "";
            if (timeSpan.TotalMinutes < 60)
            {
				date = String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_Mail_Left_3", false), timeSpan.Minutes);
            }
            else if (timeSpan.TotalHours < 24)
            {
				date = String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_Mail_Left_2", false), timeSpan.Hours);
            }
            else
            {
				date = String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_Mail_Left_1", false), timeSpan.Days);
            }
            return date;
        }
    }

    /// <summary>
    /// Replaces only the delete date, which changes what DeleteDateStr shows.
    /// </summary>
    public void ResetValidDate(NetMessage.DBTIMESTAMP validDate)
    {
        DeleteDate = Singleton<TimeManager>.Instance.SetTime(validDate);
    }
    public string GetStrPostType()
    {
		// Type codes: 0 normal, 1 gift, 2 system, 3 level up, 4 friend invite, 6 match challenge;
		// any other value, such as 5, keeps the normal text set here.
		string type = Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_From_Normal", false);
        if (PostType == 0)
        {
			type = Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_From_Normal", false);
        }
        else if (PostType == 2)
        {
			type = Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_From_System", false);
        }
        else if (PostType == 3)
        {
			type = Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_From_Levelup", false);
        }
        else if (PostType == 1)
        {
			type = Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_From_Gift", false);
        }
        else if (PostType == 4)
        {
			type = Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_From_FriendInvite", false);
        }
        else if (PostType == 6)
        {
			type = Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_From_MatchChallenge", false);
        }

        return type;
    }

}
