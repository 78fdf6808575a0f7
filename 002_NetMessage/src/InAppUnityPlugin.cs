/*
 * Bridges Unity to a Java in-app billing module. createPlugin builds the Java object with this
 * GameObject's name, and the public methods forward calls to it. Results come back as string
 * messages: the setters fill static fields, then sendCallback picks a handler by state name,
 * reshapes the tab-separated stateValue, calls the stored IInAppCallback and resets the fields.
 * License and targeting results go straight to their own callbacks.
 */
using UnityEngine;

public class InAppUnityPlugin : DRATADEXInAppPluginInterface {
	
	/// <summary>
	/// Callbacks and response fields are static, so every instance shares them and they hold until
	/// the next reset or assignment.
	/// </summary>
	private static IInAppCallback Icb;
	private static ILicenseCallback Ilicensecb;
	private static ISelectTargetCallback Itargetcb;
	
	private static ItemList[] itemList;
	private static ErrorStateValue errorStateValue;
	
    AndroidJavaObject exClass;
	
	private static string pid;
	private static int quantity;
	private static string uid;
	private static string orderKey;
	private static System.Object stateValue;


	public override void createPlugin() {
        AndroidJavaClass jUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        exClass = new AndroidJavaObject("com.galrarex.module.inapp.unityplugin.InAppUnityPlugin", currentActivity, gameObject.name);
    }
	
	public override void setCallback(IInAppCallback IinAppCallback){ 
        // Must be set before any purchase result arrives, since sendCallback calls Icb without a
        // null check.
        Icb = IinAppCallback;
    }

	public override int iapInitialize(int billingTarget, string[] pids, string appid, bool autoVerify){
        return exClass.Call<int>("iapInitialize", billingTarget, pids, appid, autoVerify);
    }

	public override void iapUninitialize(){
        exClass.Call("iapUninitialize");
    }
		
	public override void iapStoreStart(){
        exClass.Call("iapStoreStart");
    }
		
	public override void iapStoreEnd(){
        exClass.Call("iapStoreEnd");
    }
		
	public override void iapRestoreItem(string hubuid){
        exClass.Call("iapRestoreItem", hubuid);
    }
		
	public override void iapBuyItem(string pid, int quantity, string hubuid, string orderKey){
        exClass.Call("iapBuyItem", pid, quantity, hubuid, orderKey);
    }
		
	public override void iapUseTestServer(){
        exClass.Call("iapUseTestServer");
    }
		
	public override void iapBuyFinish(){
        exClass.Call("iapBuyFinish");
    }

	public override int iapRequestBalance(string uid){
        return exClass.Call<int>("iapRequestBalance", uid);
    }

	public override void iapAuthorizeLicense(ILicenseCallback licenseCallback){ 
        // The callback is stored before the Java call, so it is already in place when the license
        // result comes back.
        Ilicensecb = licenseCallback;
        exClass.Call("iapAuthorizeLicense");
    }
		
	public override void iapSelectTarget(ISelectTargetCallback selectTargetCallback){ 
        Itargetcb = selectTargetCallback;
        exClass.Call("iapSelectTarget");
    }

	public override void setLogged(bool b)
    {
        exClass.Call("setLogged", b);
    }
		
	public override void onActivityResumed(){
        exClass.Call("onActivityResumed");
    }
	
	public override void onActivityPaused(){
        exClass.Call("onActivityPaused");
    }
		
	public override string getVersion(){
		return exClass.Call<string>("getVersion");
	}

	private void setPid(string _pid) {
		pid = _pid;
	}
		
	private void setQuantity(string _quantity) {
		if( _quantity != null){
			// Non-numeric text throws from int.Parse; null gives -1, which differs from the 0 left
			// by resetSetting.
			quantity = int.Parse(_quantity);
		}else{
			quantity = -1;
		}
			
		Debug.Log("setQuantity : "+_quantity);
	}
		
	private void setUid(string _uid) {
		uid = _uid;
		if(uid == null){
			uid = "null";
		}
		Debug.Log("setUid : "+uid);
	}
		
	private void setOrderKey(string _orderKey) {
		orderKey = _orderKey;
		if(orderKey == null){
			orderKey = "null";
		}
		Debug.Log("setOrderKey : "+orderKey);
	}

