/*
 * Forwards in-app purchase calls from Unity to a Java object on Android and turns the string
 * results it gets back into typed callbacks. The public methods pass their arguments through one
 * AndroidJavaObject, so createPlugin must run before any of them. Nothing in this class calls the
 * private single-string methods. An event arrives as setter calls that store pid, quantity, uid,
 * extra info and a raw tab-separated value in static fields, followed by sendCallback.
 * sendCallback parses that value by event name, passes everything to the IInAppCallback from
 * setCallback, and clears the fields.
 */
using UnityEngine;

public class DRATADEXInAppPlugin : DRATADEXInAppPluginInterface {
	/// <summary>
	/// The callbacks and per-event fields are static, so every instance shares them. A later
	/// setCallback, iapAuthorizeLicense or iapSelectTarget replaces the earlier receiver.
	/// </summary>
	private static IInAppCallback Icb;
	private static ILicenseCallback Ilicensecb;
	private static ISelectTargetCallback Itargetcb;
	private static ItemList[] itemList;
	private	static ErrorStateValue errorStateValue;
	
	private static string pid;
	private static int quantity;
	private static string uid;
	private static string additionalInfo;
	private static object stateValue;
	
	AndroidJavaObject exClass;
	
	public DRATADEXInAppPlugin() {}
	
	/// <summary>
	/// InAppPlugin을 생성한다.
	/// </summary>
	public override void createPlugin() {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The current activity and this game object's name are handed to the Java constructor, and
        // the name is read only here.
        exClass = new AndroidJavaObject("com.galrarex.module.inapp.unityplugin.InAppUnityPlugin", jo, gameObject.name);
		
	}
	
	/// <summary>
	/// IAP 실행에 대한 Callback 인터페이스를 설정한다.
	/// </summary>
	/// <param name="IinAppCallback">Icb</param>
	public override void setCallback(IInAppCallback IinAppCallback) {
		DRATADEXInAppPlugin.Icb = IinAppCallback;
	}
	
	/// <summary>
	///  인앱 플러그인을 초기화한다.
	/// </summary>
	/// <param name="billingTarget">빌링사</param>
	/// <param name="pids">itemID Array</param>
	/// <param name="appid">drataDex 어드민 페이지에서 확인할 수 있는 아이디</param>
	/// <param name="autoVerify">빌링서버로 보낼 정보를 인앱에서 자동으로 인증</param>
	/// <returns>int</returns>
	public override int iapInitialize(int billingTarget, string[] pids,
	                         		  string appid, bool autoVerify) {

        object[] args = { billingTarget, pids, appid, autoVerify};
        // The four values are boxed into an object array and matched to the Java method's
        // parameters, and the int it returns is passed back unchanged.
        return exClass.Call<int>("iapInitialize", args);
	}
	
	/// <summary>
	/// 인앱 플러그인을 종료한다.
	/// </summary>
	public override void iapUninitialize() {
        exClass.Call("iapUninitialize");
	}
	
	/// <summary>
	/// 빌링을 사용할수 있는 권한 체크 및 초기화  
	/// </summary>
	public override void iapStoreStart () {
        exClass.Call("iapStoreStart");
	}
	
	/// <summary>
	/// 상점 화면을 종료한다. 
	/// </summary>
	public override void iapStoreEnd () {
        exClass.Call("iapStoreEnd");
	}
	
	/// <summary>
	/// 구매한 내역을 복구한다.
	/// </summary>
	/// <param name="uid">넣게 되는 uid, 유저 식별자</param>
	public override void iapRestoreItem (string uid) {
        exClass.Call("iapRestoreItem", uid);
	}
	
	/// <summary>
	/// 빌링 타겟에 따라 아이템을 구매한다.
	/// </summary>
	/// <param name="pid">구매한 pid</param>
	/// <param name="quantity">구매한 quantity</param>
	/// <param name="uid">utf-8, 유저 식별자</param>
	/// <param name="additionalInfo">utf-8, 부가정보</param>
	public override void iapBuyItem(string  pid, int quantity,
	                       string  uid, string  additionalInfo) {
        exClass.Call("iapBuyItem", pid, quantity, uid, additionalInfo);
	}
	
