/*
 * Keeps the local player's lobby and shop display objects: one avatar and one golf bag holding
 * club models. ShowAvatar rebuilds the avatar when the character type changes and otherwise
 * re-dresses it, writing hair and face into the first two fashion slots. ShowClub and its wrappers
 * tear down the previous bag, load bag, enchant-effect and club prefabs with basic fallbacks, and
 * hang each club on a named dummy of the bag. Hide methods shift objects far along x instead of
 * destroying them, and Reset methods restore position, rotation and camera. Helpers turn ability
 * arrays into factors and percentages.
 */
using UnityEngine;
using NetMessage;
using System.Collections.Generic;

public class OutGameEntityManager : Singleton<OutGameEntityManager> {

    //아바타
    private CPlayerOutGame m_kAvatar = null;
    //업적에 쓰이는 골프 가방 리소스
    private GameObject m_kClubBag = null;
    /// <summary>
    /// Mesh number of the last club shown; it is set at the start of ShowClub and formatted into
    /// prefab and texture paths.
    /// </summary>
    int m_nClubMeshIndex = 1;
    /// <summary>
    /// Clubs attached in ShowClub, keyed by loop index cast to the club type. DestroyClub clears
    /// the map before each rebuild, which keeps Add from hitting an existing key.
    /// </summary>
    private Dictionary<eEQ_CLUB_TYPE,GameObject> m_dicClub = new Dictionary<eEQ_CLUB_TYPE,GameObject>();

    private GameObject m_kMaker = null;
    private GameObject m_kMakerParent = null;

    /// <summary>
    /// Fashion mesh and texture index arrays from the last ShowAvatar call, after slots 0 and 1
    /// were overwritten with hair and face values. They are the same array objects ShowAvatar
    /// worked on.
    /// </summary>
    public int[] m_iFashionIndex;
    public int[] m_iFashionTextureIndex;

    public GameObject ClubBag
    {
        get
        {
            return m_kClubBag;
        }
    }

    public CPlayerOutGame Avatar
    {
        get
        {
            return m_kAvatar;
        }
    }

    #region Destroy

    /// <summary>
    /// Destroys every registered club, empties the map, then destroys the bag and nulls the field
    /// so later Hide and Show calls see no bag.
    /// </summary>
    public void DestroyClub(){
    // Destroy
        Singleton<LogManager>.Instance.LogUnity("DestroyClub1");
        foreach(KeyValuePair<eEQ_CLUB_TYPE, GameObject> pair in m_dicClub)
        {
            if (null!=pair.Value.gameObject)
                Object.Destroy(pair.Value.gameObject);
        }

        Singleton<LogManager>.Instance.LogUnity("DestroyClub2");

        m_dicClub.Clear();

        Singleton<LogManager>.Instance.LogUnity("DestroyClub3");

        if (null != m_kClubBag && null != m_kClubBag.gameObject)
            Object.Destroy(m_kClubBag.gameObject);

        m_kClubBag = null;
    }

    // Destroy
    public void DestroyAvatar()
    {
        // Nulling the field after Destroy makes the next ShowAvatar call count as a type change
        // and build a new avatar.
        if (null != m_kAvatar && null != m_kAvatar.gameObject)
            Object.Destroy(m_kAvatar.gameObject);

        m_kAvatar = null;
    }

    /// <summary>
    /// Forwards frame time only while an avatar exists.
    /// </summary>
    public void UpdateTime(float deltatime)
    {
        if(null!=m_kAvatar)
            m_kAvatar.UpdateTime(deltatime);
    }

    #endregion

    #region Hide

    public void HideAvatar()
    {
        if (null != m_kAvatar && null != m_kAvatar.gameObject)
        {
            // Hiding moves the avatar 9999 units along its local x axis instead of disabling it;
            // ResetPositionAvatar undoes this by assigning an absolute position.
            m_kAvatar.transform.Translate(new Vector3(-9999, 0, 0));
        }
    }
    public void HideGolfBag()
    {
        // The bag is hidden the same way; nothing here moves it back, and ShowClub builds a new
        // one instead.
        if (null != m_kClubBag && null != m_kClubBag.gameObject)
            m_kClubBag.transform.Translate(new Vector3(-9999, 0, 0));
    }

