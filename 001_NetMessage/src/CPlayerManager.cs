/*
 * Keeps the static registry of in-game players keyed by unique ID, builds player avatars from
 * prefabs and textures, and sends the lobby requests that enter each match mode.
 * GenerateInGamePlayer builds a three-level hierarchy: a "Player_" root, a "PlayerChild" that
 * holds the CPlayer, and the model from GeneratePlayer. It then registers the player.
 * GeneratePlayer loads the face base prefab, calls GeneratePlayerFashion once per fashion slot,
 * then attaches clubs. The my, current, first-on-green, first-hole-out and ceremony-winner fields
 * are static references into that registry, so deleting players must clear them too. Each Enter
 * method picks a tournament, stores the choice in LobbyActionMgr, then sends a network request.
 */
using System.Collections.Generic;
using gs;
using System.Collections;
using NetMessage;
using UnityEngine;
using System;

public static class CPlayerManager
{
	/// <summary>
	/// The local user's player, set when GenerateInGamePlayer registers a player flagged as mine or
	/// when ChangePlayerUniqueID moves that flag; cleared only by DeleteInGamePlayerAll.
	/// </summary>
	private static CPlayer m_sMyPlayerInstance = null;

	public static CPlayer MyPlayerInstance()
	{
		return m_sMyPlayerInstance;
	}

	/// <summary>
	/// The player made active by SetActive(CPlayer, true); at most one player is current, because
	/// activating another first deactivates this one. IsMyTurn compares it with the local player.
	/// </summary>
	private static CPlayer m_sCurPlayerInstance = null;
	
	public static CPlayer CurPlayerInstance()
	{
		return m_sCurPlayerInstance;
	}
	
	/// <summary>
	/// Set only through SetFirstOnGreenPlayer and reset to null by InitHole at the start of each
	/// hole.
	/// </summary>
	private static CPlayer m_sFirstOnGreenPlayerInstance = null;
	/// <summary>
	/// Set only through SetFirstHoleOutPlayer and reset to null by InitHole, so it describes the
	/// current hole only.
	/// </summary>
	private static CPlayer m_sFirstHoleOutPlayerInstance = null;
	/// <summary>
	/// Registry of room players by unique ID; GenerateInGamePlayer adds, DeleteInGamePlayer
	/// removes, and ChangePlayerUniqueID re-keys an entry. Most lookups by name walk all entries in
	/// dictionary order and return the first match.
	/// </summary>
	private static Dictionary<int, CPlayer> m_sRoomPlayerInstance = new Dictionary<int, CPlayer>();
	/// <summary>
	/// Winner chosen by PlayCeremony and kept so that PlayCeremonyWinner, which may be called later
	/// with fashion data, still knows whom to show.
	/// </summary>
	private static CPlayer m_pCeremonyWinner = null;

	public static CPlayer FirstOnGreenPlayerInstance()
	{
		return m_sFirstOnGreenPlayerInstance;
	}
	
	public static CPlayer FirstHolePlayerInstance()
	{
		return m_sFirstHoleOutPlayerInstance;
	}

	/// <summary>
	/// These fifteen dictionaries cache, per player type, the hierarchy path of a named bone or
	/// dummy, filled together the first time GeneratePlayer builds that type with a club. Later
	/// builds of the same type reuse the cached paths with Transform.Find, so every model of one
	/// type must share the same bone layout.
	/// </summary>
	public static Dictionary<int, string> dummyleftpath = new Dictionary<int, string>();
	public static Dictionary<int, string> dummyrightpath = new Dictionary<int, string>();
	public static Dictionary<int, string> leftanklepath = new Dictionary<int, string>();
	public static Dictionary<int, string> rightangkepath = new Dictionary<int, string>();
	public static Dictionary<int, string> leftkneepath = new Dictionary<int, string>();
	public static Dictionary<int, string> rightkneepath = new Dictionary<int, string>();
	public static Dictionary<int, string> lefthippath = new Dictionary<int, string>();
	public static Dictionary<int, string> righthippath = new Dictionary<int, string>();
	public static Dictionary<int, string> leftshoulderpath = new Dictionary<int, string>();
	public static Dictionary<int, string> rightshoulderpath = new Dictionary<int, string>();
	public static Dictionary<int, string> weistpath = new Dictionary<int, string>();
	public static Dictionary<int, string> leftfrontskirtpath = new Dictionary<int, string>();
	public static Dictionary<int, string> rightfrontskirtpath = new Dictionary<int, string>();
	public static Dictionary<int, string> leftsideskirtpath = new Dictionary<int, string>();
	public static Dictionary<int, string> rightsideskirtpath = new Dictionary<int, string>();

	public static CPlayer GetRoomPlayerByUniqueId(int uniqueid)
	{
		// Direct key lookup; a missing ID logs a warning and yields null, so callers such as
		// ChangePlayerUniqueID and SetActive(int, bool) must handle null.
		if( m_sRoomPlayerInstance.ContainsKey(uniqueid) == true ){
			return m_sRoomPlayerInstance[uniqueid];
		}
		
		Singleton<LogManager>.Instance.LogUnityWarning("Fail to get Manager RoomPlayer Instance " + uniqueid);
		
		return null;
	}

	public static bool IsAllPlayerHoleOut()
	{
		// Returns true at once for an empty room, since the loop never runs; otherwise one player
		// not yet holed out makes the result false.
		Dictionary<int, CPlayer>.Enumerator it = m_sRoomPlayerInstance.GetEnumerator();
		while (it.MoveNext())
		{
			if (it.Current.Value.IsHoleOut() == false)
				return false;
		}

		return true;
	}

	public static CPlayer GetRoomPlayerByloginId(string loginId)
	{
		// Compares against GetPlayerName, so the login ID must equal the name stored by
		// SetPlayerName (the network nickname in GenerateInGamePlayer); the first match in
		// dictionary order wins.
		Dictionary<int, CPlayer>.Enumerator it = m_sRoomPlayerInstance.GetEnumerator();
		while( it.MoveNext() ){			
			if( it.Current.Value.GetPlayerName() == loginId){
				return it.Current.Value;
			}
		}
		return null;
	}

	public static CPlayer GetOtherPlayerByloginId(string loginId)
	{
		// Returns the first player in dictionary order whose name differs from loginId, which only
		// identifies "the other" player unambiguously in a two-player room; null if every player
		// has that name or the room is empty.
		Dictionary<int, CPlayer>.Enumerator it = m_sRoomPlayerInstance.GetEnumerator();
		while( it.MoveNext() ){			
			if( it.Current.Value.GetPlayerName() != loginId){
				return it.Current.Value;
			}
		}
		return null;
	}
	
	public static int RoomPlayerCount()
	{
		return m_sRoomPlayerInstance.Count;
	}
	
