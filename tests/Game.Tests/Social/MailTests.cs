using System.Collections.Generic;
using NetMessage;
using Xunit;

namespace Game.Tests.Social
{
    [Collection("Social")]
    public class MailTests
    {
        static Post TinyPost(long id, byte type)
        {
            TINYMAILINFO info = new TINYMAILINFO();
            info.mailUniqueId = id;
            info.mailType = type;
            return new Post(info);
        }

        // Job 32: the mailbox answer sorts the box into the tabs; the tab shown keeps its page.
        [Fact]
        public void MailboxGoesToTheTabsAndTheShownTabKeepsItsPage()
        {
            PostManager mail = Singleton<PostManager>.Instance;
            mail.mPostBox = null;
            mail.mCurPage = 1;

            List<Post> posts = new List<Post>();
            for (int i = 0; i < 5; ++i)
                posts.Add(TinyPost(100 + i, (byte)eMAIL_TYPE.CASH_MAIL));
            posts.Add(TinyPost(200, (byte)eMAIL_TYPE.SYSTEM_MAIL));
            posts.Add(TinyPost(300, (byte)eMAIL_TYPE.NORMAL_MAIL));
            mail.SetMailBox(posts);

            // With no box open the reward tab is the current one: 5 mails, page 2 of 2 holds 2.
            Assert.Equal(5, mail.mCurTabAllPostCnt);
            Assert.Equal(2, mail.CurTabMaxPage());
            Assert.Equal("2/2", mail.GetPageString(UI_PostBox_UGUI.ePostBoxTabType.Reward));
            Assert.Equal(new double[] { 103, 104 }, mail.mRewardPostList.ConvertAll(p => p.PostID).ToArray());
            Assert.Single(mail.mSystemPostList);
            Assert.Single(mail.mGeneralReceivePostList);

            // A page past the end after deletes steps back to the last page.
            mail.mCurTabAllPostCnt = 3;
            Assert.Equal(0, mail.DeleteMailPageCheck());
        }

        // Rule: the sender label follows the mail type; unlisted types, such as 5, read as normal mail.
        [Fact]
        public void MailTypeFiveFallsBackToTheNormalSenderLabel()
        {
            LocalizedMgr text = Singleton<LocalizedMgr>.Instance;
            Assert.Equal(text.GetLocalText("Mailbox_From_System", false), TinyPost(1, 2).GetStrPostType());
            Assert.Equal(text.GetLocalText("Mailbox_From_Gift", false), TinyPost(1, 1).GetStrPostType());
            Assert.Equal(text.GetLocalText("Mailbox_From_Normal", false), TinyPost(1, 5).GetStrPostType());
        }

        // Rule: a combined-shop attachment keeps the goods id in ShopId; with no such goods the item
        // id stays the goods id.
        [Fact]
        public void CombinedShopAttachmentKeepsTheGoodsId()
        {
            CACHEMAILINFO info = new CACHEMAILINFO();
            info.attachItemInfo.attachType = (byte)eATTACH_ITEM_TYPE.COMBINE_SHOP;
            info.attachItemInfo.itemId = 60001;
            Post post = new Post(info);
            Assert.Equal(60001, post.ShopId);
            Assert.Equal(60001, post.AttachItemInfo.itemId);

            CACHEMAILINFO plain = new CACHEMAILINFO();
            plain.attachItemInfo.attachType = (byte)eATTACH_ITEM_TYPE.ATTACH_GP;
            plain.attachItemInfo.itemId = 7;
            Post gp = new Post(plain);
            Assert.Equal(0, gp.ShopId);
            Assert.Equal(7, gp.AttachItemInfo.itemId);
        }
    }
}
