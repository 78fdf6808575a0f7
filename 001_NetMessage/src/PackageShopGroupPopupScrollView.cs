/*
 * Adds one cell from prefab 0 for each PackageSet in the group with index mPackageIndex, passing
 * the set and its list position; each cell reads the set from data[0].
 */
using System.Collections.Generic;
using UnityEngine;

public class PackageShopGroupPopupScrollView : InfinityScrollViewController
{
	public int mPackageIndex = 0;

	public override void AddChild()
	{
		List<PackageSet> packageList = Singleton<PackageMananger>.Instance.GetPackageDetailGroupList( mPackageIndex);
		
		for (int i=0; i< packageList.Count ; i++)
		{
			m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, new object[] { packageList[i], i });
		}
	}
}