	public static void GeneratePlayerFashion(int playertype, FASHIONTYPE fashiontype, int fashionmeshtype, int fashiontexturetype, int facemeshtype, int hairmeshtype, int hairtexturetype, GameObject playerbaseobject, Transform[] playerbasetransforms, bool generatechar = false)
	{
		// NONE means the slot has nothing to build, so nothing is loaded or removed.
		if( fashiontype == FASHIONTYPE.NONE ){
			return;	
		}
		
		// "{0:00}" pads to at least two digits: player type 3 gives "C03", mesh 5 gives "M05",
		// texture 12 gives "T12"; a value of 123 stays "123".
		string PlayerTypeMeshTexture = string.Format("C{0:00}", playertype);
		string FashionMeshString = string.Format("M{0:00}", fashionmeshtype);
		string FashionTextureString = string.Format("T{0:00}", fashiontexturetype);
		// The "N01" segment is fixed, so FashionPartName, used only as the body's normal-map
		// texture name, is type + mesh + "N01" + model name, e.g. "C03M05N01" followed by the body
		// model name.
		int Negative = 1;
		string NegativeString = string.Format("N{0:00}", Negative);
		string FashionNameString = CConst.FASHIONTYPEMODELNAME[(int)fashiontype];
				
		string FashionPartName = PlayerTypeMeshTexture + FashionMeshString + NegativeString + FashionNameString;
		
		string FaceNameString = string.Format("M{0:00}", facemeshtype);
		int HairNegative = 1;
		string HairNegativeString = string.Format("T{0:00}", HairNegative);
		// Hair mesh and texture indices are raised to at least 1, so an unset hair value of 0
		// still names "M01"/"T01" instead of a missing "M00"/"T00" asset.
		string HairMeshString = string.Format("M{0:00}", Mathf.Max(1, hairmeshtype));
		string HairTextureString = string.Format("T{0:00}", Mathf.Max(1, hairtexturetype));
				
		// Hair texture name, e.g. type 3, hair mesh 2, hair texture 4 gives "C03M02T04" plus the
		// hair model name; it is applied to any material whose name starts with "HAIR_" in the
		// skinned branch.
		string HairPartName = PlayerTypeMeshTexture + HairMeshString + HairTextureString + CConst.FASHIONTYPEMODELNAME[(int)FASHIONTYPE.FT_HAIR];
		
		string FashionPartMeshName = string.Empty;
		string FashionPartTextureName = string.Empty;
		
		GameObject PartObject = null;
		
		
	
		// A cap mesh is chosen per hair style: its name is type + cap mesh + hair model name + "H"
		// and the hair mesh index, so the same cap has a variant for each hairstyle. Its texture
		// name keeps the cap model name, built before FashionNameString is switched.
		if (fashiontype == FASHIONTYPE.FT_CAP)
		{
			string hairpartname = string.Format("H{0:00}", Mathf.Max(1, hairmeshtype));
			FashionPartMeshName = PlayerTypeMeshTexture + FashionMeshString + CConst.FASHIONTYPEMODELNAME[(int)FASHIONTYPE.FT_HAIR] + hairpartname;
			FashionPartTextureName = PlayerTypeMeshTexture + FashionMeshString + FashionTextureString + FashionNameString;
			// Switching FashionNameString to the hair model name makes the cleanup loop below
			// treat existing hair renderers as this slot, so a cap replaces the separate hair mesh
			// rather than being added beside it.
			FashionNameString = CConst.FASHIONTYPEMODELNAME[(int)FASHIONTYPE.FT_HAIR];
		}
		else if (fashiontype == FASHIONTYPE.FT_FACE)
		{
			// The face mesh is chosen by facemeshtype instead of fashionmeshtype, and its texture
			// always uses the fixed "T01" segment held in HairNegativeString.
			FashionPartMeshName = PlayerTypeMeshTexture + FaceNameString + CConst.FASHIONTYPEMODELNAME[(int)fashiontype];
			FashionPartTextureName = PlayerTypeMeshTexture + FaceNameString + HairNegativeString + FashionNameString;
		}
		else if (fashiontype == FASHIONTYPE.FT_GLASS)
		{
			FashionPartMeshName = PlayerTypeMeshTexture + FashionMeshString + CConst.FASHIONTYPEMODELNAME[(int)fashiontype];
			// Glasses textures end in the literal "PY" instead of the model name, and are loaded
			// from the " CAP_SUNGLASS" texture folder below.
			FashionPartTextureName = PlayerTypeMeshTexture + FashionMeshString + FashionTextureString + "PY";
		}
		else
		{
			FashionPartMeshName = PlayerTypeMeshTexture + FashionMeshString + CConst.FASHIONTYPEMODELNAME[(int)fashiontype];
			FashionPartTextureName = PlayerTypeMeshTexture + FashionMeshString + FashionTextureString + FashionNameString;
		}

		// Load order for the part prefab: the player type's own folder first, then the shared
		// Basic folder.
		PartObject = ResourceLoader.Load("prefabs/Character/" + PlayerTypeMeshTexture + "/" + FashionPartMeshName) as GameObject;
		
		if( null == PartObject ){
			
			PartObject = ResourceLoader.Load("prefabs/Character/Basic/" + FashionPartMeshName) as GameObject;
		}
		
		// Still missing: the optional accessory slots (HEAD, glasses, necklace, bracelet) only log
		// and skip, while every other slot logs an error and retries with all indices reset to 1.
		if( null == PartObject ){

			if(fashiontype == FASHIONTYPE.HEAD 
			   || fashiontype == FASHIONTYPE.FT_GLASS
			   || fashiontype == FASHIONTYPE.NECKLACE
			   || fashiontype == FASHIONTYPE.BRACELET)
			{
				Singleton<LogManager>.Instance.Log("GeneratePlayerFashion exception, ignored : " + PlayerTypeMeshTexture + "/" + FashionPartMeshName + ", " + fashiontype);
			}
			else
			{
				Singleton<LogManager>.Instance.LogError("GeneratePlayerFashion exception : " + PlayerTypeMeshTexture + "/" + FashionPartMeshName + ", " + fashiontype);
				
				// Resetting every index to 1 and rebuilding all names with the same per-type rules
				// retries with the first variant of the part; this retry looks only in the player
				// type folder, not in Basic.
				fashionmeshtype = 1;
				facemeshtype = 1;
				hairmeshtype = 1;
				hairtexturetype = 1;
				fashiontexturetype = 1;
				FaceNameString = string.Format("M{0:00}", facemeshtype);
				// HairNegative is still 1, so this rebuilds the same "T01" string.
				HairNegativeString = string.Format("T{0:00}", HairNegative);
				FashionMeshString = string.Format("M{0:00}", fashionmeshtype);
				FashionTextureString = string.Format("T{0:00}", fashiontexturetype);
				
				if(fashiontype == FASHIONTYPE.FT_CAP)
				{
					string hairpartname = string.Format("H{0:00}", Mathf.Max(1, hairmeshtype));
					FashionPartMeshName = PlayerTypeMeshTexture + FashionMeshString + CConst.FASHIONTYPEMODELNAME[(int)FASHIONTYPE.FT_HAIR] + hairpartname;
					FashionPartTextureName = PlayerTypeMeshTexture + FashionMeshString + FashionTextureString + FashionNameString;
					FashionNameString = CConst.FASHIONTYPEMODELNAME[(int)FASHIONTYPE.FT_HAIR];
				}
				else if (fashiontype == FASHIONTYPE.FT_FACE)
				{
					FashionPartMeshName = PlayerTypeMeshTexture + FaceNameString + CConst.FASHIONTYPEMODELNAME[(int)fashiontype];
					FashionPartTextureName = PlayerTypeMeshTexture + FaceNameString + HairNegativeString + FashionNameString;
				}
				else if (fashiontype == FASHIONTYPE.FT_GLASS)
				{
					FashionPartMeshName = PlayerTypeMeshTexture + FashionMeshString + CConst.FASHIONTYPEMODELNAME[(int)fashiontype];
					FashionPartTextureName = PlayerTypeMeshTexture + FashionMeshString + FashionTextureString + "PY";
				}
				else
				{
					FashionPartMeshName = PlayerTypeMeshTexture + FashionMeshString + CConst.FASHIONTYPEMODELNAME[(int)fashiontype];
					FashionPartTextureName = PlayerTypeMeshTexture + FashionMeshString + FashionTextureString + FashionNameString;
				}
				
				PartObject = ResourceLoader.Load("prefabs/Character/" + PlayerTypeMeshTexture + "/" + FashionPartMeshName) as GameObject;
			}
		}

		// Glasses enter even without a prefab so that stale glasses renderers are still removed;
		// the skinned branch runs only with a loaded prefab.
		if (PartObject != null || fashiontype == FASHIONTYPE.FT_GLASS)
		{
			bool LoadInspector = false;
			
			if( fashiontype == FASHIONTYPE.FT_GLASS )
			{
				MeshRenderer[] myMeshRenderer = null;
				MeshRenderer renderer = null;
				MeshRenderer[] myByPlayerObject = playerbaseobject.GetComponentsInChildren<MeshRenderer>();
				
				foreach (MeshRenderer meshrendereritem in myByPlayerObject)
				{
					// Among existing renderers of this slot (name contains the slot's model name),
					// one whose name equals the wanted mesh is reused and marks LoadInspector;
					// every other one is destroyed, so switching glasses removes the old pair.
					if( true == meshrendereritem.gameObject.name.Contains(FashionNameString) )
					{
						if( true == meshrendereritem.gameObject.name.Equals(FashionPartMeshName) )
						{
							LoadInspector = true;
							
							renderer = meshrendereritem;
						}
						else
						{
							GameObject.Destroy(meshrendereritem.gameObject);
						}
					}
				}
				
				if( null != PartObject )
				{
					if( false == LoadInspector )
					{
						// No reusable glasses were found, so a new instance is made and named
						// after its first MeshRenderer's object, which lets a later call recognise
						// it by exact name. The prefab must contain at least one MeshRenderer.
						PartObject = (GameObject)GameObject.Instantiate(PartObject);
						myMeshRenderer = PartObject.GetComponentsInChildren<MeshRenderer>();
						renderer = myMeshRenderer[0];
					
						PartObject.name = renderer.gameObject.name;
					
						// Scaling is skipped when building a whole character, because
						// GeneratePlayer scales the base object afterwards and the glasses inherit
						// it from the head bone; scaling here too would apply the avatar scale
						// twice.
						if (generatechar == false)
						{
							float addscale = GuiManager.Instance.AvatarScale;
							PartObject.transform.localScale = new Vector3(1.0f * addscale, 1.0f * addscale, 1.0f * addscale);
						}
					}
				
					// Reading renderer.materials gives per-renderer material instances, so the
					// texture change does not touch the shared material asset; every material
					// receives the same glasses texture.
					Material[] FashionMaterial = renderer.materials;
					foreach (Material matitem in FashionMaterial)
					{
						Texture MainTex = ResourceLoader.Load("Textures/Character/" + PlayerTypeMeshTexture + " CAP_SUNGLASS/" + FashionPartTextureName) as Texture;
						if( null != MainTex ){
							matitem.SetTexture("_MainTex", MainTex);
						}
					}
									
					if( false == LoadInspector )
					{
						// New glasses are parented to the "Bip01 Head" bone of the base skeleton
						// with zero local offset and rotation; if no such bone exists the glasses
						// stay unparented.
						foreach(Transform itemtransform in playerbasetransforms){
							if( true == itemtransform.name.Equals("Bip01 Head") ){
								PartObject.transform.parent = itemtransform;
								PartObject.transform.localPosition = Vector3.zero;
								PartObject.transform.localRotation = Quaternion.Euler(Vector3.zero);			
								break;
							}
						}
					
						renderer.castShadows = false;
						renderer.receiveShadows = false;
					}
				}
			}
			else
			{
				SkinnedMeshRenderer[] myMeshRenderer = null;
				SkinnedMeshRenderer renderer = null;
				SkinnedMeshRenderer[] myByPlayerObject = playerbaseobject.GetComponentsInChildren<SkinnedMeshRenderer>();
			
				foreach (SkinnedMeshRenderer meshrendereritem in myByPlayerObject)
				{
					// Same replace-or-reuse rule as for glasses: a renderer with exactly the
					// wanted mesh name is kept, other renderers of the slot are destroyed.
					if( true == meshrendereritem.gameObject.name.Contains(FashionNameString) )
					{
						if( true == meshrendereritem.gameObject.name.Equals(FashionPartMeshName) )
						{
							LoadInspector = true;
							
							renderer = meshrendereritem;
						}
						else
						{
							GameObject.Destroy(meshrendereritem.gameObject);
						}
					}
				}
			
				if( false == LoadInspector )
				{
					// Only the first SkinnedMeshRenderer of the new instance is used; the prefab
					// must contain at least one.
					PartObject = (GameObject)GameObject.Instantiate(PartObject);
			
					myMeshRenderer = PartObject.GetComponentsInChildren<SkinnedMeshRenderer>();
					renderer = myMeshRenderer[0];
				}
			
			
				Material[] FashionMaterial = renderer.materials;
				foreach (Material matitem in FashionMaterial)
				{
					// Material names are compared in upper case, so "hair_", "Hair_" and "HAIR_"
					// all select the hair texture, with the player type folder tried before Basic.
					if( matitem.name.ToUpper().StartsWith("HAIR_") )
					{
						Texture MainTex = ResourceLoader.Load("Textures/Character/" + PlayerTypeMeshTexture + "/" + HairPartName) as Texture;
						if( null == MainTex ){
							MainTex = ResourceLoader.Load("Textures/Character/Basic/" + HairPartName) as Texture;
						}
						
						if( null != MainTex ){
							matitem.SetTexture("_MainTex", MainTex);
						}
					}
					else
					{
						Texture MainTex;

						// Caps take their texture only from the " CAP_SUNGLASS" folder; other
						// parts try the player type folder, then Basic/<type>. A texture that
						// cannot be found leaves the material's existing texture in place.
						if(fashiontype == FASHIONTYPE.FT_CAP)
						{
							MainTex = ResourceLoader.Load("Textures/Character/" + PlayerTypeMeshTexture + " CAP_SUNGLASS/" + FashionPartTextureName) as Texture;
						}
						else
						{
							MainTex = ResourceLoader.Load("Textures/Character/" + PlayerTypeMeshTexture + "/" + FashionPartTextureName) as Texture;
							if( null == MainTex ){
								MainTex = ResourceLoader.Load("Textures/Character/Basic/" + PlayerTypeMeshTexture + "/" + FashionPartTextureName) as Texture;
							}
						}
						
						if( null != MainTex ){
							matitem.SetTexture("_MainTex", MainTex);
						}
						
						
						// Only body parts whose material name starts with "CLOTH_" also get a
						// normal map, set as "_BumpMap" from FashionPartName with the same folder
						// fallback.
						if( matitem.name.ToUpper().StartsWith("CLOTH_") && fashiontype == FASHIONTYPE.FT_BODY ){
							Texture NormalTex = ResourceLoader.Load("Textures/Character/" + PlayerTypeMeshTexture + "/" + FashionPartName) as Texture;
							if( null == NormalTex ){
								NormalTex = ResourceLoader.Load("Textures/Character/Basic/" + PlayerTypeMeshTexture + "/" + FashionPartName) as Texture;
							}
							
							if( null != NormalTex ){
								matitem.SetTexture("_BumpMap", NormalTex);
							}
						}
					}
				}
			
				// The part's bones point into the prefab's own skeleton; each is replaced by the
				// base skeleton transform with the same name so the part deforms with the player.
				// A bone with no match is dropped, which shortens the bone array and can misalign
				// it with the mesh's bone weights.
				List<Transform> NewBoneList = new List<Transform>();
			
				for( int i = 0; i < renderer.bones.Length; i++ ){
			
					foreach(Transform itemtransform in playerbasetransforms){
						if( true == itemtransform.name.Equals(renderer.bones[i].name) ){
							NewBoneList.Add(itemtransform);			
							break;
						}
					}
				}
			
				renderer.bones = NewBoneList.ToArray();
				// Keeps skinning updated even when the renderer's original bounds are off screen,
				// since those bounds came from the prefab's skeleton.
				renderer.updateWhenOffscreen = true;
			
				if( false == LoadInspector )
				{
					// The renderer's object is moved under the base object before the instantiated
					// prefab root is destroyed, so only the leftover prefab root and its unused
					// bones are removed. Object.Destroy runs at the end of the frame.
					renderer.gameObject.transform.parent = playerbaseobject.transform;
					
					GameObject.Destroy(PartObject);
				}
			}
		}
	}

	
	public static GameObject GeneratePlayer(bool loadresource, int playertype, int[] fashionmeshtype, int[] fashiontexturetype, int clubtype, int clubtxturetype, Vector3 startpos, Vector3 startrotation)
	{
		GameObject PlayerBaseObject = null;
		
		if( true == loadresource )
		{
			string PlayerTypeMeshTexture = string.Format("C{0:00}", playertype);

			// The slot arrays are indexed by FASHIONTYPE: the value at the FT_HAIR index becomes
			// facemeshtype and the value at FT_FACE chooses the base mesh, defaulting to 1 when 0
			// or negative.
			int facemeshtype = fashionmeshtype[(int)FASHIONTYPE.FT_HAIR];
			int facetextutetype = fashiontexturetype[(int)FASHIONTYPE.FT_HAIR];

			int bodyMesh = fashionmeshtype[(int)FASHIONTYPE.FT_FACE] > 0 ? fashionmeshtype[(int)FASHIONTYPE.FT_FACE] : 1;
			int bodyTextute =  1;


			string BodyMeshString = string.Format("M{0:00}", bodyMesh);
			string BodyTextureString = string.Format("T{0:00}", bodyTextute);
			string BodyPartName = CConst.FASHIONTYPEMODELNAME[(int)FASHIONTYPE.FT_FACE];
			


			// The base prefab is the face part of the body mesh, e.g. type 3, mesh 2 gives
			// "C03M02" plus the face model name; its child transforms form the skeleton every
			// fashion part binds to.
			string BasePartName = PlayerTypeMeshTexture + BodyMeshString + BodyPartName;
			GameObject PartObject = ResourceLoader.Load("prefabs/Character/" + PlayerTypeMeshTexture + "/" + BasePartName) as GameObject;
			
			if( null == PartObject ){
				PartObject = ResourceLoader.Load("prefabs/Character/Basic/" + BasePartName) as GameObject;
			}
			
			// If neither folder has that face mesh, mesh 1 is tried, in the Basic folder only;
			// bodyMesh is also changed, so the fashion calls below use 1 as the face mesh.
			if( null == PartObject ){
				Singleton<LogManager>.Instance.LogError("GeneratePlayer facemesh exception : " + bodyMesh);
				bodyMesh = 1;
				BodyMeshString = string.Format("M{0:00}", bodyMesh);
				BasePartName = PlayerTypeMeshTexture + BodyMeshString + BodyPartName;
				PartObject = ResourceLoader.Load("prefabs/Character/Basic/" + BasePartName) as GameObject;
			}
			
			if( null == PartObject ){
				Singleton<LogManager>.Instance.LogCrash("GeneratePlayer playerbaseresource null : " + PlayerTypeMeshTexture + ", facepartname : " + BasePartName);
			}
			
			PlayerBaseObject = (GameObject)GameObject.Instantiate(PartObject, startpos, Quaternion.Euler(startrotation));
			
			// Collected once after instantiation and passed to every GeneratePlayerFashion call,
			// so parts bind to this instance's bones; the array includes the base object itself.
			Transform[] PlayerBaseTransforms = PlayerBaseObject.GetComponentsInChildren<Transform>();

			GameObject FaceObject = null;
			// FaceObject is looked up only to log an error when the instance has no child named
			// like its prefab; it is not used afterwards.
			foreach (Transform FaceTransform in PlayerBaseTransforms)
			{
				if (FaceTransform.gameObject.name.Equals(BasePartName))
				{
					FaceObject = FaceTransform.gameObject;
					break;
				}
			}
						

			if( null == FaceObject ){
				Singleton<LogManager>.Instance.LogUnityError("GeneratePlayer Face Null : " + BasePartName);
			}
			

			// Builds each slot from FT_BODY up to FT_GLASS in enum order, so every FASHIONTYPE
			// value in that range gets a call and both arrays must be long enough to index it. The
			// mapping passes bodyMesh as the face mesh, and the FT_HAIR values as the hair mesh
			// and hair texture.
			for (FASHIONTYPE i = FASHIONTYPE.FT_BODY; i <= FASHIONTYPE.FT_GLASS; i++)
			{
				GeneratePlayerFashion(playertype, i, fashionmeshtype[(int)i], fashiontexturetype[(int)i], bodyMesh, facemeshtype, facetextutetype, PlayerBaseObject, PlayerBaseTransforms, true);
			}

			// clubtype -1 means no clubs, as GenerateOutGamePlayer passes; bone paths are then
			// also not cached for this type.
			if( -1 != clubtype )
			{
                // Only dummyleftpath is checked because all fifteen dictionaries are filled
                // together in this block, so they always hold the same keys.
                if (!dummyleftpath.ContainsKey(playertype))
                {
                    dummyleftpath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Dummy02_L"));
                    dummyrightpath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Dummy01_R"));
                    leftanklepath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bip01 L Foot"));
                    rightangkepath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bip01 R Foot"));
                    leftkneepath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bip01 L Calf"));
                    rightkneepath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bip01 R Calf"));
                    lefthippath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bip01 L Thigh"));
                    righthippath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bip01 R Thigh"));
                    leftshoulderpath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bip01 L Clavicle"));
                    rightshoulderpath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bip01 R Clavicle"));
                    weistpath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bip01 Spine1"));
                    leftfrontskirtpath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bone02_SKIRT_LF"));
                    rightfrontskirtpath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bone01_SKIRT_RF"));
                    leftsideskirtpath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bone03_SKIRT_SL"));
                    rightsideskirtpath.Add(playertype, CUtil.Instance.GetTransformPath(PlayerBaseObject.transform, "Bone06_SKIRT_SR"));
                }

				// Left and right clubs are attached to these two dummy transforms; the paths come
				// from the cache, so they are found relative to this instance's root.
				Transform DummyLeft = PlayerBaseObject.transform.Find(dummyleftpath[playertype]);
				Transform DummyRight = PlayerBaseObject.transform.Find(dummyrightpath[playertype]);

				string ClubString = string.Format("{0:00}", clubtype);
				// Player type 7 loads its clubs from the "SCLUB" prefabs; every other type uses
				// "CLUB". The club prefab is searched in CLUB first, then BASICCLUB.
				bool Semi = (playertype == 7);
				
				GameObject ClubObject = ResourceLoader.Load((Semi ? "prefabs/CLUB/SCLUB " : "prefabs/CLUB/CLUB ") + ClubString) as GameObject;
				
				if( null == ClubObject ){
					ClubObject = ResourceLoader.Load((Semi ? "prefabs/BASICCLUB/SCLUB " : "prefabs/BASICCLUB/CLUB ") + ClubString) as GameObject;
				}
				
				if( null != ClubObject ){
					GameObject NewObject = (GameObject)GameObject.Instantiate(ClubObject, Vector3.zero, Quaternion.identity);
					MeshRenderer[] MeshRenderers = NewObject.GetComponentsInChildren<MeshRenderer>();
					
					foreach(MeshRenderer MeshRendererItem in MeshRenderers){
						
						Material[] ClubMaterial = MeshRendererItem.materials;
						foreach (Material matitem in ClubMaterial)
						{
							// The texture name ends with the last two characters of each
							// renderer's object name, so a club with mesh 3, texture 1 on an
							// object ending in "01" loads "CLUB_M03T0101". The object name must be
							// at least two characters long for Substring.
							string ClubPath = "Textures/Character/CLUB/CLUB_M" + string.Format("{0:00}", clubtype) + string.Format("T{0:00}", clubtxturetype) + MeshRendererItem.gameObject.name.Substring(MeshRendererItem.gameObject.name.Length - 2, 2);
							Texture MainTex = ResourceLoader.Load(ClubPath) as Texture;
							
							if( null == MainTex ){
								ClubPath = "Textures/Character/Basic/CLUB/CLUB_M" + string.Format("{0:00}", clubtype) + string.Format("T{0:00}", clubtxturetype) + MeshRendererItem.gameObject.name.Substring(MeshRendererItem.gameObject.name.Length - 2, 2);
								MainTex = ResourceLoader.Load(ClubPath) as Texture;
							}
							
							if( null != MainTex ){
								matitem.SetTexture("_MainTex", MainTex);
							}
						}
						
						MeshRendererItem.castShadows = false;
						MeshRendererItem.receiveShadows = false;
					}
					
					// The same prefab is instantiated twice with identical texturing: this copy is
					// named "CLUBLEFT" and hung on the left dummy, the next "CLUBRIGHT" on the
					// right one.
					NewObject.name = "CLUBLEFT";
					
					Transform NewTransform = NewObject.GetComponent<Transform>();
					NewTransform.parent = DummyLeft;
					NewTransform.localPosition = Vector3.zero;
					NewTransform.localRotation = Quaternion.Euler(Vector3.zero);
					
					NewObject = (GameObject)GameObject.Instantiate(ClubObject, Vector3.zero, Quaternion.identity);
					MeshRenderers = NewObject.GetComponentsInChildren<MeshRenderer>();
					
					foreach(MeshRenderer MeshRendererItem in MeshRenderers){
							
						Material[] ClubMaterial = MeshRendererItem.materials;
						foreach (Material matitem in ClubMaterial)
						{
							string ClubPath = "Textures/Character/CLUB/CLUB_M" + string.Format("{0:00}", clubtype) + string.Format("T{0:00}", clubtxturetype) + MeshRendererItem.gameObject.name.Substring(MeshRendererItem.gameObject.name.Length - 2, 2);
							Texture MainTex = ResourceLoader.Load(ClubPath) as Texture;
							
							if( null == MainTex ){
								ClubPath = "Textures/Character/Basic/CLUB/CLUB_M" + string.Format("{0:00}", clubtype) + string.Format("T{0:00}", clubtxturetype) + MeshRendererItem.gameObject.name.Substring(MeshRendererItem.gameObject.name.Length - 2, 2);
								MainTex = ResourceLoader.Load(ClubPath) as Texture;
							}
							
							if( null != MainTex ){
								matitem.SetTexture("_MainTex", MainTex);
							}
						}

						MeshRendererItem.castShadows = false;
						MeshRendererItem.receiveShadows = false;
					}
					
					NewObject.name = "CLUBRIGHT";
					
					NewTransform = NewObject.GetComponent<Transform>();
					NewTransform.parent = DummyRight;
					NewTransform.localPosition = Vector3.zero;
					NewTransform.localRotation = Quaternion.Euler(Vector3.zero);
				}else{
					Singleton<LogManager>.Instance.LogCrash("GeneratePlayer clubbaseresource null / " + (Semi ? "prefabs/CLUB/SCLUB " : "prefabs/CLUB/CLUB ") + ClubString);
				}						
			}
		}
		else
		{
			// Without resource loading an empty placeholder prefab is used, which has no skeleton,
			// fashion parts or clubs.
			GameObject EmptyJuniorPrefab = ResourceLoader.Load("prefabs/EmptyPlayer Prefab") as GameObject;
			if( null == EmptyJuniorPrefab ){
				Singleton<LogManager>.Instance.LogCrash("GeneratePlayer emptyplayer null");
			}
			PlayerBaseObject = (GameObject)GameObject.Instantiate(EmptyJuniorPrefab, startpos, Quaternion.Euler(startrotation));
		}
		
		PlayerBaseObject.name = "PlayerObject";
		
		// The avatar scale from GuiManager is applied last to the root, so every part built above
		// inherits it once.
		float addscale = GuiManager.Instance.AvatarScale;
		PlayerBaseObject.transform.localScale = new Vector3(1.0f * addscale, 1.0f * addscale, 1.0f * addscale);
				
		return PlayerBaseObject;
	}


