/*
 * Input field that, on every frame in which its inherited on-screen keyboard reports done and not
 * cancelled, raises its own serialized onKeyboardDone event.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SubmitInputField : InputField {
	[System.Serializable]
	public class KeyboardDoneEvent : UnityEvent {}

	[SerializeField]
	private KeyboardDoneEvent m_keyboardDone = new KeyboardDoneEvent();
	public KeyboardDoneEvent onKeyboardDone {
		get { return m_keyboardDone; }
		set { m_keyboardDone = value; }
	}

	void Update() {
		if (m_Keyboard != null && m_Keyboard.done && ! m_Keyboard.wasCanceled) {
			m_keyboardDone.Invoke();
		}
	}
}