	/// <summary>
	/// 테스트 서버를 설정한다.
	/// </summary>
	public override void iapUseTestServer () {
        exClass.Call("iapUseTestServer");
	}

	public override void iapBuyFinish() {
		exClass.Call("iapBuyFinish");
	}

	/// <summary>
	/// 재화 조회를 요청한다.
	/// </summary>
	/// <param name="uid">유저 식별자</param>
	/// <returns>int</returns>
	public override int iapRequestBalance(string uid) {
        return exClass.Call<int>("iapRequestBalance", uid);
	}
	
	/// <summary>
	/// 인증 실행.
	/// </summary>
	/// <param name="licenseCallback">인증결과에 대한 Callback으로 성공시 SUCCESS, 실패시 FAILED가 호출된다.</param>
	public override void iapAuthorizeLicense(ILicenseCallback licenseCallback) {
		// This is stored before the Java call because setAUTHORIZE_LICENSE_SUCCESS and
		// setAUTHORIZE_LICENSE_FAILED dereference it.
		DRATADEXInAppPlugin.Ilicensecb = licenseCallback;
        exClass.Call("iapAuthorizeLicense");
		
	}
	
	/// <summary>
	/// 테스트 대상 서버 변경 창을 오픈.
	/// </summary>
	/// <param name="selectTargetCallback">변경 결과에 대한 Callback으로 성공시 TARGETING_SUCCESS, 실패시 TARGETING_FAILED</param>
	public override void iapSelectTarget(ISelectTargetCallback selectTargetCallback) {
		// This is stored first for the same reason: setTARGETING_SUCCESS and setTARGETING_FAILED
		// dereference it.
		DRATADEXInAppPlugin.Itargetcb = selectTargetCallback;
        exClass.Call("iapSelectTarget");
	}

	public override void setLogged(bool b) {
        exClass.Call("setLogged", b);
	}
	
	public override void onActivityResumed() {
        exClass.Call("onActivityResumed");
	}
	
	public override void onActivityPaused() {
        exClass.Call("onActivityPaused");
	}
	
	/// <summary>
	/// InAppPlugin 버전 정보를 return한다.
	/// </summary>
	/// <returns>string</returns>
	public override string  getVersion() {
        return exClass.Call<string>("getVersion");
	}
	
	private void setPid(string _pid) {
		DRATADEXInAppPlugin.pid = _pid;
	}
	
	private void setQuantity(string _quantity) {
		if (_quantity != null) {
			// int.Parse throws on text that is not a whole number, while a null string is recorded
			// as -1 instead.
			DRATADEXInAppPlugin.quantity = int.Parse(_quantity);
		} else {
			DRATADEXInAppPlugin.quantity = -1;
		}
		Debug.Log("setQuantity : " + _quantity);
	}
	
	private void setUid(string _uid) {
		DRATADEXInAppPlugin.uid = _uid;
		// A null uid is stored as the text "null", so once this has run for an event the callback
		// never gets a null uid.
		if (DRATADEXInAppPlugin.uid == null) {
			DRATADEXInAppPlugin.uid = "null";
		}
		Debug.Log("setUid : " + DRATADEXInAppPlugin.uid);
	}
	
	private void setAdditionalInfo(string _additionalInfo) {
		DRATADEXInAppPlugin.additionalInfo = _additionalInfo;
		if (DRATADEXInAppPlugin.additionalInfo == null) {
			DRATADEXInAppPlugin.additionalInfo = "null";
		}
		Debug.Log("setAdditionalInfo : " + DRATADEXInAppPlugin.additionalInfo);
	}
	
