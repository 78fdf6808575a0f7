// Stand-in for the hub sign-in SDK (DRATADEXHub2Plugin.DRATADEXHub and its `plugin`): a plain service on this
// device that signs in as a guest, or as a hub member when the game asks for the member sign-in. It keeps one device
// id, at most one guest account and at most one member account in PlayerPrefs and answers each call on a later frame
// through the GameObject and method name it was given, with the JSON the real service sends. A guest made with
// guest/create is the game's to keep (it signs in again with guest/auth); the member sign-in of a guest
// (GuestAcquireUid) makes the device's member account and signs it in, and the guest can be bound to it (GuestBind).
// The device counts as registered only once the hub's own sign-in (Auth, or the member sign-in) has signed an account
// in on it; Auth then signs that account in. A member has a few hub friends who don't play the game yet (FRIENDS),
// its account is linked to a Facebook profile of its own uid (user/me's fbid, the profile asked for through
// SocialRequest), and it can send its friends a message (message/write, answered with the friend's uid). Nothing else
// is offered: other Facebook requests and a guest's posting answer that they are not available.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using UnityEngine;
using com.unity3d.player;

namespace DRATADEXHub2Plugin
{
    public class DRATADEXHub
    {
        public const string KEY_DID = "DRATADEXHub.did";
        public const string KEY_GUEST_UID = "DRATADEXHub.guest_uid";
        public const string KEY_REGISTERED_UID = "DRATADEXHub.uid";
        public const string KEY_MEMBER_UID = "DRATADEXHub.member_uid";

        // Guest accounts are numbered from here up; hub members lie below.
        public const long GUEST_UID_MIN = 90000000000;

        public static string APP_ID = string.Empty;
        public static int GAME_INDEX = 0;
        public static bool USE_TEST_SERVER = false;

        public static readonly DRATADEXHub plugin = new DRATADEXHub();

        // A member's hub friends: uid, id and name; none plays the game yet.
        static readonly string[][] FRIENDS =
        {
            new[] { "80000000001", "jin", "Jin Park" },
            new[] { "80000000002", "mia", "Mia Chen" },
            new[] { "80000000003", "ray", "Ray Diaz" },
        };

        // The account signed in now (0 while nobody is).
        long m_lSessionUID = 0;
        string m_strSessionKey = string.Empty;
        System.Random m_Random = new System.Random();

        public int Initialize()
        {
            return (int)ErrorCode.HUB_SUCCESS;
        }

        public int AsyncRequest(string type, string param, GameObject obj, string callback)
        {
            if (obj == null || string.IsNullOrEmpty(type))
                return (int)ErrorCode.HUB_PARAMETER_ERROR;

            JsonObject req = null;
            if (!string.IsNullOrEmpty(param))
            {
                try
                {
                    req = JsonNode.Parse(param) as JsonObject;
                }
                catch (System.Text.Json.JsonException)
                {
                }
                if (req == null)
                {
                    Answer(obj, callback, Error(ErrorCode.HUB_PARAMETER_ERROR, "param is not a JSON object"));
                    return (int)ErrorCode.HUB_SUCCESS;
                }
            }
            Answer(obj, callback, Request(type, req ?? new JsonObject()));
            return (int)ErrorCode.HUB_SUCCESS;
        }

        // Signs in the account the device is registered with; a device with none gets the device's guest account
        // (made first if there is none), which registers it.
        public int Auth(GameObject obj, string callback)
        {
            if (obj == null)
                return (int)ErrorCode.HUB_PARAMETER_ERROR;

            long uid = RegisteredUID();
            if (uid == 0)
            {
                uid = GuestUID();
                if (uid == 0)
                    uid = CreateGuest();
                PlayerPrefs.SetString(KEY_REGISTERED_UID, uid.ToString());
                PlayerPrefs.Save();
            }
            StartSession(uid);

            JsonObject ans = Success();
            ans["uid"] = uid.ToString();
            ans["did"] = DeviceID().ToString();
            ans["sessionkey"] = m_strSessionKey;
            Answer(obj, callback, ans);
            return (int)ErrorCode.HUB_SUCCESS;
        }

        public int Logout(GameObject obj, string callback)
        {
            m_lSessionUID = 0;
            m_strSessionKey = string.Empty;
            if (obj != null && !string.IsNullOrEmpty(callback))
                Answer(obj, callback, Success());
            return (int)ErrorCode.HUB_SUCCESS;
        }

