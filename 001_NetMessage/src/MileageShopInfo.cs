/*
 * Reads one mileage shop entry from an XML element: shop id, purchase cap and a sale window whose
 * times are shifted back by UTC_OFFSET_KR hours. It also caches the in-app data of the goods with
 * the same id.
 */
using System;
using System.Xml;

public class MileageShopInfo
{
    public int          shopID;
    public int          maxCount;
    public DateTime     sDate;
    public DateTime     eDate;

    private InAppData   iaData;

    //한국 한정
    public int UTC_OFFSET_KR = 9;


    public MileageShopInfo()
    {
    }

    public InAppData GetInAppData
    {
        get
        {
            return iaData;
        }
    }
    public bool Parse(XmlElement kElement)
    {
        shopID      = Convert.ToInt32(kElement.GetAttribute("ShopID"));
        maxCount    = Convert.ToInt32(kElement.GetAttribute("Max_Count"));

          string settingStartDate  = kElement.GetAttribute("S_Date");
          string settingEndDate    = kElement.GetAttribute("E_Date");

            // An empty or unparsable date leaves zero ticks, so the shift is skipped and cannot
            // drop below the minimum date. A parsed 09:00 becomes 00:00.
            DateTime.TryParse(settingStartDate , out sDate);
            if (sDate.Ticks > 0)
            {
                sDate = sDate.Subtract(new TimeSpan(UTC_OFFSET_KR, 0, 0));
            }

            DateTime.TryParse(settingEndDate , out eDate);
            if (eDate.Ticks > 0)
            {
                eDate = eDate.Subtract(new TimeSpan(UTC_OFFSET_KR, 0, 0));
            }

        iaData = Singleton<GoodsManager>.Instance.GetGoods(shopID).GetInAppData;

        return true;
    }
}