	public static CPlayerOutGame GenerateOutGamePlayer(int playertype, int[] fashionmeshtype, int[] fashiontexturetype, int skincolortype, Vector3 startpos, Vector3 startrotation)
	{
		// Builds a full model with clubtype -1, so no clubs are attached and the bone-path cache
		// is not filled.
		GameObject PlayerBaseObject = GeneratePlayer(true, playertype, fashionmeshtype, fashiontexturetype, -1, 1, startpos, startrotation);
		CPlayerOutGame PlayerDefault = PlayerBaseObject.AddComponent<CPlayerOutGame>();
		PlayerDefault.SetFashionInfo(true, playertype, fashionmeshtype, fashiontexturetype);
		PlayerDefault.SetAnimationName();
		PlayerDefault.SetSkinColor(skincolortype);

		// A flat shadow object is parented under the player at a fixed small offset and scale, and
		// tinted through its own material instance (Renderer.material).
		GameObject DefaultPlayerShadow = ResourceLoader.Load("prefabs/PlayerShadowPlain Prefab") as GameObject;
		GameObject NewPlayerShadow = (GameObject)GameObject.Instantiate(DefaultPlayerShadow);
		NewPlayerShadow.transform.parent = PlayerBaseObject.transform;
		NewPlayerShadow.transform.localPosition = new Vector3(0.0315F, 0.0f, -0.0618F);
		NewPlayerShadow.transform.localScale = new Vector3(0.09384F, 0.09384F, 0.09384F);
		
		NewPlayerShadow.GetComponent<Renderer>().material.color = new Color(0.14f, 0.18f, 0.12f);
		NewPlayerShadow.GetComponent<Renderer>().material.SetColor ("_Emission", new Color(0.05f, 0.06f, 0.05f));
		
		// Also changes the scene's global ambient light to the out-of-game setting, which affects
		// everything in the scene, not only this player.
		RenderSettings.ambientLight = CEngine.Instance.m_CLightSetting.Ambient_OutGame;

		return PlayerDefault;
	}
	
