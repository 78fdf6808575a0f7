// Stand-in for the message queue of Unity's player (UnitySendMessage): messages from native plugins wait here and are
// delivered with GameObject.SendMessage at the next Update, each to the GameObject of its name.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnitySendMessageQueue : MonoBehaviour
    {
        struct Message
        {
            public string m_strObject;
            public string m_strMethod;
            public string m_strValue;
        }

        static List<Message> ms_Messages = new List<Message>();
        static UnitySendMessageQueue ms_Instance = null;

        public static void Add(string gameObjectName, string methodName, string message)
        {
            if (ms_Instance == null)
            {
                GameObject obj = new GameObject("UnitySendMessageQueue");
                Object.DontDestroyOnLoad(obj);
                ms_Instance = obj.AddComponent<UnitySendMessageQueue>();
            }
            ms_Messages.Add(new Message { m_strObject = gameObjectName, m_strMethod = methodName, m_strValue = message });
        }

        // Messages queued while these are delivered wait for the next frame.
        void Update()
        {
            List<Message> messages = ms_Messages;
            ms_Messages = new List<Message>();
            foreach (Message msg in messages)
            {
                GameObject obj = GameObject.Find(msg.m_strObject);
                if (obj != null)
                    obj.SendMessage(msg.m_strMethod, msg.m_strValue);
            }
        }

        void OnDestroy()
        {
            if (ms_Instance == this)
                ms_Instance = null;
        }
    }
}