    #endregion

    #region Reset

    public void ResetSettingAvatar()
    {
        // Reapplies face, skin and hair from the character-creation data only when the avatar's
        // type matches the player's current character type, then resets placement. m_kAvatar is
        // dereferenced without a null test, so an avatar must already exist.
        if (m_kAvatar.GetPlayerType() == CreateChar2Mgr.Instance.GetCharacterTypeFromArray(RoomManager.Instance.MyPlayer.m_MyInfo.charType))
        {
            Singleton<OutGameEntityManager>.Instance.SetFaceType(CreateChar2Mgr.Instance.createCharData.faceIdx);

            Singleton<OutGameEntityManager>.Instance.SetSkinColor(CreateChar2Mgr.Instance.createCharData.skinIdx);

            Singleton<OutGameEntityManager>.Instance.SetHairType(CreateChar2Mgr.Instance.createCharData.hairIdx, CreateChar2Mgr.Instance.createCharData.hairColorIdx);

            Singleton<OutGameEntityManager>.Instance.ResetPositionAvatar();
            Singleton<OutGameEntityManager>.Instance.ResetRotationAvatar();
        };
    }

    public void ResetPositionAvatar()
    {

        if (null != m_kAvatar && null != m_kAvatar.gameObject)
        {
            // Shop and box screens place the avatar at the shop position, with a body close-up
            // camera or the main camera on iPad. Every other state uses the lobby position for the
            // avatar's character type.
            if(CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_SHOP || CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_BOX)
            {
                m_kAvatar.transform.position = CreateChar2Mgr.Instance.mCurCreateChar.ShopPos;
                if(CUtil.Instance.IsIPad())
                    MainMenuCamMgr.Instance.SetCamPosInstant(MainMenuCamMgr.eCamPos.CAMPOS_MAIN);
                else
                    MainMenuCamMgr.Instance.SetCamPosInstant(MainMenuCamMgr.eCamPos.CAMPOS_BODY);
            }
            else
            {
                m_kAvatar.transform.position = CreateChar2Mgr.Instance.GetCharacterLobbyPos((gs.CHAR_TYPE)m_kAvatar.GetPlayerType());
                MainMenuCamMgr.Instance.SetCamPosInstant(MainMenuCamMgr.eCamPos.CAMPOS_MAIN);
            }
        }
    }
    public void ResetRotationAvatar()
    {
        if (null != m_kAvatar && null != m_kAvatar.gameObject)
        {
            // Faces the avatar back along z, then turns it -14.2 degrees about its own y axis, a
            // net yaw of 165.8 degrees.
            m_kAvatar.transform.rotation = Quaternion.Euler(0, 180, 0);
            m_kAvatar.transform.Rotate(0, -14.2f, 0);
        }
    }

    #endregion

    #region Show

    // Create
    public void ShowAvatar(int[] iFashionIndex = null, int[] iFashionTextureIndex = null)
    {
        // Takes character type and appearance from CreateChar2Mgr after SetCharidx selects the
        // player's character, then defers to the full overload.
        int itype = CreateChar2Mgr.Instance.GetCharacterTypeFromArray(RoomManager.Instance.MyPlayer.m_MyInfo.charType);
        CreateChar2Mgr.Instance.SetCharidx(RoomManager.Instance.MyPlayer.m_MyInfo.charType);

        int face = CreateChar2Mgr.Instance.createCharData.faceIdx;
        int hair = CreateChar2Mgr.Instance.createCharData.hairIdx;
        int hairclr = CreateChar2Mgr.Instance.createCharData.hairColorIdx;
        int skin = CreateChar2Mgr.Instance.createCharData.skinIdx;

        ShowAvatar(itype, iFashionIndex, iFashionTextureIndex, face, hair, hairclr, skin);
    }

    public void ShowAvatar(int charType,int[] iFashionIndex, int[] iFashionTextureIndex,int[] iBasebodyIndex)
    {
        // The base-body array is read as [0] face mesh, [1] skin colour, [2] hair mesh, [3] hair
        // texture, so it needs at least four entries.
        ShowAvatar(charType, iFashionIndex, iFashionTextureIndex, iBasebodyIndex[0], iBasebodyIndex[2],iBasebodyIndex[3],iBasebodyIndex[1]);
    }

