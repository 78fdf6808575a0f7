/*
 * Checks two rules of Post built from mail records: the sender label picked by mail type, read
 * from a small text script parsed into the shared LocalizedMgr singleton, and where a
 * combined-shop attachment's goods id is kept.
 */
using System.Collections.Generic;
using NetMessage;
using Xunit;

namespace Game.Tests.Social
{
    /// <summary>
    /// In the Social collection, so parsing its own label script into the shared LocalizedMgr never
    /// runs alongside the other social tests.
    /// </summary>
    [Collection("Social")]
    public class MailTests
    {
        /// <summary>
        /// Only the id and type are set; every other field keeps its default.
        /// </summary>
        static Post TinyPost(long id, byte type)
        {
            TINYMAILINFO info = new TINYMAILINFO();
            info.mailUniqueId = id;
            info.mailType = type;
            return new Post(info);
        }

        // Rule: the sender label follows the mail type; unlisted types, such as 5, read as normal mail.
        [Fact]
        public void MailTypeFiveFallsBackToTheNormalSenderLabel()
        {
            // Every language attribute holds the key's suffix, so each label reads the same
            // whatever language is active.
            string row = "<LocalizedText KEY=\"Mailbox_From_{0}\" KOR=\"{0}\" ENG=\"{0}\" JPN=\"{0}\" GER=\"{0}\" FRN=\"{0}\" ZHCN=\"{0}\" ZHTW=\"{0}\"/>";
            TestData.UseScripts("mail_labels", "<db><LocalizedTextSet>" + string.Format(row, "System") + string.Format(row, "Gift")
                + string.Format(row, "Normal") + "</LocalizedTextSet></db>");
            // Must come before GetStrPostType, which looks the labels up through LocalizedMgr.
            Singleton<LocalizedMgr>.Instance.ParseNew("GAMEDATA/mail_labels");
            Assert.Equal("System", TinyPost(1, 2).GetStrPostType());
            Assert.Equal("Gift", TinyPost(1, 1).GetStrPostType());
            // No row covers type 5, so it shows the Normal text.
            Assert.Equal("Normal", TinyPost(1, 5).GetStrPostType());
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
            // The goods id 60001 shows both as ShopId and as the item id.
            Assert.Equal(60001, post.ShopId);
            Assert.Equal(60001, post.AttachItemInfo.itemId);

            CACHEMAILINFO plain = new CACHEMAILINFO();
            plain.attachItemInfo.attachType = (byte)eATTACH_ITEM_TYPE.ATTACH_GP;
            plain.attachItemInfo.itemId = 7;
            Post gp = new Post(plain);
            // A GP attachment leaves ShopId at 0 and its item id 7 unchanged.
            Assert.Equal(0, gp.ShopId);
            Assert.Equal(7, gp.AttachItemInfo.itemId);
        }
    }
}
