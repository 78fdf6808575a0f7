/*
 * Holds the parsed banners, the index of the one on show and the scroll control that shows them.
 * Update moves the control one page once the current banner's limit passes, and UI_BannerSet
 * reports settled pages back through ResetPage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class BannerManager : Singleton<BannerManager>
{
    protected List<BannerData> _listBanners = null;
    public List<BannerData> ListBanners {
        get { return _listBanners; }
    }

    protected int _nCureentIndex = -1;
    public int CurrentIndex {
        get { return _nCureentIndex; }
        set { _nCureentIndex = value; }
    }

    protected UI_BannerSet _scrollControl = null;
    public UI_BannerSet ScrollControl {
        get { return _scrollControl; }
        set
        {
            // The old control gets Destroy(false) before it is replaced, so only one is held at a
            // time.
            if (_scrollControl != null)
            {
                _scrollControl.Destroy(false);
                _scrollControl = null;
            }
            _scrollControl = value;
        }
    }

    private float currentTime;

    public void Update(float deltaTime)
    {
        // The starting index of -1 keeps rotation off until it is set to 0; ScrollControl must be
        // set by then, because Update calls it.
        if (CurrentIndex < 0)
            return;
        if (_listBanners == null || CurrentIndex >= _listBanners.Count)
            return;
        currentTime += deltaTime;
        // With _nLimitTime 5, once the time passes 5 the timer resets, the page moves and the
        // index goes from 0 to 1; on the last banner the index stays at the end.
        if (currentTime > _listBanners[CurrentIndex]._nLimitTime)
        {
            currentTime = 0;
            ScrollControl.LeftPageMove();
            CurrentIndex++;
            if (CurrentIndex >= _listBanners.Count)
            {
                CurrentIndex = _listBanners.Count - 1;
            }
        }
    }

    public void ResetPage(int currentIndex)
    {
        CurrentIndex = currentIndex;
        currentTime = 0;
    }

    public bool Parse(string strFile)
    {
        // The list is rebuilt from nothing, keeping only banners whose Parse returned true, and
        // the method always returns true.
        if (_listBanners != null)
        {
            _listBanners.Clear();
            _listBanners = null;
        }

        _listBanners = new List<BannerData>();

        XMLDoc doc = new XMLDoc(strFile, false);
        XmlNodeList nodeList = doc.SelectNodes("/db/Banner_Set/Banner_Info");

        foreach (XmlNode xn in nodeList)
        {
            BannerData kData = new BannerData();
            if (kData.Parse(xn))
                _listBanners.Add(kData);
        }
        return true;
    }
}