        // There is no web view here: the dialog closes at once.
        public int ShowDialog(string url, GameObject obj, string callback)
        {
            if (obj == null || string.IsNullOrEmpty(url))
                return (int)ErrorCode.HUB_PARAMETER_ERROR;
            Answer(obj, callback, Success());
            return (int)ErrorCode.HUB_SUCCESS;
        }

        // The hub's member sign-in for a guest: the device's member account (made first if there is none) signs in
        // on the device, which registers it, and its uid is the account the guest may be bound to.
        public int GuestAcquireUid(GameObject obj, string callback)
        {
            if (obj == null)
                return (int)ErrorCode.HUB_PARAMETER_ERROR;
            long uid = MemberUID();
            if (uid == 0)
            {
                uid = GUEST_UID_MIN - 1 - m_Random.NextInt64(0, 1000000000);
                PlayerPrefs.SetString(KEY_MEMBER_UID, uid.ToString());
            }
            PlayerPrefs.SetString(KEY_REGISTERED_UID, uid.ToString());
            PlayerPrefs.Save();
            StartSession(uid);

            JsonObject ans = Success();
            ans["uid"] = uid.ToString();
            Answer(obj, callback, ans);
            return (int)ErrorCode.HUB_SUCCESS;
        }

        // Binds the device's guest to the device's member account, which the device is then registered with.
        public int GuestBind(string guestUID, string acqUID, GameObject obj, string callback)
        {
            if (obj == null)
                return (int)ErrorCode.HUB_PARAMETER_ERROR;
            long guest, member;
            if (!long.TryParse(guestUID, out guest) || guest != GuestUID() || !long.TryParse(acqUID, out member) || member == 0 || member != MemberUID())
            {
                Answer(obj, callback, Error(ErrorCode.HUB_PARAMETER_ERROR, "unknown account"));
                return (int)ErrorCode.HUB_SUCCESS;
            }
            PlayerPrefs.SetString(KEY_REGISTERED_UID, member.ToString());
            PlayerPrefs.Save();
            Answer(obj, callback, Success());
            return (int)ErrorCode.HUB_SUCCESS;
        }

        public int SocialRequest(SocialService service, SocialRequestType type, string param, GameObject obj, string callback)
        {
            if (obj == null)
                return (int)ErrorCode.HUB_PARAMETER_ERROR;
            if (type == SocialRequestType.RequestUserProfile && Member())
            {
                JsonObject profile = Success();
                profile["uid"] = m_lSessionUID.ToString();
                Answer(obj, callback, profile);
                return (int)ErrorCode.HUB_SUCCESS;
            }
            Answer(obj, callback, Error(ErrorCode.HUB_NOT_AUTHORIZED, service + " is not available"));
            return (int)ErrorCode.HUB_SUCCESS;
        }