    public void ShowAvatar(int charType, int[] iFashionIndex = null, int[] iFashionTextureIndex = null,int facemeshtype = -1,int hairmeshtype = -1,int hairtexturetype = -1,int skincolortype =-1)
    {
        // True when there is no avatar or its type differs. Only then is the avatar destroyed,
        // regenerated and its rotation reset.
        bool bChange = false;

        // 캐릭터가 다를때는 무조건 다시 생성
        if (m_kAvatar == null || charType != m_kAvatar.GetPlayerType())
        {
            bChange = true;
        }


        // Destroy
        if (CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAMESTATE_NONE)
            DestroyClub();
        if (bChange)
            DestroyAvatar();
        CameraManager.Instance.ResetMainMenuCam();
        // Null arrays are taken from the currently equipped items.
        if (null==iFashionIndex)
        {
            iFashionIndex = InvenManager.Instance.EquipManager.GetFashionMeshIndex();
        }
        if (null == iFashionTextureIndex)
        {
            iFashionTextureIndex = InvenManager.Instance.EquipManager.GetFashionTextureIndex();
        }
        Singleton<LogManager>.Instance.Log("ShowAvatar : " + bChange + ", " + iFashionIndex[(int)gs.FASHIONTYPE.FT_SHOE] + ", " + iFashionTextureIndex[(int)gs.FASHIONTYPE.FT_CAP]);

        //디폴트 아이템 처리
        iFashionIndex[0] = hairmeshtype;                   //헤어
        // Slots 0 and 1 are overwritten in the arrays themselves, so a caller's arrays change.
        // Hair mesh and texture go into slot 0; face mesh goes into slot 1, with its texture fixed
        // at 1. Parameters left at their defaults write -1.
        iFashionTextureIndex[0] = hairtexturetype;          //헤어        
        iFashionIndex[1] = facemeshtype;                //얼굴
        iFashionTextureIndex[1] = 1;         //얼굴 

        m_iFashionIndex = iFashionIndex;
        m_iFashionTextureIndex = iFashionTextureIndex;

        //Create
        if(bChange)
        {
            // A new avatar is generated at the lobby position for its type, then moved by
            // ResetPositionAvatar below.
            m_kAvatar = CPlayerManager.GenerateOutGamePlayer(charType, iFashionIndex, iFashionTextureIndex, skincolortype, 
                CreateChar2Mgr.Instance.GetCharacterLobbyPos((gs.CHAR_TYPE)charType),
                Vector3.zero);
        }
        else
        {
            //Update
            SetFashion(iFashionIndex, iFashionTextureIndex);
        }
        //SetAnimation (and cheers anim)
        if(bChange) ResetRotationAvatar();
        // Position is reset on both paths, which also brings an avatar shifted away by HideAvatar
        // back into view.
        ResetPositionAvatar();
        m_kAvatar.PlayAnimation(gs.PLAYERANIMATION.PA_SHOP_STAND3, gs.PLAYERANIMATION.PA_SHOP_STAND1);
    }



    //아바타
    public void SetSkinColor(int colorIdx)
    {
        if (null != m_kAvatar)
        {
            m_kAvatar.SetSkinColor(colorIdx);
        }
        
    }
    public void SetFashion(int[] iFashionIndex, int[] iFashionTextureIndex = null)
    {
        if (null == iFashionTextureIndex)
        {
            iFashionTextureIndex = InvenManager.Instance.EquipManager.GetFashionTextureIndex();
        }
        // Applies one mesh and texture per fashion type from 0 to FT_COUNT-1, so both arrays need
        // at least FT_COUNT entries.
        for(int i =0;i< (int)gs.FASHIONTYPE.FT_COUNT;++i)
        {
            SetFashion( (gs.FASHIONTYPE)i, iFashionIndex[i], iFashionTextureIndex[i] );
        }
    }

