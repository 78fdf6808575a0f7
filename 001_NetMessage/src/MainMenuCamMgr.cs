/*
 * Moves the main-menu camera between fixed spots (whole view, body, glove, head, shoe) and aims it
 * at the player character. Init reads each spot from named scene objects, choosing the iPad set or
 * the iPhone set. It then snaps to the main spot and sets the look-at point from the character
 * type. SetCamPos starts an eased move that the per-frame Update carries out, and SetCamPosInstant
 * jumps at once. A move is in progress exactly while _preCamKey differs from _curCamKey, and both
 * setters keep that rule.
 */
using UnityEngine;
using System.Collections.Generic;
using NetMessage;
using gs;
using System;

public class MainMenuCamMgr : Singleton<MainMenuCamMgr>
{
    public enum eCamPos
    {
        CAMPOS_NONE = -1,       // 없음
        CAMPOS_MAIN,            // 게임 전체        
        CAMPOS_BODY,            // 옷
        CAMPOS_GLOBE,           // 골프장갑, glove
        CAMPOS_HEAD,            // 골프모자, 캡
        CAMPOS_SHOE,            // 골프화
    }    

    protected eCamPos _preCamKey = eCamPos.CAMPOS_MAIN;         //이전 카메라 위치.
    protected eCamPos _curCamKey = eCamPos.CAMPOS_MAIN;         // 현재 카메라 index

    /// <summary>
    /// During a move this holds the last frame's camera position, which is the start of the next
    /// easing step.
    /// </summary>
    protected Vector3 _curCamPos = new Vector3(0f, 0f, 0f);                          // move camera
    protected Vector3 _vecCamLookat = new Vector3(0f, 0f, 0f);                       // look at position

    /// <summary>
    /// Filled only by Init. GetCurCamPos indexes it directly and throws KeyNotFoundException before
    /// Init; the other entry points check for the key first.
    /// </summary>
    protected Dictionary<eCamPos, Vector3> _dicCamPos = new Dictionary<eCamPos, Vector3>();

    protected float _curDelta = 0f;
    protected float _dot = 0f;
    float _constValue = -1f;     // look at camera

    private Vector3 dicVec;
    private float maxDist;

    public eCamPos CurCamType
    {
        get { return this._curCamKey; }
    }

    public eCamPos PreCamType
    {
        get { return this._preCamKey; }
    }

    bool _bMoveCam = false;             // 카메라 움직여주기

    public void Init()
    {
        camposDummy = new GameObject("init");
        LookatDummy = new GameObject("Lookat");

        Singleton<LogManager>.Instance.LogUnity("Name : " + SystemInfo.deviceName);
        Singleton<LogManager>.Instance.LogUnity("Model : " + SystemInfo.deviceModel);
        Singleton<LogManager>.Instance.LogUnity("Type : " + SystemInfo.deviceType);

        // Cleared first because Dictionary.Add throws on a repeated key, so Init can run again.
        // Each named scene object must exist, since its transform is read straight away.
        _dicCamPos.Clear();
        if (CUtil.Instance.IsIPad())
        {
            camposDummy = GameObject.Find("ipad_cam_position_main");
            _dicCamPos.Add(MainMenuCamMgr.eCamPos.CAMPOS_MAIN, camposDummy.transform.position);

            camposDummy = GameObject.Find("ipad_cam_position_body");
            _dicCamPos.Add(MainMenuCamMgr.eCamPos.CAMPOS_BODY, camposDummy.transform.position);

            camposDummy = GameObject.Find("ipad_cam_position_globe");
            _dicCamPos.Add(MainMenuCamMgr.eCamPos.CAMPOS_GLOBE, camposDummy.transform.position);

            camposDummy = GameObject.Find("ipad_cam_position_head");
            _dicCamPos.Add(MainMenuCamMgr.eCamPos.CAMPOS_HEAD, camposDummy.transform.position);

            camposDummy = GameObject.Find("ipad_cam_position_shoe");
            _dicCamPos.Add(MainMenuCamMgr.eCamPos.CAMPOS_SHOE, camposDummy.transform.position);
        }
        else
        {
            camposDummy = GameObject.Find("iphone_cam_position_main");
            _dicCamPos.Add(MainMenuCamMgr.eCamPos.CAMPOS_MAIN, camposDummy.transform.position);

            camposDummy = GameObject.Find("iphone_cam_position_body");
            _dicCamPos.Add(MainMenuCamMgr.eCamPos.CAMPOS_BODY, camposDummy.transform.position);

            camposDummy = GameObject.Find("iphone_cam_position_globe");
            _dicCamPos.Add(MainMenuCamMgr.eCamPos.CAMPOS_GLOBE, camposDummy.transform.position);

            camposDummy = GameObject.Find("iphone_cam_position_head");
            _dicCamPos.Add(MainMenuCamMgr.eCamPos.CAMPOS_HEAD, camposDummy.transform.position);

            camposDummy = GameObject.Find("iphone_cam_position_shoe");
            _dicCamPos.Add(MainMenuCamMgr.eCamPos.CAMPOS_SHOE, camposDummy.transform.position);
        }
        
        // The snap sets both keys to MAIN, so Update starts idle.
        SetCamPosInstant(eCamPos.CAMPOS_MAIN);
        SetLookAt(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType);
    }