	/// <summary>
	/// This is kept as object because sendCallback later replaces the raw string with a parsed
	/// array or an ErrorStateValue. Null becomes the text "null", which splits into one token.
	/// </summary>
	private void setStateValue(string _stateValue) {
		DRATADEXInAppPlugin.stateValue = _stateValue;
		if (DRATADEXInAppPlugin.stateValue == null) {
			DRATADEXInAppPlugin.stateValue = "null";
		}
		Debug.Log("setStateValue : " + DRATADEXInAppPlugin.stateValue);
	}
	
	/// <summary>
	/// Dispatches on the exact event name. The branches that cast stateValue to string need
	/// setStateValue to have run for this event, or the split throws on null. Every branch that
	/// finishes, including an unknown name, ends in resetSetting.
	/// </summary>
	private void sendCallback(string  state) {
		if("GET_ITEM_LIST".CompareTo(state) == 0) {
			string[] strTokens = ((string)DRATADEXInAppPlugin.stateValue).Split('\t');
			Debug.Log("strTokens.Length : " + strTokens.Length);
			// Each item is six tokens in a row: product ID, formatted price, title, description,
			// currency code and price in micros. The array length is the token count divided by
			// six, rounded down, so 13 tokens give 2 items and the break drops the 13th.
			int listNum = 6;
			DRATADEXInAppPlugin.itemList = new ItemList[strTokens.Length/listNum];
			int i = 0;
			int countN = 0;
			foreach(string stingE in strTokens) {
				// tokens past the last whole item (the one empty token of an empty list) start none
				if (i >= DRATADEXInAppPlugin.itemList.Length) break;
				// countN walks the six fields, while i advances only after the sixth, so a partial
				// trailing group never starts an item.
				switch(countN%listNum) {
				case 0:
					DRATADEXInAppPlugin.itemList[i] = new ItemList();
					DRATADEXInAppPlugin.itemList[i].productID = stingE;
					LogMgrEX.Instance.AddLog("==========Dratadex Inapp itemList["+i+"]==========", "INAPP");
					LogMgrEX.Instance.AddLog("pid      : "+DRATADEXInAppPlugin.itemList[i].productID, "INAPP");
					countN++;
					break;
				case 1:
					DRATADEXInAppPlugin.itemList[i].formattedString = stingE;
					LogMgrEX.Instance.AddLog("price    : "+DRATADEXInAppPlugin.itemList[i].formattedString, "INAPP");
					countN++;
					break;
				case 2:
					DRATADEXInAppPlugin.itemList[i].localizedTitle = stingE;
					LogMgrEX.Instance.AddLog("itemname : "+DRATADEXInAppPlugin.itemList[i].localizedTitle, "INAPP");
					countN++;
					break;
				case 3:
					DRATADEXInAppPlugin.itemList[i].localizedDescription = stingE;
					LogMgrEX.Instance.AddLog("itemdiv  : "+DRATADEXInAppPlugin.itemList[i].localizedDescription, "INAPP");
					countN++;
					break;
				case 4:
					DRATADEXInAppPlugin.itemList[i].currencyCode = stingE;
					countN++;
					break;
				case 5:
					long l = 0;
					if (stingE != null) {
						// long.Parse throws on non-numeric text, and the exception skips both the
						// callback and resetSetting.
						l = long.Parse(stingE);
					} else {
						l = 0;
					}
					DRATADEXInAppPlugin.itemList[i].amountMicros = l;
					i++;
					countN++;
					break;
				default:
					break;
				}
			}
			// For this event, quantity is overwritten with the number of whole items parsed.
			DRATADEXInAppPlugin.quantity = i;
			DRATADEXInAppPlugin.stateValue = DRATADEXInAppPlugin.itemList;
			if (DRATADEXInAppPlugin.stateValue == null) {
				DRATADEXInAppPlugin.stateValue = "stateValue null";
			}
			Icb.GET_ITEM_LIST(pid, quantity, uid, additionalInfo, stateValue);
			resetSetting();
		} else if("BUY_SUCCESS".CompareTo(state) == 0) {
			// Purchase details reach the callback as the raw token array, with no mapping to
			// fields.
			string[] strArr = ((string) DRATADEXInAppPlugin.stateValue).Split('\t');
			DRATADEXInAppPlugin.stateValue = strArr;
			Icb.BUY_SUCCESS(pid, quantity, uid, additionalInfo, stateValue);
			resetSetting();
		} else if("BUY_FAILED".CompareTo(state) == 0) {
			string[] strArr = ((string) DRATADEXInAppPlugin.stateValue).Split('\t');
			DRATADEXInAppPlugin.errorStateValue = new ErrorStateValue();
			int i = 0;
			// The first three tokens fill errorCode, errorValue and errorMsg in that order. Extra
			// tokens fall to default and are ignored, and missing ones leave fields unset.
			foreach(string stingE in strArr) {
				switch(i) {
				case 0:
					DRATADEXInAppPlugin.errorStateValue.errorCode = stingE;
					i++;
					break;
				case 1:
					DRATADEXInAppPlugin.errorStateValue.errorValue = stingE;
					i++;
					break;
				case 2:
					DRATADEXInAppPlugin.errorStateValue.errorMsg = stingE;
					i++;
					break;
				default:
					break;
				}
			}
			DRATADEXInAppPlugin.stateValue = DRATADEXInAppPlugin.errorStateValue;
			if (DRATADEXInAppPlugin.stateValue == null) {
				DRATADEXInAppPlugin.stateValue = "stateValue null";
			}
			Icb.BUY_FAILED(pid, quantity, uid, additionalInfo, stateValue);
			resetSetting();
		} else if("BUY_CANCELED".CompareTo(state) == 0) {
			// Canceled and PURCHASE_UPDATED events pass stateValue through unparsed.
			Icb.BUY_CANCELED(pid, quantity, uid, additionalInfo, stateValue);
			resetSetting();
		} else if("RESTORE_SUCCESS".CompareTo(state) == 0){
			string[] strArr = ((string)DRATADEXInAppPlugin.stateValue).Split('\t');
			DRATADEXInAppPlugin.stateValue = strArr;
			Icb.RESTORE_SUCCESS(pid, quantity, uid, additionalInfo, stateValue);
			resetSetting();
		} else if("PURCHASE_UPDATED".CompareTo(state) == 0){
			Icb.PURCHASE_UPDATED(pid, quantity, uid, additionalInfo, stateValue);
			resetSetting();
		} else {
			resetSetting();
		}
	}
	