    public void SetFashion(gs.FASHIONTYPE fashiontype, int fashionmeshtype, int fashiontexturetype)
    {
        // Requires an avatar; unlike the other setters, this one has no null test.
        m_kAvatar.ChangeFashion(fashiontype, fashionmeshtype, fashiontexturetype);
    }
    public void SetFashion(eEQ_FASHION_TYPE fashiontype, int fashionmeshtype, int fashiontexturetype)
    {
        // Maps equipment fashion slots onto avatar fashion types; values not listed are ignored.
        switch(fashiontype)
        {
            case eEQ_FASHION_TYPE.EQ_FASHION_QUICK:
                SetFashion(gs.FASHIONTYPE.FT_BODY, fashionmeshtype, fashiontexturetype);
                break;
            case eEQ_FASHION_TYPE.EQ_FASHION_JACKET:
                SetFashion(gs.FASHIONTYPE.FT_BODY2, fashionmeshtype, fashiontexturetype);
                break;
            case eEQ_FASHION_TYPE.EQ_FASHION_GLOVE:
                SetFashion(gs.FASHIONTYPE.FT_HAND, fashionmeshtype, fashiontexturetype);
                break;
            case eEQ_FASHION_TYPE.EQ_FASHION_SHOES:
                SetFashion(gs.FASHIONTYPE.FT_SHOE, fashionmeshtype, fashiontexturetype);
                break;
            case eEQ_FASHION_TYPE.EQ_FASHION_CAPS:
                SetFashion(gs.FASHIONTYPE.FT_CAP, fashionmeshtype, fashiontexturetype);
                break;
        }
    }
    public void SetFaceType(int faceType)
    {
        if (null != m_kAvatar)
        {
            m_kAvatar.SetFaceType(faceType);
        }
    }
    public void SetHairType(int hairMeshType, int hairTextureType)
    {
        if (null != m_kAvatar)
        {
            m_kAvatar.SetHairType(hairMeshType, hairTextureType);
        }

    }