    GameObject camposDummy;
    GameObject LookatDummy;
    public void SetLookAt(int charType)
    {
        // Character type 2 aims at the male body marker, and every other value aims at the female
        // one.
        if (charType == 2)
        {
            if (CUtil.Instance.IsIPad())
            {
                LookatDummy = GameObject.Find("ipad_look_male_body");
                _vecCamLookat = LookatDummy.transform.position;
            }
            else
            {
                LookatDummy = GameObject.Find("iphone_look_male_body");
                _vecCamLookat = LookatDummy.transform.position;
            }
        }
        else
        {
            if (CUtil.Instance.IsIPad())
            {
                LookatDummy = GameObject.Find("ipad_look_female_body");
                _vecCamLookat = LookatDummy.transform.position;
            }
            else
            {
                LookatDummy = GameObject.Find("iphone_look_female_body");
                _vecCamLookat = LookatDummy.transform.position;
            }
        }
        CameraManager.Instance.LookAtPos(_vecCamLookat);
    }

    public void Update(float deltaTime)
    {
        if (_preCamKey == _curCamKey)
            return;

        // At 0.7 per second the progress reaches 1 after about 1.43 seconds, or roughly 86 frames
        // at 60 frames per second.
        _curDelta += deltaTime * 0.7f;
        // On finishing, the keys are made equal so the next Update returns early. The position is
        // set to the target before the easing below runs with progress 0.
        if (_curDelta > 1.0f)
        {
            _curDelta = 0f;
            _preCamKey = _curCamKey;
            _curCamPos = _dicCamPos[_curCamKey];
        }

        // The start is _curCamPos, which is replaced every frame, so each step eases from the
        // previous frame's position rather than from the original start.
        float x = ActionType.Instance.ActionFunc((int)ConstInGame.eCurve.SINCURVE)(_curCamPos.x, _dicCamPos[_curCamKey].x, _curDelta);
        float y = ActionType.Instance.ActionFunc((int)ConstInGame.eCurve.SINCURVE)(_curCamPos.y, _dicCamPos[_curCamKey].y, _curDelta);
        float z = ActionType.Instance.ActionFunc((int)ConstInGame.eCurve.SINCURVE)(_curCamPos.z, _dicCamPos[_curCamKey].z, _curDelta);

        _curCamPos = new Vector3(x, y, z);
        CameraManager.Instance.MovePos(_curCamPos);
    }

    // camerapos 알아오기
    public Vector3 GetCamPos(eCamPos camposKey)
    {
        // Unknown keys, including CAMPOS_NONE, give the zero vector instead of throwing.
        if (_dicCamPos.ContainsKey(camposKey))
            return _dicCamPos[camposKey];
        
        return new Vector3(0, 0, 0);
    }

    public Vector3 GetCurCamPos()
    {
        return _dicCamPos[CurCamType];
    }

    //camerapos 즉시 이동
    public void SetCamPosInstant(eCamPos camposKey)
    {
        if (_dicCamPos.ContainsKey(camposKey) == false)
            return;

        if (_dicCamPos[camposKey].Equals(null))
        {
            string strPosKey = string.Empty;
            XMLUtil.EnumToString<eCamPos>((int)camposKey, ref strPosKey, "CAMPOS_");
            Singleton<LogManager>.Instance.LogCrash(" _dicCamPos total[" + _dicCamPos.Count + "] : " + strPosKey + " is null!");
            return;
        }

        CameraManager.Instance.MovePos(_dicCamPos[camposKey]);

        // Setting both keys to the same spot ends any move in progress, because Update then
        // returns early.
        _curCamKey = camposKey;
        _preCamKey = camposKey;
    }

    public void SetCamPos(eCamPos camposKey)
    {
        if (_dicCamPos.ContainsKey(camposKey) == false)
            return;

        // Asking for the current target again does nothing, so a running move is not restarted.
        if (_curCamKey == camposKey)
            return;

        // The move starts from where the camera actually is, which may be partway through an
        // earlier move, so retargeting starts from there instead of jumping.
        _curCamPos = CameraManager.Instance.MainCam.transform.position;
        _preCamKey = _curCamKey;
        _curCamKey = camposKey;        
        
        // 카메라 회전각 내적.
        _dot = Vector3.Dot(_dicCamPos[_curCamKey], _curCamPos);        
        maxDist = Vector3.Distance(_curCamPos, _dicCamPos[_curCamKey]);
        Singleton<LogManager>.Instance.LogUnity("camdist : " + maxDist);
        dicVec = (_dicCamPos[_curCamKey] - _curCamPos);
        dicVec = dicVec.normalized;
        _constValue = maxDist * 5f;

        _curDelta = 0f;
    }

    public void SetCamPosInLocker(NetMessage.eEQ_FASHION_TYPE fashionType)
    {
        if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_EMAIL)
            return;

        // 로비씬이 아닐때는 모두 main화면이라고 가정.
        if (CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAMESTATE_MAINMENU)
        {
            // Outside the main menu the camera jumps to the main spot without changing _curCamKey
            // or _preCamKey, so a later SetCamPos still compares against the old key.
            CameraManager.Instance.MovePos(Singleton<MainMenuCamMgr>.Instance.GetCamPos(eCamPos.CAMPOS_MAIN));
            SetLookAt(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType);
            return;
        }

        // Hat and visor share the head spot, and any other slot returns to the main spot.
        switch (fashionType)
        {
            case eEQ_FASHION_TYPE.BODY: //옷
                SetCamPos(eCamPos.CAMPOS_BODY);
                break;
            case eEQ_FASHION_TYPE.GLOVE: //장갑
                SetCamPos(eCamPos.CAMPOS_GLOBE);
                break;
            case eEQ_FASHION_TYPE.HAT: //모자
            case eEQ_FASHION_TYPE.VISOR: //바이저/챙
                SetCamPos(eCamPos.CAMPOS_HEAD);
                break;
            case eEQ_FASHION_TYPE.SHOES: //신발
                SetCamPos(eCamPos.CAMPOS_SHOE);
                break;
            default:
                SetCamPos(eCamPos.CAMPOS_MAIN);
                break;
        }
    }
}