	/// <summary>
	/// Clears only the per-event fields. itemList, errorStateValue and the stored callbacks are
	/// kept.
	/// </summary>
	private void resetSetting() {
		DRATADEXInAppPlugin.pid = null;
		DRATADEXInAppPlugin.quantity = 0;
		DRATADEXInAppPlugin.uid = null;
		DRATADEXInAppPlugin.additionalInfo = null;
		DRATADEXInAppPlugin.stateValue = null;
	}
	
	private void setAUTHORIZE_LICENSE_SUCCESS(string stateValue) {
		DRATADEXInAppPlugin.Ilicensecb.AUTHORIZE_LICENSE_SUCCESS(stateValue);
	}
	
	private void setAUTHORIZE_LICENSE_FAILED(string stateValue) {
		DRATADEXInAppPlugin.Ilicensecb.AUTHORIZE_LICENSE_FAILED(stateValue);
	}
	
	private void setTARGETING_SUCCESS(string target) {
		// The target arrives as text, and non-numeric text makes int.Parse throw before the
		// callback runs.
		DRATADEXInAppPlugin.Itargetcb.TARGETING_SUCCESS(int.Parse(target));
	}
	
	private void setTARGETING_FAILED(string error) {
		DRATADEXInAppPlugin.Itargetcb.TARGETING_FAILED(int.Parse(error));
	}
}