    // 골프 클럽 (장비)
    public void ShowClub()
    {
        // ShowClub, ShowGolfBag and ShowCover without arguments all rebuild the same bag using the
        // equipped club mesh and texture; the int overloads also choose the bag mesh.
        ShowClub(   InvenManager.Instance.EquipManager.GetClubMeshIndex(),
                    InvenManager.Instance.EquipManager.GetClubTextureIndex());
    }
    public void ShowGolfBag()
    {
        ShowClub(   InvenManager.Instance.EquipManager.GetClubMeshIndex(),
                    InvenManager.Instance.EquipManager.GetClubTextureIndex());
    }
    public void ShowGolfBag(int nMeshIndex)
    {
        ShowClub(   InvenManager.Instance.EquipManager.GetClubMeshIndex(),
            InvenManager.Instance.EquipManager.GetClubTextureIndex(), nMeshIndex);
    }
    public void ShowCover()
    {
        ShowClub(   InvenManager.Instance.EquipManager.GetClubMeshIndex(),
                    InvenManager.Instance.EquipManager.GetClubTextureIndex());
    }
    public void ShowCover(int nMeshIndex)
    {
        ShowClub(InvenManager.Instance.EquipManager.GetClubMeshIndex(),
            InvenManager.Instance.EquipManager.GetClubTextureIndex(), nMeshIndex);
    }
    public void ShowClub(int iMeshIndex, int iTextureIndex = 1, int iGolfBagIndex = -1, InvenClubItem clubitem = null)
    {
        // Kept in a field and formatted into the prefab and texture paths below.
        m_nClubMeshIndex = iMeshIndex;
        // Destroy
        DestroyClub();

        // 인게임 벗어남
        if (CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAMESTATE_NONE)
        {
            // Outside state NONE, the avatar is shifted out of view while the bag is shown.
            HideAvatar();
        };
        if (CUtil.Instance.IsIPad())
            MainMenuCamMgr.Instance.SetCamPosInstant(MainMenuCamMgr.eCamPos.CAMPOS_MAIN);
        else
            MainMenuCamMgr.Instance.SetCamPosInstant(MainMenuCamMgr.eCamPos.CAMPOS_BODY);

        string szGroupname = gs.CConst.CLUBGROUPMODELNAME[0];

        // Two-digit zero padding: mesh 3 gives "03" and mesh 12 gives "12". The bag index below is
        // formatted the same way.
        string szMeshIndex = string.Format("{0:00}", m_nClubMeshIndex);

        int igolfBagIndex = iGolfBagIndex;
        // -1 means use the equipped golf bag's mesh.
        if (igolfBagIndex == -1) igolfBagIndex = InvenManager.Instance.EquipManager.GetGolfBagMeshIndex();
        string szGolfBagMeshIndex = string.Format("{0:00}", igolfBagIndex);

        //골프백 위치
        Vector3 vPos;
        vPos = Vector3.zero;
        // The bag's position depends on the device and on whether the game state is NONE. State
        // NONE also shrinks the bag, effect and clubs to 0.8 scale.
        if (CUtil.Instance.IsIPad())
        {
            if (CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAMESTATE_NONE)
                vPos = new Vector3(-1.02f, 0.15f, 5f);
            else
                vPos = new Vector3(-0.6f, 0.03f, 5.75f);
        }
        else
        {
            if (CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAMESTATE_NONE)
                vPos = new Vector3(-0.92f, 0.14f, 5f);
            else
                vPos = new Vector3(-0.45f, -0.03f, 5.98f);
        }

        //골프백 생성
        GameObject resBag = ResourceLoader.Load("prefabs/CLUB/BAG " + szGolfBagMeshIndex) as GameObject;
        // A missing bag prefab falls back to basic bag 01. If that also fails, no bag is made and
        // no clubs are attached.
        if (resBag == null) resBag = ResourceLoader.Load("prefabs/BASICCLUB/BAG 01") as GameObject;
        if (null != resBag)
        {
            m_kClubBag = Object.Instantiate(resBag, vPos, Quaternion.Euler(new Vector3(0, 270, 0))) as GameObject;
            if(CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_NONE)
                m_kClubBag.transform.localScale *= 0.8f;

            //Localization
            MeshRenderer[] arrRenderer = m_kClubBag.GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer renderer in arrRenderer)
            {
                // Localization index 2 swaps each material's texture for one of the same name,
                // looked up first in the club texture folder and then in the basic one. The
                // original texture stays when neither loads.
                if (Singleton<LocalizedMgr>.Instance.LocalIndex == 2)
                {
                    foreach (Material mat in renderer.materials)
                    {
                        if (mat.mainTexture != null)
                        {
                            string ruTex = string.Format("Textures/Character/CLUB/{0}", mat.mainTexture.name);
                            Texture tex = ResourceLoader.Load(ruTex) as Texture;
                            if (tex == null)
                            {
                                ruTex = string.Format("Textures/Character/Basic/CLUB/{0}", mat.mainTexture.name);
                                tex = ResourceLoader.Load(ruTex) as Texture;
                            }
                            if (tex != null) mat.SetTexture("_MainTex", tex);
                        }
                    }
                }
            }
        }

        int iEnchantLevel = 0;
        GameObject resBagEffect = null;
        if (clubitem == null)
            clubitem = InvenManager.Instance.GetEquipClub();
        if (clubitem != null)
            iEnchantLevel = clubitem.m_Inven.enchantInfo.enchantLevel;

        // Enchant levels 5 to 7 add the low effect, 8 and above add the high one, and lower levels
        // get none. The effect is made a child of the bag.
        if (iEnchantLevel >= 5 && iEnchantLevel <= 7)
            resBagEffect = ResourceLoader.Load("prefabs/p_clubeffect_low") as GameObject;
        else if (iEnchantLevel >= 8)
            resBagEffect = ResourceLoader.Load("prefabs/p_clubeffect_high") as GameObject;

