/*
 * Public counters and flags kept between chance-shop actions; the class has no methods, so callers
 * read and write the fields directly.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;
using gs;
using ChanceShop;

public class ChanceActionMgr : Singleton<ChanceActionMgr>
{
    public bool _noiseAniEnable = false;
    public int _clickCostBtnindex;

    public int _recvItemCount = 0;
    public bool _viewRepeateBtn = false;
    public int _viewRepeateCount = 0;
}