	public static CPlayer GenerateInGamePlayer(CPlayer pPlayer, NetPlayerBase pNetPlayer, bool loadresource)
	{
		NetPlayerBase MyPlayerInfo = Singleton<RoomManager>.Instance.MyPlayer;
		// The local player is recognised by unique ID against RoomManager.MyPlayer; its look then
		// comes from local data instead of the join info.
		bool MyPlayer = (pNetPlayer.UniqueID == MyPlayerInfo.UniqueID);
		
		NetMessage.JOIN_INFO joininfo = pNetPlayer.GetJoinInfo();
		
		int playertype = Singleton<CreateChar2Mgr>.Instance.GetCharacterTypeFromArray(joininfo.charType);

		int facetype;
		int hairtype;
		int hairskin;
		int faceskin;
		int[] mesh;
		int[] texture;
		int clubindex;
		int clubtextutreindex;

		if (MyPlayer)
		{
			CHAR_INFO_ charinfo = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
			// The type read from joininfo is overwritten for the local player by its own char
			// info, and overwritten again with array entry 2 in intro mode when the tour list has
			// more than two entries and the intro step is 1.
			playertype = Singleton<CreateChar2Mgr>.Instance.GetCharacterTypeFromArray(charinfo.charType);
			if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode() && Singleton<IntroTutorialMgr>.Instance.mTourIDList.Count > 2 && Singleton<IntroTutorialMgr>.Instance.GetIntroStep() == 1)
				playertype = Singleton<CreateChar2Mgr>.Instance.GetCharacterTypeFromArray(2);
			facetype = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.faceType;
			hairtype = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.hairType;
			hairskin = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.hairSkin;
			faceskin = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.faceSkin;
			mesh = Singleton<InvenManager>.Instance.EquipManager.GetFashionMeshIndex();
			texture = Singleton<InvenManager>.Instance.EquipManager.GetFashionTextureIndex();
			clubindex = Singleton<InvenManager>.Instance.EquipManager.GetClubMeshIndex();
			clubtextutreindex = Singleton<InvenManager>.Instance.EquipManager.GetClubTextureIndex();
		}
		else
		{
			// Other players' face, hair and skin come from the baseBody array of their join info,
			// and their equipment indices are rebuilt from the net player.
			facetype = joininfo.baseBody[(int)JOIN_INFO.equipmentindex.Face];
			hairtype = joininfo.baseBody[(int)JOIN_INFO.equipmentindex.Hair];
			hairskin = joininfo.baseBody[(int)JOIN_INFO.equipmentindex.Hair_Skin];
			faceskin = joininfo.baseBody[(int)JOIN_INFO.equipmentindex.Skin];
			mesh = pNetPlayer.MakeEquipFashionIndex();
			texture = pNetPlayer.MakeEquipFashionTextureIndex();
			clubindex = pNetPlayer.MakeEquipClubIndex();
			clubtextutreindex = pNetPlayer.MakeEquipClubTextureIndex();
		}