        if (resBagEffect != null)
        {
            GameObject effectBag = Object.Instantiate(resBagEffect, vPos, Quaternion.Euler(new Vector3(0, 270, 0))) as GameObject;
            if (m_kClubBag != null && effectBag != null)
            {
                effectBag.transform.parent = m_kClubBag.transform;
                if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_NONE)
                    effectBag.transform.localScale *= 0.8f;
            }
        }

        //골프 채 생성
        GameObject objClubSrc = ResourceLoader.Load("prefabs/CLUB/CLUB " + szMeshIndex) as GameObject;
        // A missing club prefab falls back to basic club 01.
        if (objClubSrc == null) objClubSrc = ResourceLoader.Load("prefabs/BASICCLUB/CLUB 01") as GameObject;

        if (null != m_kClubBag && null != objClubSrc)
        {
            // Five copies of the club prefab are made, one per club group. Copy i keeps only
            // renderers whose object name contains group name i and destroys the rest, so
            // CLUBGROUPMODELNAME needs at least five entries.
            for (int i = 0; i < 5; i++)
            {
                GameObject objClub = Object.Instantiate(objClubSrc, Vector3.zero, Quaternion.identity) as GameObject;
                if(CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_NONE)
                    objClub.transform.localScale *= 0.8f;

                MeshRenderer[] arrRenderer = objClub.GetComponentsInChildren<MeshRenderer>();

                foreach (MeshRenderer renderer in arrRenderer)
                {
                    if (!renderer.gameObject.name.Contains(gs.CConst.CLUBGROUPMODELNAME[i]))
                    {
                        Object.Destroy(renderer.gameObject);
                        continue;
                    }
                    foreach (Material mat in renderer.materials)
                    {
                        // Texture path example: mesh 3 with texture 2 gives CLUB_M03T02 followed
                        // by the group name. When that is absent, it falls back to the basic
                        // M01T01 texture for the same group.
                        string ut = "Textures/Character/CLUB/CLUB_M" + szMeshIndex + string.Format("T{0:00}", iTextureIndex) + gs.CConst.CLUBGROUPMODELNAME[i];
                        Texture tex = ResourceLoader.Load(ut) as Texture;
                        if (tex == null)
                        {
                            ut = "Textures/Character/Basic/CLUB/CLUB_M01T01" + gs.CConst.CLUBGROUPMODELNAME[i];
                            tex = ResourceLoader.Load(ut) as Texture;
                        }
                        if (tex != null)
                            mat.SetTexture("_MainTex", tex);
                    }
                }
                string stIndexPath = CUtil.Instance.GetTransformPath(m_kClubBag.transform, "CLUB_DUMMY" + gs.CConst.CLUBGROUPMODELNAME[i]);
                // Each club hangs on the bag child named CLUB_DUMMY plus its group name. It is
                // registered in m_dicClub only when that dummy exists.
                Transform tfrmIndex = m_kClubBag.transform.Find("CLUB_DUMMY" + gs.CConst.CLUBGROUPMODELNAME[i]);
                if (null != tfrmIndex)
                {
                    if (i == 0)
                    {
                        // The first group gets a copy of its dummy with a fixed local offset and
                        // rotation, and its club is parented to that copy rather than to the
                        // original.
                        Transform tfrmDummy = Object.Instantiate(tfrmIndex) as Transform;
                        tfrmDummy.parent = tfrmIndex.parent;

                        tfrmDummy.transform.parent = tfrmDummy;
                        tfrmDummy.transform.localPosition = new Vector3(0.03f, 0.41f, -0.02f);
                        tfrmDummy.transform.localRotation = Quaternion.Euler(new Vector3(0.63f, 155.92f, 153.92f));
                        objClub.transform.parent = tfrmDummy;
                    }
                    else
                    {
                        objClub.transform.parent = tfrmIndex.transform;
                    }
                    // Zeroing local position and rotation seats the club exactly on its dummy.
                    objClub.transform.localPosition = Vector3.zero;
                    objClub.transform.localRotation = Quaternion.identity;
                    m_dicClub.Add((eEQ_CLUB_TYPE)i, objClub);
                }
            }
        }
        if(CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_NONE)
        {
            // In state NONE, a tinted shadow plane is added at the bag's origin as its child,
            // reading m_kClubBag directly.
            GameObject resObj = ResourceLoader.Load("prefabs/PlayerShadowPlain Prefab") as GameObject;
            GameObject shadow = (GameObject)Object.Instantiate(resObj);
            shadow.transform.parent = this.m_kClubBag.transform;
            shadow.transform.localPosition = new Vector3(0, 0, 0);
            shadow.transform.localScale *= 0.8f;
            shadow.GetComponent<Renderer>().material.shader = Shader.Find("Custom/VertexLitAlpha");
            shadow.GetComponent<Renderer>().material.color = new Color(0.14f, 0.18f, 0.12f);
            shadow.GetComponent<Renderer>().material.SetColor("_Emission", new Color(0.05f, 0.06f, 0.05f));
        }
    }

    #endregion

    #region Helper

    public float CalImpactFactor(short[] ability)
    {
        // The impact factor is IMPACT minus POWER, e.g. impact 120 and power 100 give 20.
        int nP = ability[(int)NetMessage.ABILITY_TYPE.POWER];
        int nAP = ability[(int)NetMessage.ABILITY_TYPE.IMPACT];
        int nAS = ability[(int)NetMessage.ABILITY_TYPE.STAMINA];

        float fS = (nP == 0) ? 1 : Mathf.Min(1, (nAS * 2) / (float)nP);
        float fImpactFactor = (float)nAP - (float)nP;
        return fImpactFactor;
    }


    public float CalControlFactor(short[] ability)
    {
        // The control factor is CONTROL minus POWER; a negative result means control is below
        // power.
        int nP = ability[(int)NetMessage.ABILITY_TYPE.POWER];
        int nD = ability[(int)NetMessage.ABILITY_TYPE.CONTROL];
        int nAS = ability[(int)NetMessage.ABILITY_TYPE.STAMINA];

        float fS = (nP == 0) ? 1 : Mathf.Min(1, (nAS * 2) / (float)nP);
        float fControlFactor = (nD - nP);
        return fControlFactor;
    }


    //스탯에 비례해 옵션배율수치 계산
    public float GetAbliltyPercent(float fValue, float fStart, float fAverage, float fMax, float fEnd,
        float staminaFactor = 1, float cluboptionfactor = 1)
    {
        float SCALE = TextureMgr.Instance.SCALE;
        // Values at or below fStart give 0 before any factor is applied.
        if (fValue <= fStart)return 0;
        
        // Piecewise linear map onto 0..411: fStart to fAverage covers 0 to 205.5, fAverage to fMax
        // covers 205.5 to 369.9, fMax to fEnd covers 369.9 to 411, and anything past fEnd is 411.
        // Example: start 0, average 100 and value 50 give 102.75.
        float fppValue;
        if (fValue <= fAverage)
        {
            float denom = fAverage - fStart;
            float numer = fValue - fStart;
            float percent = numer / denom;
            fppValue = 205.5f * percent;
	    }
        else if (fValue <= fMax)
        {
            float denom = fMax - fAverage;
            float numer = fValue - fAverage;
            float percent = numer / denom;
            fppValue = 205.5f + 164.4f * percent;
	    }
        else if (fValue <= fEnd)
        {
            float denom = fEnd - fMax;
            float numer = fValue - fMax;
            float percent = numer / denom;
            fppValue = 369.9f + 41.1f * percent;
	    }
        else
        {
            fppValue = 411;
        }

        // Both factors multiply the mapped value, so the result can exceed 100.
        fppValue *= staminaFactor;
        fppValue *= cluboptionfactor;
        // Expressed as a percentage of 411: 102.75 becomes 25, and a value past fEnd with both
        // factors at 1 gives 100.
        return ((fppValue) / 411)* 100;
    }

    public float GetStaminaFactor(short[] ability)
    {
        int nAP = ability[(int)NetMessage.ABILITY_TYPE.POWER];
        int nAS = ability[(int)NetMessage.ABILITY_TYPE.STAMINA];
        // Adds 0.8 to 0.2 times twice the stamina-to-power ratio, with that ratio capped at 1;
        // zero power counts as 1. Example: power 100 and stamina 25 give 0.5 and a factor of 0.9;
        // stamina of at least half the power gives 1.0.
        float fF = 0.8f + 0.2f * ((nAP == 0) ? 1 : Mathf.Min(1, (nAS * 2) / (float)nAP));
        return fF;
    }
    #endregion
}