	private void setStateValue(string _stateValue) {
		stateValue = _stateValue;
		if(stateValue == null){
			// Replacing null with the text "null" keeps the later string cast and Split usable;
			// "null" splits into one token.
			stateValue = "null";
		}
		Debug.Log("setStateValue : "+stateValue);
	}

	private void sendCallback(string state) {
		// CompareTo returns 0 only for an equal string. A null state compares as greater, falls
		// through to the final else and only resets.
		if("GET_ITEM_LIST".CompareTo(state) == 0){
			string[] strTokens = ((string)stateValue).Split('\t');
			Debug.Log("strTokens.Length : "+strTokens.Length);
			// Tokens come in groups of four: product ID, formatted string, title, description.
			// Eight tokens give an array of 2 and an itemCount of 2. The count must be a multiple
			// of four, since leftover tokens would index past the array.
			itemList = new ItemList[strTokens.Length/4];
			int itemCount = 0;
			int count = 0;
			foreach( var token in strTokens ) {
				switch(count % 4){
					case 0:
						itemList[itemCount] = new ItemList();
						itemList[itemCount].productID = token;
						count++;
						break;
					case 1:
						itemList[itemCount].formattedString = token;
						count++;
						break;
					case 2:
						itemList[itemCount].localizedTitle = token;
						count++;
						break;
					case 3:
						itemList[itemCount].localizedDescription = token;
						itemCount++;
						count++;
						break;
					default:
						break;
				}
			}
			// quantity is replaced by the number of parsed items before the callback.
			quantity = itemCount;
			stateValue = itemList;


			if(stateValue == null){
				stateValue = "stateValue null";
			}
			Icb.GET_ITEM_LIST(pid, quantity, uid, orderKey, stateValue);
			resetSetting();
		}else if("BUY_SUCCESS".CompareTo(state) == 0){
			// For BUY_SUCCESS and RESTORE_SUCCESS, the callback receives the tab-split string[]
			// rather than the raw string.
			stateValue = ((string)stateValue).Split('\t');
			
			Icb.BUY_SUCCESS(pid, quantity, uid, orderKey, stateValue);
			resetSetting();
		}else if("BUY_FAILED".CompareTo(state) == 0){
			string[] strTokens = ((string)stateValue).Split('\t');
			errorStateValue = new ErrorStateValue();
			
			// Only the first three tokens are used, as code, value and message. Extra tokens hit
			// default without advancing count, and missing ones leave fields unset.
			int count = 0;
			foreach( var token in strTokens ) {
				switch(count){
					case 0:
						errorStateValue.errorCode = token;
						count++;
						break;
					case 1:
						errorStateValue.errorValue = token;
						count++;
						break;
					case 2:
						errorStateValue.errorMsg = token;
						count++;
						break;
					default:
						break;
				}

			}
			
			stateValue = errorStateValue;

			if(stateValue == null){
				stateValue = "stateValue null";
			}
				
			Icb.BUY_FAILED(pid, quantity, uid, orderKey, stateValue);
			resetSetting();
		}else if("BUY_CANCELED".CompareTo(state) == 0){
			// BUY_CANCELED passes stateValue on unsplit, as the string set by setStateValue.
			Icb.BUY_CANCELED(pid, quantity, uid, orderKey, stateValue);
			resetSetting();
		}else if("RESTORE_SUCCESS".CompareTo(state) == 0) {
			stateValue = ((string)stateValue).Split('\t');
				
			Icb.RESTORE_SUCCESS(pid, quantity, uid, orderKey, stateValue);
			resetSetting();
		}else{
			resetSetting();
		}
	}

	/// <summary>
	/// Clears every response field after each dispatch so the next result starts empty; quantity
	/// returns to 0.
	/// </summary>
	private void resetSetting(){
		pid = null;
		quantity = 0;
		uid = null;
		orderKey = null;
		stateValue = null;
	}

	private void setAUTHORIZE_LICENSE_SUCCESS(string stateValue){
		Ilicensecb.AUTHORIZE_LICENSE_SUCCESS(stateValue);
	}

	private void setAUTHORIZE_LICENSE_FAILED(string stateValue){
		Ilicensecb.AUTHORIZE_LICENSE_FAILED(stateValue);
	}
	
	private void setTARGETING_SUCCESS(string target)
	{
		Itargetcb.TARGETING_SUCCESS(int.Parse(target));
	}

	private void setTARGETING_FAILED(string error)
	{
		Itargetcb.TARGETING_FAILED(int.Parse(error));
	}
}
