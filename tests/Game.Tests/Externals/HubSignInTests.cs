// HUB2 reads the hub's sign-in answers (here those of the hub SDK stand-in) into LoginData: a new device makes a
// guest account and signs it in (device/registered, guest/create, guest/auth); once it has one, the device counts
// as registered and signs in through Auth, whose answer HUB2 hands to LoginData.SetID.
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests.Externals
{
    [Collection("Start")]
    public class HubSignInTests
    {
        const long MinGuestUID = 90000000000;

        static GameObject ms_Hub2;

        // A device that never signed in, with the "Hub2" object HUB2 answers on and the cameras of the scene the
        // sign-in runs in (HUB2 turns them off and on around the hub's screens).
        static void NewDevice()
        {
            PlayerLoop.Init(null, null, null);
            foreach (string key in new[] { "guestuid", "binduid", "acquid", "DRATADEXHub.guest_uid", "DRATADEXHub.did" })
                PlayerPrefs.DeleteKey(key);
            if (ms_Hub2 == null)
            {
                ms_Hub2 = new GameObject("Hub2");
                ms_Hub2.AddComponent(ByName.Type("HUB2"));
            }
            if (GameObject.Find("UICamera") == null)
                new GameObject("UICamera").AddComponent<Camera>();
            if (GameObject.Find("Main Camera") == null)
            {
                GameObject mainCamera = new GameObject("Main Camera");
                mainCamera.tag = "MainCamera";
                mainCamera.AddComponent<Camera>();
            }
            ByName.Set(ByName.Type("Singleton`1").MakeGenericType(ByName.Type("LoginData")), "mInstance", null);
            Assert.True((bool)ByName.Call(ByName.Type("HUB2"), "Init"));
        }

        static void CheckDevice()
        {
            ByName.Call(ByName.Type("HUB2"), "Request", "device/registered", "DeviceRegisterdCallback", ByName.Enum("ConstEHeader+EHTYPE", "EH_DEVICE_OFF"));
        }

        // Runs frames until the sign-in has filled LoginData's uid (or gives up).
        static object SignIn(Func<object, bool> done)
        {
            object login = ByName.Singleton("LoginData");
            for (int i = 0; i < 20 && !done(login); i++)
                PlayerLoop.Frame();
            return login;
        }

        [ExternalsFact("HUB2", "LoginData")]
        public void NewDeviceMakesAGuestAndSignsItIn()
        {
            NewDevice();
            CheckDevice();
            object login = SignIn(l => (long)ByName.Get(l, "uid") != 0);

            long uid = (long)ByName.Get(login, "uid");
            Assert.True(uid >= MinGuestUID, "a guest uid: " + uid);
            Assert.True((long)ByName.Get(login, "did") > 0);
            Assert.True((bool)ByName.Call(login, "IsGuestLogin"));
            Assert.Equal(uid.ToString(), PlayerPrefs.GetString("guestuid", string.Empty));
        }

        [ExternalsFact("HUB2", "LoginData")]
        public void RegisteredDeviceSignsInThroughAuthToSetID()
        {
            NewDevice();
            CheckDevice();
            long guest = (long)ByName.Get(SignIn(l => (long)ByName.Get(l, "uid") != 0), "uid");

            // The next start: the device has a guest account now, so the hub counts it as registered.
            ByName.Set(ByName.Type("Singleton`1").MakeGenericType(ByName.Type("LoginData")), "mInstance", null);
            CheckDevice();
            object login = SignIn(l => !string.IsNullOrEmpty((string)ByName.Get(l, "m_strSessionKey")));

            Assert.Equal(guest, (long)ByName.Get(login, "uid"));
            Assert.True((long)ByName.Get(login, "did") > 0);
            string key = (string)ByName.Get(login, "m_strSessionKey");
            Assert.Equal(32, key.Length);
            object[] args = { null };
            ByName.Type("LoginData").GetMethod("GetSessionKey").Invoke(login, args);
            Assert.Equal(key, System.Text.Encoding.ASCII.GetString((byte[])args[0], 0, key.Length));
        }
    }
}