        JsonObject Request(string type, JsonObject req)
        {
            switch (type)
            {
                case "device/registered":
                    {
                        JsonObject ans = Success();
                        ans["is_registered"] = RegisteredUID() != 0;
                        return ans;
                    }
                case "guest/create":
                    {
                        long uid = GuestUID();
                        if (uid == 0)
                            uid = CreateGuest();
                        JsonObject ans = Success();
                        ans["guest_uid"] = uid.ToString();
                        return ans;
                    }
                case "guest/auth":
                    {
                        long uid;
                        if (!ReadLong(req, "guest_uid", out uid))
                            return Error(ErrorCode.HUB_PARAMETER_ERROR, "guest_uid is missing");
                        JsonObject ans = Success();
                        bool auth = uid != 0 && uid == GuestUID();
                        ans["is_auth"] = auth;
                        if (auth)
                        {
                            StartSession(uid);
                            ans["did"] = DeviceID().ToString();
                            ans["sessionkey"] = m_strSessionKey;
                        }
                        return ans;
                    }
                case "user/me":
                    {
                        if (m_lSessionUID == 0)
                            return Error(ErrorCode.HUB_NOT_AUTHORIZED, "not signed in");
                        JsonObject ans = Success();
                        ans["uid"] = m_lSessionUID.ToString();
                        if (Member())
                            ans["fbid"] = m_lSessionUID.ToString();
                        return ans;
                    }
                case "user/me/notifications":
                    {
                        if (m_lSessionUID == 0)
                            return Error(ErrorCode.HUB_NOT_AUTHORIZED, "not signed in");
                        JsonObject ans = Success();
                        ans["new_messages"] = 0;
                        ans["new_friend_count"] = 0;
                        ans["new_friend_request"] = 0;
                        return ans;
                    }
                case "friends":
                    {
                        JsonArray friends = new JsonArray();
                        if (Member())
                            foreach (string[] f in FRIENDS)
                                friends.Add(new JsonObject { ["uid"] = f[0], ["id"] = f[1], ["name"] = f[2], ["game_friend"] = false });
                        JsonObject ans = Success();
                        ans["friend_list"] = friends;
                        return ans;
                    }
                case "users":
                    {
                        // Only the accounts of this device are known here.
                        JsonArray users = new JsonArray();
                        JsonArray uids = req["uid_list"] as JsonArray;
                        if (uids != null)
                        {
                            foreach (JsonNode node in uids)
                            {
                                long uid;
                                if (node != null && long.TryParse(node.ToString(), out uid) && Known(uid))
                                    users.Add(new JsonObject { ["uid"] = uid.ToString() });
                            }
                        }
                        JsonObject ans = Success();
                        ans["user_list"] = users;
                        return ans;
                    }
                case "message/write":
                    {
                        // a member writes to one of its friends
                        string to = req["uid"] != null ? req["uid"].ToString() : string.Empty;
                        if (!Member() || Array.Find(FRIENDS, f => f[0] == to) == null)
                            return Error(ErrorCode.HUB_NOT_AUTHORIZED, "not a member's friend");
                        JsonObject ans = Success();
                        ans["uid"] = to;
                        return ans;
                    }
                case "wall/write":
                    return Error(ErrorCode.HUB_NOT_AUTHORIZED, "a guest cannot post");
            }

            if (type.StartsWith("user/"))
            {
                long uid;
                if (!long.TryParse(type.Substring("user/".Length), out uid) || !Known(uid))
                    return Error(ErrorCode.HUB_PARAMETER_ERROR, "unknown user");
                JsonObject ans = Success();
                ans["uid"] = uid.ToString();
                return ans;
            }
            return Error(ErrorCode.HUB_PARAMETER_ERROR, "unknown request " + type);
        }

        void StartSession(long uid)
        {
            m_lSessionUID = uid;
            m_strSessionKey = Guid.NewGuid().ToString("N");
        }

        long GuestUID()
        {
            long uid;
            return long.TryParse(PlayerPrefs.GetString(KEY_GUEST_UID, string.Empty), out uid) ? uid : 0;
        }

        long MemberUID()
        {
            long uid;
            return long.TryParse(PlayerPrefs.GetString(KEY_MEMBER_UID, string.Empty), out uid) ? uid : 0;
        }

        // The device's member account is signed in.
        bool Member()
        {
            return m_lSessionUID != 0 && m_lSessionUID == MemberUID();
        }

        // The accounts of this device.
        bool Known(long uid)
        {
            return uid != 0 && (uid == GuestUID() || uid == MemberUID());
        }

        long RegisteredUID()
        {
            long uid;
            return long.TryParse(PlayerPrefs.GetString(KEY_REGISTERED_UID, string.Empty), out uid) ? uid : 0;
        }

        long CreateGuest()
        {
            long uid = GUEST_UID_MIN + m_Random.NextInt64(1, 10000000000);
            PlayerPrefs.SetString(KEY_GUEST_UID, uid.ToString());
            PlayerPrefs.Save();
            return uid;
        }

        // Made up once for this device and kept.
        long DeviceID()
        {
            long did;
            if (long.TryParse(PlayerPrefs.GetString(KEY_DID, string.Empty), out did) && did != 0)
                return did;
            did = m_Random.NextInt64(1000000000, 10000000000);
            PlayerPrefs.SetString(KEY_DID, did.ToString());
            PlayerPrefs.Save();
            return did;
        }

        static bool ReadLong(JsonObject req, string name, out long value)
        {
            value = 0;
            JsonNode node = req[name];
            return node != null && long.TryParse(node.ToString(), out value);
        }

        static JsonObject Success()
        {
            return new JsonObject { ["error_code"] = (int)ErrorCode.HUB_SUCCESS };
        }

        static JsonObject Error(ErrorCode code, string msg)
        {
            return new JsonObject { ["error_code"] = (int)code, ["error_msg"] = msg };
        }

        static void Answer(GameObject obj, string callback, JsonObject ans)
        {
            if (!string.IsNullOrEmpty(callback))
                UnityPlayer.UnitySendMessage(obj.name, callback, ans.ToJsonString());
        }
    }
}
