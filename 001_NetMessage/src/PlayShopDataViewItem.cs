/*
 * Plain data for a shop view: an item entry marks where it sits (empty, equipped, inventory or
 * shop) and has an inventory slot of -1 until set, plus four float ability values.
 */
using gs;
using NetMessage;

public class PlayShopDataViewItem {
    public enum ePLAYSHOPITEMTYPE : int {
        ITEM_EMPTY = 0,
        ITEM_EQUIP,
        ITEM_INVEN,
        ITEM_SHOP,
        ITEM_NONE = ITEM_EMPTY,
    }
    public ePLAYSHOPITEMTYPE _eShopType;
    public int _nIndex;
    public int _nItemId;
    public short _shInvenIndex;
    public int _nCount;

    public GoodsBase _Goods;

    public PlayShopDataViewItem( )
    {
        _shInvenIndex = -1;
    }
}

public class PlayShopDataViewAbaility {
    public float _nDist;
    public float _nImpact;
    public float _nControl;
    public float _nBackSpin;
}
