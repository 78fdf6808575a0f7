/*
 * Queues popups and shows them one at a time in arrival order. Each PopupBase adds itself when
 * constructed; Dequeue runs the next one only in the title, hall, lobby or init state, and only
 * while the queue is not paused and Excute is true. A popup's Excute sets Excute false, blocking
 * dequeues until Confirm or onDestroy sets it back, after which Dequeue must be called again to
 * show the next one. _queEnd marks a finished queue and any Add clears it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using gs;

public class PopUpQueMgr : Singleton<PopUpQueMgr>
{
    /// <summary>
    /// Pause flag set by StopDequeue and cleared by RepeatDequeue or RemoveAll.
    /// </summary>
    protected bool _queStop = false;
    protected PopupBase _curPopupBox = null;
    protected Queue<PopupBase> _quePopup = new Queue<PopupBase>();
    /// <summary>
    /// False while a popup is on screen.
    /// </summary>
    protected bool _popupExcute = true;
    protected bool _queEnd = true;
    public PopUpQueMgr()
    {
    }

    public PopupBase CurPopup
    {
        get { return _curPopupBox; }
        set { _curPopupBox = value; }
    }

    public bool Excute
    {
        get { return _popupExcute; }
        set { _popupExcute = value; }
    }

    /// <summary>
    /// The same popup instance is queued at most once.
    /// </summary>
    public void Add(PopupBase control)
    {
        if (_quePopup.Contains(control))
        {
            return;
        }
        _quePopup.Enqueue(control);
        _queEnd = false;
    }

    public void Update()
    {
    }

    /// <summary>
    /// 팝업 큐 일시정지
    /// </summary>
    public void StopDequeue()
    {
        _queStop = true;
    }

    /// <summary>
    /// 팝업 큐 일시정지 해제
    /// </summary>
    public void RepeatDequeue()
    {
        _queStop = false;
        Dequeue();
    }

    /// <summary>
    /// 큐가 일시정지 되어있는지 확인 일시정지시 True
    /// </summary>
    public bool IsQueueStop()
    {
        return _queStop;
    }

    public void Dequeue() //Queue에서 PopupBase을 팍 빼온다.
    {
        //게임스테이트로 잡아준다
        if (CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.TITLE && CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.HALL &&
            CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.LOBBY && CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.INIT)
        {
            Singleton<LogManager>.Instance.LogUnity("Dequeue Failed - Current Game State : " + CEngine.Instance.GAMESTATE.ToString());
            return;
        }
        if (_quePopup.Count <= 0 || _popupExcute == false || _queStop == true)
        {
            Singleton<LogManager>.Instance.LogUnity("Deque Failed : " + _quePopup.Count + "/" + _popupExcute + "/" + _queStop);
            return;
        }

        // A null entry is skipped by dequeuing again at once.
        PopupBase pop = _quePopup.Dequeue();
        if (pop == null)
        {
            Dequeue();
            return;
        }
        pop.Excute();
        Singleton<LogManager>.Instance.LogUnity("Deque Success : " + _quePopup.Count + "/" + _popupExcute + "/" + _queStop);
    }

    public bool EmptyQueue()
    {
        return _quePopup.Count == 0 ? true : false;
    }

    public void EndQueue()
    {
        _queEnd = true;
    }

    public bool IsEndQueue()
    {
        return _queEnd;
    }

    /// <summary>
    /// Drops all waiting popups and resets the flags to their starting values; the popup on screen
    /// is left alone.
    /// </summary>
    public void RemoveAll()
    {
        if (_quePopup != null)
        {
            _quePopup.Clear();
        }
        _queStop = false;
        _popupExcute = true;
        _queEnd = true;
    }

    /// <summary>
    /// Destroys the popup on screen, if any, then tries to show the next one.
    /// </summary>
    public void DestoryCurpopup()
    {
        if (CurPopup != null)
        {
            CurPopup.DestroyCtrl(false);
        }
        Dequeue();
    }
}
