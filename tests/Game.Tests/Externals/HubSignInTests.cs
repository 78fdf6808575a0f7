// HUB2 reads the hub's sign-in answers (here those of the hub SDK stand-in) into LoginData: a new device makes a
// guest account and signs it in (device/registered, guest/create, guest/auth), the next start signs in the guest id
// it saved, and a device the hub has registered signs in through Auth, whose answer HUB2 hands to LoginData.SetID.
using DRATADEXHub2Plugin;
using UnityEngine;
using Xunit;

namespace Game.Tests.Externals
{
    [Collection("Start")]
    public class HubSignInTests
    {
        // A device that never signed in, in the login scene: the "Hub2" object HUB2 answers on, the UI and main
        // cameras HUB2 turns off and on around the hub's screens, and the engine (its own start is not run here).
        static void NewDevice()
        {
            PlayerLoop.Init(null, null, null);
            foreach (string key in new[] { HUB2.KEY_GUESTUID, HUB2.KEY_BINDUID, HUB2.KEY_ACQUID, DRATADEXHub.KEY_GUEST_UID, DRATADEXHub.KEY_REGISTERED_UID, DRATADEXHub.KEY_DID })
                PlayerPrefs.DeleteKey(key);
            if (GameObject.Find("Hub2") == null)
                new GameObject("Hub2").AddComponent<HUB2>();
            if (GameObject.Find("UICamera") == null)
                new GameObject("UICamera").AddComponent<Camera>();
            if (GameObject.Find("Main Camera") == null)
                new GameObject("Main Camera").AddComponent<Camera>();
            if (CEngine.Instance == null)
                new GameObject("Engine").AddComponent<CEngine>().enabled = false;
            Assert.True(HUB2.Init());
        }

        // What the login scene's device check does (SceneLogin.PopupLogin), then frames until the answer of the
        // sign-in has reached LoginData (or 20 frames have run).
        static LoginData SignIn(System.Func<LoginData, bool> done)
        {
            LoginData login = Singleton<LoginData>.Instance;
            login.uid = 0;
            login.did = 0;
            login.guestlogin = 0;
            login.m_strSessionKey = string.Empty;
            HUB2.Request("device/registered", "DeviceRegisterdCallback", ConstEHeader.EHTYPE.EH_DEVICE_OFF);
            for (int i = 0; i < 20 && !done(login); i++)
                PlayerLoop.Frame();
            return login;
        }

        [Fact]
        public void NewDeviceMakesAGuestAndSignsItIn()
        {
            NewDevice();
            LoginData login = SignIn(l => l.uid != 0);

            Assert.True(login.uid >= HUB2.MIN_HUB_GUEST_UID, "a guest uid: " + login.uid);
            Assert.True(login.did > 0);
            Assert.True(login.IsGuestLogin());
            Assert.Equal(login.uid.ToString(), PlayerPrefs.GetString(HUB2.KEY_GUESTUID, string.Empty));
        }

        [Fact]
        public void NextStartSignsInTheSavedGuest()
        {
            NewDevice();
            LoginData login = SignIn(l => l.uid != 0);
            long guest = login.uid, device = login.did;

            login = SignIn(l => l.uid != 0);
            Assert.Equal(guest, login.uid);
            Assert.Equal(device, login.did);
            Assert.True(login.IsGuestLogin());
            Assert.Equal(string.Empty, login.m_strSessionKey);
        }

        [Fact]
        public void RegisteredDeviceSignsInThroughAuthToSetID()
        {
            NewDevice();
            // An earlier sign-in through the hub's own screen registered the device with an account.
            DRATADEXHub.plugin.Auth(GameObject.Find("Hub2"), string.Empty);
            LoginData login = SignIn(l => l.m_strSessionKey.Length > 0);

            Assert.True(login.uid >= HUB2.MIN_HUB_GUEST_UID, "the account: " + login.uid);
            Assert.True(login.did > 0);
            Assert.False(login.IsGuestLogin());
            Assert.Equal(32, login.m_strSessionKey.Length);
            byte[] key;
            login.GetSessionKey(out key);
            Assert.Equal(login.m_strSessionKey, System.Text.Encoding.ASCII.GetString(key, 0, 32));
            // HUB2 turned the main camera off for the hub's screen and on again with its answer.
            Assert.True(CameraManager.Instance.MainCam.activeSelf);
        }
    }
}
