/*
 * Parses one XML element into lists of shop ids and exception item ids for clubs, bags, pins and
 * balls, plus a best shop id. Each list attribute goes through SetShopIds, which turns
 * comma-separated text into ints.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;

public class PlayShopDataBase
{
	public int						_nBestShopId;

	public List<int>				_listClubShopId = new List<int>();
	public List<int>				_listClubBagShopId = new List<int>();
	public List<int>				_listPinShopId = new List<int>();
	public List<int>				_listBallShopId = new List<int>();

	// 지정에서 예외로 만들 아이템 (지정에서는 보이게 하고 사용을 못하게 하고 싶을 때 사용)
	public List<int>				_listExceptionClubItemId = new List<int>();
	public List<int>				_listExceptionClubBagItemId = new List<int>();
	public List<int>				_listExceptionPinItemId = new List<int>();
	public List<int>				_listExceptionBallItemId = new List<int>();

	
	public virtual bool Parse(XmlNode xn) 
	{
		XmlElement xe = xn as XmlElement;

		string strClubShopId = xe.GetAttribute("Club_Shop_ID");
		SetShopIds(strClubShopId, out _listClubShopId);

		string strClubBagShopId = xe.GetAttribute("ClubBag_Shop_ID");
		SetShopIds(strClubBagShopId, out _listClubBagShopId);

		string strPinShopId = xe.GetAttribute("Pin_Shop_ID");
		SetShopIds(strPinShopId, out _listPinShopId);

		string strBallShopId = xe.GetAttribute("Ball_Shop_ID");
		SetShopIds(strBallShopId, out _listBallShopId);


		// 예외 처리

		string strClubShopItemId = xe.GetAttribute("Club_Item_ID");
		SetShopIds(strClubShopItemId, out _listExceptionClubItemId);
		
		string strClubBagShopItemId = xe.GetAttribute("ClubBag_Item_ID");
		SetShopIds(strClubBagShopItemId, out _listExceptionClubBagItemId);
		
		string strPinShopItemId = xe.GetAttribute("Pin_Item_ID");
		SetShopIds(strPinShopItemId, out _listExceptionPinItemId);
		
		string strBallShopItemId = xe.GetAttribute("Ball_Item_ID");
		SetShopIds(strBallShopItemId, out _listExceptionBallItemId);

		// A missing or bad Best_Shop_ID leaves 0; Parse returns true in every case.
		int.TryParse(xe.GetAttribute("Best_Shop_ID"), out _nBestShopId);

		

		return true;
	}

	public void SetShopIds(string strIds, out List<int> listGetShopIds)
	{
		// A missing attribute is an empty string, and Split gives one empty entry for it, so the
		// list becomes [0] rather than empty.
		string[] arrShopIds = strIds.Split(',');

		// The out parameter replaces the field with a new list, so references taken to the old
		// list no longer see the values.
		listGetShopIds = new List<int>();
		
		for (int i = 0; i < arrShopIds.Length; i++)
		{
			int recvShopId = 0;
			
			// Bad entries become 0 instead of being skipped: "12, 34,x" gives [12, 34, 0], since
			// int.TryParse accepts the leading space.
			int.TryParse(arrShopIds[i], out recvShopId);
			
			listGetShopIds.Add(recvShopId);
		}
	}
}