		// The skin value faceskin is passed as the skin colour, and the player is built at the
		// origin.
		return GenerateInGamePlayer(pPlayer, pNetPlayer, loadresource, MyPlayer, playertype, mesh, texture, facetype, hairtype, hairskin, faceskin, clubindex, clubtextutreindex, Vector3.zero);
	
	}
	
	public static CPlayer GenerateInGamePlayer(CPlayer pPlayer, NetPlayerBase pNetPlayer, bool loadresource, bool myplayer, int playertype, int[] fashionmeshtype, int[] fashiontexturetype, int facemeshtype, int hairmeshtype, int hairtexturetype, int skincolortype, int clubtype, int clubtexturetype, Vector3 startpos)
	{
		int uniqueid = pNetPlayer.GetJoinInfo().uniqueId;
		int playerindex = pNetPlayer.GetJoinInfo().playerIndex;
		
		GameObject PlayerObject;
		GameObject PlayerChild;
		
		// A null pPlayer creates and registers a new player; otherwise the existing CPlayer and
		// its root are reused and only a fresh model is built, with no new ball or registry entry.
		bool isNewRoomPlayer = (null == pPlayer);
		GameObject ObjectEmpty = ResourceLoader.Load("prefabs/EmptyObject Prefab") as GameObject;
		if( isNewRoomPlayer ){
			PlayerObject = (GameObject)GameObject.Instantiate(ObjectEmpty, startpos, Quaternion.Euler(Vector3.zero));
			// The root name "Player_" + index + "(Me)_" or "_" + unique ID, e.g.
			// "Player_2(Me)_1045", carries the "Player_" prefix DeleteInGamePlayerAll uses to find
			// roots. DontDestroyOnLoad keeps it across scene loads.
			PlayerObject.name = "Player_" + playerindex + (myplayer ? "(Me)_" : "_") + uniqueid; 
			GameObject.DontDestroyOnLoad(PlayerObject);
		}else{
			PlayerObject = pPlayer.transform.parent.gameObject;
		}
		
		GameObject PlayerBaseObject = GeneratePlayer(loadresource, playertype, fashionmeshtype, fashiontexturetype, clubtype, clubtexturetype, startpos, new Vector3(0.0f, 0.0f, 0.0f));
		
		if (isNewRoomPlayer)
		{
			PlayerChild = (GameObject)GameObject.Instantiate(ObjectEmpty, Vector3.zero, Quaternion.Euler(Vector3.zero));
			PlayerChild.name = "PlayerChild";
			PlayerChild.transform.parent = PlayerObject.transform;
			pPlayer = PlayerChild.AddComponent<CPlayer>();
		}
		else
		{
			PlayerChild = pPlayer.gameObject;
		}
		
		// Final hierarchy: root "Player_…" → "PlayerChild" with the CPlayer → "PlayerObject"
		// model, with the ball added under the root below.
		PlayerBaseObject.transform.parent = PlayerChild.transform;
		
		// Fashion, animation, face, hair and skin settings are stored first; RefreshFashionChange
		// and RefreshSkinColorChange come after them so they work from the new values.
		pPlayer.SetFashionInfo(loadresource, playertype, fashionmeshtype, fashiontexturetype);
		pPlayer.SetAnimationName();
				
		pPlayer.SetFaceType(facemeshtype);
		pPlayer.SetHairType(hairmeshtype, hairtexturetype);
		
		pPlayer.SetSkinColor(skincolortype);
		
		pPlayer.SetPlayerName(pNetPlayer.m_strNick);
		pPlayer.SetUniqueId(uniqueid);
		pPlayer.SetNetPlayer(pNetPlayer);
		
		pPlayer.RefreshFashionChange();
		pPlayer.RefreshSkinColorChange();
		
		if( isNewRoomPlayer ){
			// Dictionary.Add throws if the unique ID is already registered, so a new player must
			// not reuse a registered ID.
			m_sRoomPlayerInstance.Add(uniqueid, pPlayer);
			
			if(myplayer){
				m_sMyPlayerInstance = pPlayer;
				pPlayer.SetMyPlayer(true);
			}else{
				pPlayer.SetMyPlayer(false);
			}
			
			// Each new player gets its own ball, linked to the CPlayer and parented under the
			// root, so DeleteInGamePlayer removes it with the root.
			GameObject BallObject = CBall.GenerateBall(pPlayer);
			CBall BallInstance = BallObject.GetComponent<CBall>();
			
			pPlayer.SetBall(BallInstance);
			BallObject.transform.parent = PlayerObject.transform;
			
		}
		
		// The true argument includes inactive children, so every object of the model, hidden parts
		// too, is moved to the "Player" layer.
		Transform[] PlayerObjectTransforms = PlayerBaseObject.GetComponentsInChildren<Transform>(true);
		
		foreach (Transform PlayerTransform in PlayerObjectTransforms)
		{
			PlayerTransform.gameObject.layer = LayerMask.NameToLayer("Player");
		}

		return pPlayer;
	}
	
	public static void DeleteInGamePlayerAll()
	{
		// Finds scene objects by the "Player_" name prefix set in GenerateInGamePlayer; Unity's
		// FindObjectsOfType returns active objects only, while the registry is cleared completely.
		GameObject[] arrGameObject = GameObject.FindObjectsOfType( typeof(GameObject) ) as GameObject[];
		foreach(GameObject go in arrGameObject)
		{
			if( go.name.StartsWith("Player_") == true ){
				GameObject.Destroy(go);
			}
		}
		
		// The first-on-green, first-hole-out and ceremony-winner references are not reset here.
		m_sRoomPlayerInstance.Clear();
		
		m_sCurPlayerInstance = null;
		m_sMyPlayerInstance = null;
	}
	
	public static void DeleteInGamePlayer(int uniqueid)
	{
		if( m_sRoomPlayerInstance.ContainsKey(uniqueid) == false ){
			return;
		}
		
		// Deactivates and clears the current player first if it is the one being deleted, so no
		// current reference points at a destroyed object.
		if(m_sCurPlayerInstance == m_sRoomPlayerInstance[uniqueid]){
			m_sCurPlayerInstance.SetActive(false);
			m_sCurPlayerInstance = null;
		}
		
		// Destroys the root (the parent of PlayerChild), which also removes the model and the
		// ball.
		GameObject.Destroy(m_sRoomPlayerInstance[uniqueid].transform.parent.gameObject);
		
		m_sRoomPlayerInstance.Remove(uniqueid);
	}

	public static void ChangePlayerUniqueID(int iOldID, int iNewID, bool bMyPlayer, NetPlayerBase kNewNetPlayer)
	{
		if (null == kNewNetPlayer)
		{
			Singleton<LogManager>.Instance.LogError("ChangePlayerUniqueID: null newNetPlayer");
			return;
		}

		// Rejecting an ID that is already registered keeps the later Add from throwing and from
		// overwriting another player.
		if (true == m_sRoomPlayerInstance.ContainsKey(iNewID))
		{
			Singleton<LogManager>.Instance.LogUnityError("ChangePlayerUniqueID: Invalid NewID[" + iNewID + "]");
			return;
		}

		// A missing old ID is logged by GetRoomPlayerByUniqueId and ends the call with no change.
		CPlayer kOldPlayer = GetRoomPlayerByUniqueId(iOldID);
		if (null == kOldPlayer)
			return;

		kOldPlayer.SetNetPlayer(kNewNetPlayer);
		kOldPlayer.SetUniqueId(iNewID);

		// Remove then Add moves the same CPlayer to the new key; the scene object names still
		// contain the old ID.
		m_sRoomPlayerInstance.Remove(iOldID);
		m_sRoomPlayerInstance.Add(iNewID, kOldPlayer);
		
		kOldPlayer.SetMyPlayer(bMyPlayer);
		// Setting bMyPlayer to false clears the player's flag but leaves m_sMyPlayerInstance as it
		// was.
		if (bMyPlayer)
			m_sMyPlayerInstance = kOldPlayer;
	}
		
	public static void SetActive(int uniqueid, bool active)
	{
		// Ignores the result; an unknown ID gives null, which SetActive(CPlayer, bool) turns into
		// false with no change.
		SetActive(GetRoomPlayerByUniqueId(uniqueid), active);
	}
	
	public static bool SetActive(CPlayer nextplayer, bool active)
	{
		if( null == nextplayer ){
			return false;
		}
		
		if(active)
		{
			// Returns false for the player already current, so it is not reactivated.
			if (m_sCurPlayerInstance == nextplayer)
				return false;
			
			if(null != m_sCurPlayerInstance){
				m_sCurPlayerInstance.SetActive(false);
			}
			
			// Deactivating (active false) only calls SetActive(false) on that player and leaves
			// m_sCurPlayerInstance unchanged, even if it is that player.
			m_sCurPlayerInstance = nextplayer;
		}
		
		nextplayer.SetActive(active);
		
		return true;
	}

	public static bool SetActiveTopPlayer(string nickName)
    {
		// Activates the first player in dictionary order whose name equals nickName; false if none
		// matches.
		IDictionaryEnumerator iterator = m_sRoomPlayerInstance.GetEnumerator();
		while (iterator.MoveNext()) 
		{
			CPlayer pPlayer = (CPlayer)iterator.Entry.Value;
			if (pPlayer.GetPlayerName() == nickName)
			{
				SetActive(pPlayer, true);
				return true;
			}
		}

		return false;
	}

	public static void SetActiveTopPlayer()
	{
		// 999 is a score ceiling: only players whose total score is below it can be chosen. Under
		// the long-putting or near-pin rule the ceiling becomes int.MaxValue so any score
		// qualifies.
		int maxScore = 999;
		CPlayer candidate = null;
		int AImaxScore = 999;
		CPlayer AIcandidate = null;

		if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
		{
			maxScore = int.MaxValue;
			AImaxScore = int.MaxValue;
		}

		IDictionaryEnumerator iterator = m_sRoomPlayerInstance.GetEnumerator();
		while (iterator.MoveNext()) 
		{
			CPlayer pPlayer = (CPlayer)iterator.Entry.Value;

			if (null != pPlayer.GetNetPlayer())
			{
				// Players whose net player is a NetAIPlayer are skipped entirely and are never
				// candidates.
				NetAIPlayer pAIplayer = pPlayer.GetNetPlayer() as NetAIPlayer;
				if (null != pAIplayer)
				{
					//AI비행기는 빼자. 탑뷰에 안잡히게. ISSUE 34940
					continue;
				}
			}

			// Human candidates are other players not holed out; the lowest total score wins, and
			// with the strict comparison a tie keeps the player met first in dictionary order.
			if (false == pPlayer.IsMyPlayer() && false == pPlayer.IsAIPlayer() && false == pPlayer.IsHoleOut())
			{
				if (maxScore > pPlayer.GetTotalScore())
				{
					maxScore = pPlayer.GetTotalScore();
					candidate = pPlayer;
				}
			}

			//AI먼저 찾는아가 아니라면 AI도 해당 후보군에 넣는다.
			if (false == pPlayer.IsMyPlayer() && true == pPlayer.IsAIPlayer() && false == pPlayer.IsHoleOut())
			{
				if (AImaxScore > pPlayer.GetTotalScore())
				{
					AImaxScore = pPlayer.GetTotalScore();
					AIcandidate = pPlayer;
				}
			}
		}

		if (null == candidate)
		{
			candidate = AIcandidate;
			maxScore = AImaxScore;
		}

		if (null != candidate)
		{
			Singleton<LogManager>.Instance.Log("SetActiveTopPlayer : " + candidate.GetPlayerName());
			SetActive(candidate, true);

			// A one-shot "change" animation plays at the screen centre whenever the viewed player
			// switches.
			new GuiOneShotAni(GuiManager.Instance.Canvas, "TinyAni/change", new Vector2(Screen.width / 2, Screen.height / 2), null, false, 0, true);
		}
		else
		{
			Singleton<LogManager>.Instance.Log("SetActiveTopPlayer : " + "Not Found Player to Observe" + ", " + Singleton<RoomManager>.Instance.IsPVP() + ", " + Singleton<RoomManager>.Instance.GetHoleArrayIndex());

			
			// With no player left to watch, the early loading screen and a loading tip start, when
			// the engine reports that the hole is going on to early loading.
			if (CEngine.Instance.IsHoleProceedingEarlyLoadingScreen() == true)
			{
				Singleton<LogManager>.Instance.Log("SetActiveTopPlayer : " + "Start Early Loading Screen");
				
				CEngine.Instance.StartLoadingScreen();
				CEngine.Instance.StartLoadingTip(true);
			}
		}
	}
	
	public static HoleResultData PlayCeremony()
	{
		HoleResultData kHoleResultData;
		// Picks the hole's first-ranked result, from the winning team in team play; PvP and gamble
		// matches then replace it with their own winner, falling back to the winner by points when
		// the first lookup gives null.
		if (Singleton<RoomManager>.Instance.IsTeamPlaying())
		{
			kHoleResultData = Singleton<GameHistoryManager>.Instance.GetFirstRankTeam(CEngine.Instance.m_nHoleNumber, Singleton<RoomManager>.Instance.GetWinnerTeam());
		}
		else
		{
			kHoleResultData = Singleton<GameHistoryManager>.Instance.GetFirstRank(CEngine.Instance.m_nHoleNumber);
		}

		if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch())
		{
			kHoleResultData = Singleton<GameHistoryManager>.Instance.GetMatchWinnerData(CEngine.Instance.m_nHoleNumber);
			if (kHoleResultData == null)
			{
				kHoleResultData = Singleton<GameHistoryManager>.Instance.GetMatchWinnerDataByPoint(CEngine.Instance.m_nHoleNumber);
			}
		}

		//// 겜블 매치
		else if (Singleton<RoomManager>.Instance.IsGambleMatchMode())
		{
			kHoleResultData = Singleton<GameHistoryManager>.Instance.GetSkinsWinnerData(CEngine.Instance.m_nHoleNumber);
			if (kHoleResultData == null)
			{
				kHoleResultData = Singleton<GameHistoryManager>.Instance.GetSkinsWinnerDataByPoint(CEngine.Instance.m_nHoleNumber);
			}
		}
		Singleton<LogManager>.Instance.Log("PlayCeremony : " + CEngine.Instance.m_nHoleNumber + ", " + kHoleResultData);
		if (null != kHoleResultData)
		{
			// The winner is found by comparing the result's login ID with player names.
			m_pCeremonyWinner = GetRoomPlayerByName(kHoleResultData.loginId);
			if (null != m_pCeremonyWinner)
			{
				// Outside multi games, a winner other than the local user is shown only after the
				// friend fashion info request is sent, and only if that login ID is a friend.
				// Otherwise the call falls through, logs a failure and returns null. In every
				// other found case the ceremony plays at once.
				if (false == Singleton<RoomManager>.Instance.IsMultiGame() && false == m_pCeremonyWinner.IsMyPlayer())
				{
					FriendData friend = Singleton<FriendManager>.Instance.GetMyFriend(kHoleResultData.loginId);
					Singleton<LogManager>.Instance.Log("PlayCeremony Found, Request : " + kHoleResultData.loginId + ", " + friend);
					if (null != friend)
					{
						Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_FASHION_INFO(friend.uid);
						return kHoleResultData;
					}
				}
				else
				{
					Singleton<LogManager>.Instance.Log("PlayCeremony Found, Play : " + kHoleResultData.loginId);
					PlayCeremonyWinner(null);
					return kHoleResultData;
				}
			}
		}
		Singleton<LogManager>.Instance.Log("PlayCeremony fail : " + kHoleResultData);
		return null;
	}
	
	public static void PlayCeremonyWinner(sGAME_ANS_FRIEND_FASHION_INFO data)
	{
		Singleton<LogManager>.Instance.Log("PlayCeremonyWinner : " + m_pCeremonyWinner + ", " + data);
		if (null != m_pCeremonyWinner)
		{
			// Fashion data, when given, overwrites the winner's join info character type, base
			// body and set ID before the winner is made current and put into the ceremony state.
			if (null != data)
			{
				NetPlayerBase netPlayer = m_pCeremonyWinner.GetNetPlayer();
				NetMessage.JOIN_INFO joininfo = netPlayer.GetJoinInfo();

				joininfo.charType = data.charType;
				joininfo.baseBody = data.baseBody;
				joininfo.setId = data.fashionSetId;
			}
			SetActive(m_pCeremonyWinner, true);
			m_pCeremonyWinner.SetState(PLAYERSTATE.PS_CEREMONY);
		}
	}
	
	public static bool IsCeremonyWinner()
	{
		if( null != m_pCeremonyWinner ){
			
			// Relies on PLAYERSTATE ordering: every state from PS_CEREMONY through PS_CEREMONYEND
			// counts as the ceremony.
			return (m_pCeremonyWinner.GetState() >= PLAYERSTATE.PS_CEREMONY && m_pCeremonyWinner.GetState() <= PLAYERSTATE.PS_CEREMONYEND);
		}
		
		return false;
	}
	
	
	
	public static CPlayer GetFirstViewPlayer()
	{
		// In PvP and gamble matches, while RoomManager is still waiting for players to load, the
		// player with the local nickname is shown first.
		if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || Singleton<RoomManager>.Instance.IsGambleMatchMode())
		{
			if (Singleton<RoomManager>.Instance.mLoadingWaitPlayer)
			{
				IDictionaryEnumerator iterator = m_sRoomPlayerInstance.GetEnumerator();
				while (iterator.MoveNext())
				{
					CPlayer player = (CPlayer)iterator.Entry.Value;
					if (Singleton<RoomManager>.Instance.MyPlayer.m_strNick == player.GetPlayerName())
					{
						return player;
					}
				}
			}
		}
		// Otherwise the local player is shown while not holed out.
		if (null != MyPlayerInstance() && MyPlayerInstance().IsHoleOut() == false)
		{
			return MyPlayerInstance();
		}

		List<CPlayer> playing_Bot = new List<CPlayer>();
		IDictionaryEnumerator iterator2 = m_sRoomPlayerInstance.GetEnumerator();
		while (iterator2.MoveNext())
		{
			CPlayer pPlayer = (CPlayer)iterator2.Entry.Value;
			NetPlayerBase player2 = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(pPlayer.GetUniqueId());
			// Skips players no longer known to RoomManager or already holed out.
			if (null == player2 || pPlayer.IsHoleOut()) continue;

			// In PvP or gamble matches the first other player in dictionary order is returned at
			// once; in other modes a player with the local nickname is returned, and every
			// remaining player joins the fallback list.
			if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || Singleton<RoomManager>.Instance.IsGambleMatchMode())
			{
				if (pPlayer.GetPlayerName() != Singleton<RoomManager>.Instance.MyPlayer.m_strNick && false == pPlayer.IsHoleOut())
				{
					return pPlayer;
				}
			}

			if (false == Singleton<PvpMatchMgr>.Instance.IsPvpMatch()
				&& false == Singleton<RoomManager>.Instance.IsGambleMatchMode()
				&& pPlayer.GetPlayerName() == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
			{
				return pPlayer;
			}

			playing_Bot.Add(pPlayer);
		}

		// With no one still playing: the player with the local login ID, then the first registered
		// player, then null.
		if (playing_Bot.Count == 0)
		{
			Singleton<LogManager>.Instance.LogError("Can Not Find Playing Player");
			CPlayer playerFirst = GetRoomPlayerByloginId(Singleton<RoomManager>.Instance.MyPlayer.LoginID);
			if (null != playerFirst)
			{
				return playerFirst;
			}

			Dictionary<int, CPlayer>.Enumerator it = m_sRoomPlayerInstance.GetEnumerator();
			if (it.MoveNext())
			{
				return it.Current.Value;
			}

			Singleton<LogManager>.Instance.LogError("Finally Can Not Find First View Player");

			return null;
		}

		// Sorts human players before AI ones, then by ascending total score, so e.g. scores 72 and
		// 70 among humans put the 70 first; List.Sort is not stable, so equal scores keep no fixed
		// order.
		playing_Bot.Sort(delegate(CPlayer user1, CPlayer user2)
		{
			NetPlayerBase user1_net = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(user1.GetUniqueId());
			NetPlayerBase user2_net = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(user2.GetUniqueId());

			// AI는 항상 뒤로 보낸다.
			if (user1_net.GetJoinInfo().aiPlayer && !user2_net.GetJoinInfo().aiPlayer)
			{
				return 1;
			}
			else if (!user1_net.GetJoinInfo().aiPlayer && user2_net.GetJoinInfo().aiPlayer)
			{
				return -1;
			}

			// 나머지는 스코어 기준.
			return user1.GetTotalScore().CompareTo(user2.GetTotalScore());
		});

		return playing_Bot[0];
	}

	public static bool IsMyTurn()
	{
		// True only while the local player exists and is also the current player.
		return (null != m_sMyPlayerInstance && m_sMyPlayerInstance == m_sCurPlayerInstance);
	}
	
	public static void InitCourse()
	{
		IDictionaryEnumerator iterator = m_sRoomPlayerInstance.GetEnumerator();
		while (iterator.MoveNext()) 
		{
			CPlayer pPlayer = (CPlayer)iterator.Entry.Value;
			pPlayer.InitCourse();
		}
	}

	public static void InitHole()
	{
		IDictionaryEnumerator iterator = m_sRoomPlayerInstance.GetEnumerator();
		while (iterator.MoveNext()) 
		{
			CPlayer pPlayer = (CPlayer)iterator.Entry.Value;
			pPlayer.InitHole();
		}
		
 		// Clears the per-hole first-on-green and first-hole-out players after every player has run
 		// InitHole.
 		m_sFirstHoleOutPlayerInstance = null;
		m_sFirstOnGreenPlayerInstance = null;
	}
	
	public static void UpdateTime(float deltatime)
	{
		bool gaugerunstate = CEngine.Instance.IsGaugeRunState();
		
		if(CEngine.Instance.m_bTestLog){
			Singleton<LogManager>.Instance.LogError("CPlayerManager Update : " + m_sRoomPlayerInstance.Count + ", " + deltatime + ", " + gaugerunstate);
		}
		
		// While the gauge runs only the current player is updated; otherwise every registered
		// player is.
		if( gaugerunstate ){
			
			if(null != m_sCurPlayerInstance){
				m_sCurPlayerInstance.UpdateTime(deltatime);
			}	
		}else{		
			IDictionaryEnumerator iterator = m_sRoomPlayerInstance.GetEnumerator();
			while (iterator.MoveNext()) 
			{
				CPlayer pPlayer = (CPlayer)iterator.Entry.Value;
				pPlayer.UpdateTime(deltatime);
			}
		}
	}
	
	public static void SetAllPlayerHoleOut()
	{
		IDictionaryEnumerator iterator = m_sRoomPlayerInstance.GetEnumerator();
		while (iterator.MoveNext()) 
		{
			CPlayer pPlayer = (CPlayer)iterator.Entry.Value;
			// ConcedeEndCheck runs before the state change to PS_HOLEOUT for every player.
			pPlayer.ConcedeEndCheck();
			pPlayer.SetState(PLAYERSTATE.PS_HOLEOUT);
		}
	}
	
	public static void SetFirstOnGreenPlayer(CPlayer pPlayer)
	{
		m_sFirstOnGreenPlayerInstance = pPlayer;
	}

	public static void SetFirstHoleOutPlayer(CPlayer pPlayer)
	{
		m_sFirstHoleOutPlayerInstance = pPlayer;
	}
	
	public static IDictionaryEnumerator GetRoomPlayerEnumerator()
	{
		// The enumerator becomes invalid if the registry changes, so adding or deleting players
		// during the caller's loop throws on the next MoveNext.
		return (IDictionaryEnumerator)m_sRoomPlayerInstance.GetEnumerator();
	}
	
	public static CPlayer GetRoomPlayerByName(string playername)
	{
		IDictionaryEnumerator iterator = m_sRoomPlayerInstance.GetEnumerator();
		while (iterator.MoveNext()) 
		{
			CPlayer pPlayer = (CPlayer)iterator.Entry.Value;

			// Uses string.Equals on the stored name, so the match is exact and case-sensitive; the
			// first match in dictionary order is returned.
			if (pPlayer.GetPlayerName().Equals(playername))
			{
				return pPlayer;
			}
		}
		return null;
	}
	
	public static void EnterOneToOneMatch()
	{
		bool SendProtocol = false;
		// Level and grade of the local user decide which divisions and tournaments are open.
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		int grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
		
		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH);
		Singleton<LogManager>.Instance.Log("Enter one to one match");
		// GetNextDivision takes no argument, so DivisionManager keeps the position that
		// GetFirstDivision started; the loop ends when it returns null.
		for (Division divisionItem = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.SYVOVO); divisionItem != null; divisionItem = Singleton<DivisionManager>.Instance.GetNextDivision())
		{
			// A division qualifies only if active, set to pick its tournament automatically, and
			// open to this level and grade.
			if( divisionItem.m_bActive && divisionItem.m_bAutoTournamentSelect && (JoinCondition.eConditionError.eConditionError_NONE == divisionItem.m_JoinCondition.IsEnable(level, (NetMessage.eCHAR_GRADE)grade)) )
			{
				Tournament pkTourament = divisionItem.GetSuitableTournament(level, grade);
				
				// The tournament must be a two-player single game in PvP match mode; the first one
				// found is used.
				if (null != pkTourament && pkTourament.m_byJoinMax == 2 && pkTourament.m_eGameType == gs.Tournament.GAME_TYPE.GAMETYPE_SINGLEGAME && pkTourament.m_eGameMode == NetMessage.eGAME_MODE_.MODE_PVPMATCH)
				{
					Singleton<LogManager>.Instance.Log("Tournament ID : " + pkTourament.ID);
					Singleton<LogManager>.Instance.Log("Division ID : " + divisionItem.ID);
					Singleton<LogManager>.Instance.Log("Mode : " + pkTourament.m_eGameMode.ToString());
					Singleton<LogManager>.Instance.Log("Type : " + pkTourament.m_eGameType.ToString());
					Singleton<LogManager>.Instance.Log("Join Max : " + pkTourament.m_byJoinMax.ToString()); 
					
					// The selection is stored and saved in LobbyActionMgr before the game state
					// changes and the PvP room info request is sent.
					LobbyActionMgr.Instance.mLastPlayGameMode = 7;
					LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.PVP_MATCH;
					LobbyActionMgr.Instance.SelectGameIndex = pkTourament.ID;
					LobbyActionMgr.Instance.SelectTournament = pkTourament;
					LobbyActionMgr.Instance.DivisionID = divisionItem.ID;
					LobbyActionMgr.Instance.SaveSelectData();
					
					//씬이동.
					CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_ROOM;
					Singleton<CNetwork>.Instance.GAME_REQ_PVP_ROOM_INFO();
					
					SendProtocol = true;
					break;
				}
			}
		}
		// No fitting division or tournament shows the localized "SOURCECODE_402" message box.
		if( false == SendProtocol ){
			//대전에 맞는 토너먼트가 없음.
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_402", false), ConstEHeader.EHTYPE.EHTYPE_GAMEEXIT_CONFIRM, null);
		}
	}

	/// <summary>
	/// The multi-player (10P) match: like the one-to-one match, with a versus tournament of the
	/// division that takes more than two players.
	/// </summary>
	public static void EnterMultiMatch()
	{
		// Same division scan as EnterOneToOneMatch, with eGAME_MODE_10P as the clicked mode.
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		int grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_10P);
		for (Division divisionItem = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.SYVOVO); divisionItem != null; divisionItem = Singleton<DivisionManager>.Instance.GetNextDivision())
		{
			if (!divisionItem.m_bActive || !divisionItem.m_bAutoTournamentSelect || JoinCondition.eConditionError.eConditionError_NONE != divisionItem.m_JoinCondition.IsEnable(level, (NetMessage.eCHAR_GRADE)grade))
				continue;
			Tournament pkTourament = divisionItem.GetSuitableTournament(level, grade);
			// Any suitable tournament with more than two places is taken, e.g. JoinMax 10; game
			// type and mode are not checked here.
			if (null == pkTourament || pkTourament.m_byJoinMax <= 2)
				continue;
			LobbyActionMgr.Instance.mLastPlayGameMode = 2;
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.PVP_MATCH;
			LobbyActionMgr.Instance.SelectGameIndex = pkTourament.ID;
			LobbyActionMgr.Instance.SelectTournament = pkTourament;
			LobbyActionMgr.Instance.DivisionID = divisionItem.ID;
			LobbyActionMgr.Instance.SaveSelectData();
			CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_ROOM;
			Singleton<CNetwork>.Instance.GAME_REQ_PVP_ROOM_INFO();
			return;
		}
		// Reached only when the loop finds nothing, since a match returns right after sending the
		// request.
		CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_402", false), ConstEHeader.EHTYPE.EHTYPE_GAMEEXIT_CONFIRM, null);
	}

	/// <summary>
	/// The friends-invite match: a room of the friends-invite division's tournament (the course,
	/// tee and hole count the window chose go to the room's tournament), which the friends then join.
	/// </summary>
	public static void EnterFriendInviteMatch(bool bTournament, int nCourseIdx, int nTeeType, int nHoleCount)
	{
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		int grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDSINVITE);
		// Scans the friends-invite divisions; the auto-select flag is not required here.
		for (Division divisionItem = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_FRIENDSINVITE); divisionItem != null; divisionItem = Singleton<DivisionManager>.Instance.GetNextDivision())
		{
			if (!divisionItem.m_bActive || JoinCondition.eConditionError.eConditionError_NONE != divisionItem.m_JoinCondition.IsEnable(level, (NetMessage.eCHAR_GRADE)grade))
				continue;
			Tournament pkTourament = divisionItem.GetSuitableTournament(level, grade);
			if (null == pkTourament)
				continue;
			LobbyActionMgr.Instance.mLastPlayGameMode = 5;
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_FRIENDSINVITE;
			LobbyActionMgr.Instance.SelectGameIndex = pkTourament.ID;
			LobbyActionMgr.Instance.SelectTournament = pkTourament;
			LobbyActionMgr.Instance.DivisionID = divisionItem.ID;
			LobbyActionMgr.Instance.SaveSelectData();
			CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_ROOM;
			// Course and tee settings are packed as tee × 100 + holes, e.g. tee 2 with 18 holes
			// sends 218; the tournament flag is sent as 1 or 0.
			Singleton<CNetwork>.Instance.GAME_REQ_ROOM_CREATE(pkTourament.ID, bTournament ? 1 : 0, nCourseIdx, nTeeType * 100 + nHoleCount);
			return;
		}
		CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_402", false), ConstEHeader.EHTYPE.EHTYPE_GAMEEXIT_CONFIRM, null);
	}

	public static void EnterPVPTournamentMatch()
	{
		bool SendProtocol = false;
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		int grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;

		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT);
		Singleton<LogManager>.Instance.Log("Enter PVPTournament match");

		// The division is used only for its ID in the logs and the saved selection; the tournament
		// comes from the selected PvP tournament round.
		Division divisionItem = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.PVPTOURNAMENT_MATCH);
		if (Singleton<PVPTournamentMgr>.Instance.SelectedRound == null)
		{
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_402", false), ConstEHeader.EHTYPE.EHTYPE_GAMEEXIT_CONFIRM, null);
			return;
		}

		Tournament pkTourament = Singleton<PVPTournamentMgr>.Instance.SelectedRound.m_Tour;
		// The round's tournament must be a two-player single game in PvP tournament mode.
		if (null != pkTourament && pkTourament.m_byJoinMax == 2 && pkTourament.m_eGameType == gs.Tournament.GAME_TYPE.GAMETYPE_SINGLEGAME && pkTourament.m_eGameMode == NetMessage.eGAME_MODE_.MODE_PVPTOURNAMENTMATCH)
		{
			Singleton<LogManager>.Instance.Log("Tournament ID : " + pkTourament.ID);
			Singleton<LogManager>.Instance.Log("Division ID : " + divisionItem.ID);
			Singleton<LogManager>.Instance.Log("Mode : " + pkTourament.m_eGameMode.ToString());
			Singleton<LogManager>.Instance.Log("Type : " + pkTourament.m_eGameType.ToString());
			Singleton<LogManager>.Instance.Log("Join Max : " + pkTourament.m_byJoinMax.ToString());

			// The main mode type is also saved, cast to a byte, as the last played game mode.
			LobbyActionMgr.Instance.mLastPlayGameMode = (byte)gs.Tournament.MAINMODE_TYPE.PVPTOURNAMENT_MATCH;
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.PVPTOURNAMENT_MATCH;
			LobbyActionMgr.Instance.SelectGameIndex = pkTourament.ID;
			LobbyActionMgr.Instance.SelectTournament = pkTourament;
			LobbyActionMgr.Instance.DivisionID = divisionItem.ID;
			LobbyActionMgr.Instance.SaveSelectData();

			//씬이동.
			CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.PVPTOURNAMENT;
			Singleton<CNetwork>.Instance.GAME_REQ_PVPTOURNAMENT_ROOM_INFO();

			SendProtocol = true;
		}
		if (false == SendProtocol)
		{
			//대전에 맞는 토너먼트가 없음.
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_402", false), ConstEHeader.EHTYPE.EHTYPE_GAMEEXIT_CONFIRM, null);
		}
	}

	public static void EnterSkinsMatch(int matchID)
	{
		bool SendProtocol = false;

		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH);


		Singleton<LogManager>.Instance.Log("Enter Skins match");

		// A selected gamble round is required, although the tournament itself is read from the
		// skins course.
		if (Singleton<GambleMatchManager>.Instance.SelectRound == null)
		{
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_402", false), ConstEHeader.EHTYPE.EHTYPE_GAMEEXIT_CONFIRM, null);
			return;
		}

		Tournament pkTourament = Singleton<GambleMatchManager>.Instance.SkinsCourse.m_tournament;
		// Needs at least two places, the skins game type and gamble match mode; LobbyActionMgr is
		// saved with whatever selection it already holds.
		if (null != pkTourament && pkTourament.m_byJoinMax >= 2 && pkTourament.m_eGameType == gs.Tournament.GAME_TYPE.GAMETYPE_SKINS && pkTourament.m_eGameMode == NetMessage.eGAME_MODE_.MODE_GAMBLEMATCH)
		{
			LobbyActionMgr.Instance.SaveSelectData();

			CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.SKINMATCH;
			Singleton<CNetwork>.Instance.GAME_REQ_SKINS_ROOM_INFO(matchID);
			SendProtocol = true;
		}
		if (false == SendProtocol)
		{
			//대전에 맞는 토너먼트가 없음.
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_402", false), ConstEHeader.EHTYPE.EHTYPE_GAMEEXIT_CONFIRM, null);
		}
	}

	public static void EnterGrandChampionShip()
	{
		bool SendProtocol = false;
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		int grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;

		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GRANDCHAMPION);
		Singleton<LogManager>.Instance.Log("GrandChampionShip");

		Division divisionItem = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.GRAND_CHAMPION);
		// The tournament comes from the grand championship manager; only a null result is
		// rejected, with no join-size or mode check.
		Tournament pkTourament = Singleton<GrandChampionShipManager>.Instance.GetSelectMatchTournament();

		if ( null != pkTourament )
		{
			Singleton<LogManager>.Instance.Log("Tournament ID : " + pkTourament.ID);
			Singleton<LogManager>.Instance.Log("Division ID : " + divisionItem.ID);
			Singleton<LogManager>.Instance.Log("Mode : " + pkTourament.m_eGameMode.ToString());
			Singleton<LogManager>.Instance.Log("Type : " + pkTourament.m_eGameType.ToString());
			Singleton<LogManager>.Instance.Log("Join Max : " + pkTourament.m_byJoinMax.ToString());

			LobbyActionMgr.Instance.mLastPlayGameMode = (byte)gs.Tournament.MAINMODE_TYPE.GRAND_CHAMPION;
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.GRAND_CHAMPION;
			LobbyActionMgr.Instance.SelectGameIndex = pkTourament.ID;
			LobbyActionMgr.Instance.SelectTournament = pkTourament;
			LobbyActionMgr.Instance.DivisionID = divisionItem.ID;
			LobbyActionMgr.Instance.SaveSelectData();

			//씬이동.
			Singleton<CNetwork>.Instance.GAME_REQ_GRAND_CAMPIONSHIP_ROOM_INFO((ushort)pkTourament.ID);

			SendProtocol = true;
		}
		if (false == SendProtocol)
		{
			//대전에 맞는 토너먼트가 없음.
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_402", false), ConstEHeader.EHTYPE.EHTYPE_GAMEEXIT_CONFIRM, null);
		}
	}
	
	public static bool EnterTourMulti()
	{
		Tournament tour = null;
		if (null != Singleton<TourManager>.Instance.SelectRound)
			tour = Singleton<TourManager>.Instance.SelectRound.m_kTournament;

		Division divisionItem = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.TOURNAMENT_MATCH);

		// Needs a selected tour round whose tournament passes its own join condition, and a
		// tournament-match division.
		if ( null != tour && true == tour.CheckJoinCondition() && null != divisionItem )
		{
			LobbyActionMgr.Instance.SelectTournament = tour;
			LobbyActionMgr.Instance.DivisionID = divisionItem.ID;
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.TOURNAMENT_MATCH;
			LobbyActionMgr.Instance.mLastPlayGameMode = (byte)gs.Tournament.MAINMODE_TYPE.TOURNAMENT_MATCH;
			LobbyActionMgr.Instance.SaveSelectData();

			// Creates the room with the normal level type and zero for both course and tee
			// settings.
			Singleton<CNetwork>.Instance.GAME_REQ_ROOM_CREATE((UInt16)tour.ID, (byte)eGAME_LEVEL_TYPE.LEVEL_TYPE_NORMAL, 0, 0);
		}
		else
		{
			// On failure the message text is looked up by the error enum's name, and false tells
			// the caller no request was sent.
			CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText(eNETWORK_ERROR_MSG.eNETWORK_ERROR_LESS_TOUR_SEASON_SCORE.ToString(), false), ConstEHeader.EHTYPE.EHTYPE_GAMEEXIT_CONFIRM, null);
			return false;
		}
		return true;
	}
	
	public static void EnterWorldRankMulti()
	{
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		eCHAR_GRADE grade = (eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;

		gs.Tournament.MAINMODE_TYPE maintype = gs.Tournament.MAINMODE_TYPE.WORLDRANKING;
		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING);
		Singleton<LogManager>.Instance.Log("Enter multi match");
		for (Division divisionItem = Singleton<DivisionManager>.Instance.GetFirstDivision(maintype); divisionItem != null; divisionItem = Singleton<DivisionManager>.Instance.GetNextDivision())
		{
			// Only active divisions that are open to the player and not auto-select are
			// considered.
			if (divisionItem.m_bActive && JoinCondition.eConditionError.eConditionError_NONE == divisionItem.m_JoinCondition.IsEnable(level, grade) && !divisionItem.m_bAutoTournamentSelect)//이미 자동 선택으로 들어간 토너먼트는 제외
			{
				Tournament pkTourament = divisionItem.GetSuitableTournament(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);

				// Needs more than two places, a single game and standard mode; the division ID is
				// saved, but not the tournament.
				if ( null != pkTourament && pkTourament.m_byJoinMax > 2 && pkTourament.m_eGameType == gs.Tournament.GAME_TYPE.GAMETYPE_SINGLEGAME && pkTourament.m_eGameMode == NetMessage.eGAME_MODE_.MODE_STANDARD )
				{
					// 자동 선택 아닌 일반 조건에 맞는 것들(기본 방)
					LobbyActionMgr.Instance.DivisionID = divisionItem.ID;
					LobbyActionMgr.Instance.mLastPlayGameMode = (byte)gs.Tournament.MAINMODE_TYPE.WORLDRANKING;
					LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.WORLDRANKING;
					LobbyActionMgr.Instance.SaveSelectData();
					
					//씬이동.
					CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_ROOMSELECT;
					
					CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.LOBBY_TO_ROOM, string.Empty);
					
					break;
				}
			}
		}
		// The waiting room list is requested after the loop in every case, also when no division
		// matched.
		Singleton<CNetwork>.Instance.GAME_REQ_WAIT_CONVENTION_ROOM_LIST();
	}
	
	public static void EnterEventMatch()
	{
		bool SendProtocol = false;
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		int grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
		
		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH);
		Singleton<LogManager>.Instance.Log("Enter event match");
		
		EventMatchCompetitionInfo mEventMatch = Singleton<RoomManager>.Instance.CurrentEventMatch;
		
		// Without a current event match the call only logs an error.
		if(null == mEventMatch)
		{
			Singleton<LogManager>.Instance.LogError("EventMatch is null.");
			return;
		}
		for (Division divisionItem = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.EVENTMATCH); divisionItem != null; divisionItem = Singleton<DivisionManager>.Instance.GetNextDivision())
		{
			if( divisionItem.m_bActive && !divisionItem.m_bAutoTournamentSelect)//이미 자동 선택으로 들어간 토너먼트는 제외
			{
				// The tournament is looked up by the event match's tournament index in each active
				// non-auto division.
				Tournament pkTourament = divisionItem.GetTournament(mEventMatch.m_iTournamentIndex);
				// It must be a ten-player single game in event mode; if no division has one,
				// nothing is sent and no message box is shown.
				if (null != pkTourament && pkTourament.m_byJoinMax == 10 && pkTourament.m_eGameType == gs.Tournament.GAME_TYPE.GAMETYPE_SINGLEGAME && pkTourament.m_eGameMode == NetMessage.eGAME_MODE_.MODE_EVENT )
				{
					Singleton<LogManager>.Instance.Log("Tournament ID : " + pkTourament.ID);
					Singleton<LogManager>.Instance.Log("Division ID : " + divisionItem.ID);
					Singleton<LogManager>.Instance.Log("Mode : " + pkTourament.m_eGameMode.ToString());
					Singleton<LogManager>.Instance.Log("Type : " + pkTourament.m_eGameType.ToString());
					Singleton<LogManager>.Instance.Log("Join Max : " + pkTourament.m_byJoinMax.ToString()); 
					
					LobbyActionMgr.Instance.mLastPlayGameMode = 6;
					LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.EVENTMATCH;
					LobbyActionMgr.Instance.SelectGameIndex = pkTourament.ID;
					LobbyActionMgr.Instance.SelectTournament = pkTourament;
					LobbyActionMgr.Instance.DivisionID = divisionItem.ID;
					LobbyActionMgr.Instance.SaveSelectData();
					
					//씬이동.
					CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_ROOM;
					Singleton<CNetwork>.Instance.GAME_REQ_ROOM_CREATE();
					
					SendProtocol = true;
					break;
				}
			}
		}
	}
	
	public static void ChangeFriendlyMatchRoom()
	{
		// Starts at -1 and keeps the largest driver distance in metres over all room players, e.g.
		// 230 and 251 give 251; an empty room leaves -1.
		int maxDistance = -1;
		for (NetPlayerBase player = Singleton<RoomManager>.Instance.GetFirstPlayer(); player != null; player = Singleton<RoomManager>.Instance.GetNextPlayer())
		{
			short[] fDist = player.GetJoinInfo().ability;
			byte fdLevel = player.GetJoinInfo().level;
			int iDist = (int)CStatData.Instance.GetAbilityDriverDistanceMeter(fDist, fdLevel);
			maxDistance = Mathf.Max(maxDistance, iDist);
		}
		
		FriendlyMatch mfriend = Singleton<FriendlyMatchManager>.Instance.GetAvailFriendlyMatch(maxDistance);
		// The chosen friendly match is stored even when null, and then no room setting request is
		// sent.
		Singleton<RoomManager>.Instance.CurrentFriendlyMatch = mfriend;
		if(null == mfriend)
		{
			Singleton<LogManager>.Instance.LogError("maxDistance : " + maxDistance);
			Singleton<LogManager>.Instance.LogError("FriendlyMatch is null.");
		}
		
		Division divisionItem = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.FRIENDLYMATCH);
		
		if( null != divisionItem && null != mfriend)
		{			
			Tournament kTour = divisionItem.GetTournament(mfriend.m_iTournamentID);
			if(null != kTour)
			{
				// Sends a room setting request with the tournament ID of the friendly match from
				// the first friendly-match division.
				Singleton<CNetwork>.Instance.GAME_REQ_ROOM_SETTING(kTour.ID);
			}
			else
			{
				Singleton<LogManager>.Instance.LogError("kTour is null.");
			}
		}		
	}

	//길드전 준비 방 생성
	public static void EnterGuildWarReadyMatch()
	{
		bool SendProtocol = false;
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		int grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;

		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GUILDWAR);
		Singleton<LogManager>.Instance.Log("Enter Guild war - Ready");

		int nCourseIndex = Singleton<GuildWarMgr>.Instance.m_GuildWarRoundingActionMgr.mSelectCourseEntity.m_nCourseIndex;
		// The selected tee index is raised by 1 so the tee numbers start at 1.
		int nTee = Singleton<GuildWarMgr>.Instance.m_GuildWarRoundingActionMgr.mSelectedTee + 1;

		Division divisionItem = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.GUILDWAR);
		// A tee past MAX_TEE_COUNT is replaced by a random tee from 1 to MAX_TEE_COUNT inclusive,
		// since Random.Range with ints excludes the upper bound.
		if (nTee > gs.CConst.MAX_TEE_COUNT)
			nTee = UnityEngine.Random.Range(1, gs.CConst.MAX_TEE_COUNT + 1);

		// The guild war tournament is picked by course index and tee from the first guild war
		// division.
		Tournament pkTourament = divisionItem.GetGuildWarTournament(nCourseIndex, nTee);
		LobbyActionMgr.Instance.mLastPlayGameMode = 5;
		LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.GUILDWAR;
		LobbyActionMgr.Instance.SelectGameIndex = pkTourament.ID;
		LobbyActionMgr.Instance.DivisionID = divisionItem.ID;
		LobbyActionMgr.Instance.SelectTournament = pkTourament;

		// RoomManager takes the tournament's game type before the room is created.
		Singleton<RoomManager>.Instance.SetGameType(pkTourament.m_eGameType);
		// 상대 정보 리셋
		Singleton<SaveManager>.Instance.ResetGuildWarEnemyData();
		Singleton<SaveManager>.Instance.SaveGuildWarEnemyData();

		// 매칭 방 생성
		Singleton<CNetwork>.Instance.GAME_REQ_ROOM_CREATE();

		// The random course and tee flags are cleared after the room request.
		Singleton<GuildWarMgr>.Instance.m_bRoundingTimeCourseRandom = false;
		Singleton<GuildWarMgr>.Instance.m_bRoundingTimeTeeRandom = false;

		SendProtocol = true;
	}

	//길드전 대결 방 생성
	public static void EnterGuildWarFightMatch()
	{
		if (Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer == null)
		{
			Singleton<LogManager>.Instance.LogError("m_GuildWarOpponentMemberPlayer is null.");
			return;
		}

		bool SendProtocol = false;
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		int grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;

		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GUILDWAR);
		Singleton<LogManager>.Instance.Log("Enter Guild war - Fight");

		// Course and tee are taken from the opponent's guild war rounding, so both sides play the
		// same setting.
		int nCourseIndex = Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_nGuildwarRoundingCourseIndex;
		int nTee = Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_nGuildwarRoundingTee;

		Division divisionItem = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.GUILDWAR);

		Tournament pkTourament = divisionItem.GetGuildWarTournament(nCourseIndex, nTee);
		LobbyActionMgr.Instance.mLastPlayGameMode = 5;
		LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.GUILDWAR;
		LobbyActionMgr.Instance.SelectGameIndex = pkTourament.ID;
		LobbyActionMgr.Instance.DivisionID = divisionItem.ID;
		LobbyActionMgr.Instance.SelectTournament = pkTourament;

		Singleton<RoomManager>.Instance.SetGameType(pkTourament.m_eGameType);

		// The opponent's country is looked up from its hub unique ID and stored before the enemy
		// data is saved, so the saved data includes it.
		Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_strNatinalCode = Singleton<HubProfileTexMgr>.Instance.GetCountry(Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_nHubUniqueId);
		Singleton<SaveManager>.Instance.SaveGuildWarEnemyData();

		// The fight room request carries the tournament and the opponent's hub unique ID.
		Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_FIGHT_ROOM_CREATE(pkTourament, Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_nHubUniqueId);

		SendProtocol = true;
	}

	public static void EnterFriendlyMatchNew()
	{
		bool SendProtocol = false;
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		int grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
		
		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH);
		Singleton<LogManager>.Instance.Log("Enter FriendlyMatch Remake!!");
		{
			LobbyActionMgr.Instance.mLastPlayGameMode = (byte)gs.Tournament.MAINMODE_TYPE.FRIENDLYMATCH;
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.FRIENDLYMATCH;
			// The tournament ID comes from the friendly-match manager's selected game type, which
			// also creates the room itself.
			LobbyActionMgr.Instance.SelectGameIndex = Singleton<FriendlyMatchRemakeMgr>.Instance.SelectedGameType.TournamentID;
			Singleton<FriendlyMatchRemakeMgr>.Instance.CreateRoom();
				
			SendProtocol = true;
		}
	}
	
	public static void EnterCustomMatch()
	{
		bool SendProtocol = false;
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		int grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
		
		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH);
		Singleton<LogManager>.Instance.Log("Enter CustomMatch!!");
		{
			LobbyActionMgr.Instance.mLastPlayGameMode = 10;
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.FRIENDLYMATCH;
			// Uses the friendly-match mode type with last play mode 10; the custom competition
			// manager holds the selected tournament ID and creates the competition.
			LobbyActionMgr.Instance.SelectGameIndex = Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.TournamentID;
			Singleton<CustomConpetitionMgr>.Instance.CreateConpetition();
				
			SendProtocol = true;
		}
		
	}
}
