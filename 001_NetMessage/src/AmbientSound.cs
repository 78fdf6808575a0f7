/*
 * Starts ambient audio when the component wakes, but only if the current option set enables effect
 * sounds. It looks up two scene objects by name and plays the AudioSource on each, skipping any
 * object or component it cannot find.
 */
using UnityEngine;

public class AmbientSound : MonoBehaviour {

    // Use this for initialization
    public void Awake() {
        if( Singleton<OptionManager>.Instance.m_kCurOption.m_bEffectSound )
        {
            GameObject lobj = GameObject.Find("Sound_box");
            if( lobj != null )
            {
                AudioSource lAuido = (AudioSource)(lobj.GetComponent("AudioSource"));
                if (lAuido != null)
                {
                    lAuido.Play();
                }
            }

            GameObject lobj2 = GameObject.Find("Sound_foundtain");
            if( lobj2 != null )
            {
                AudioSource lAuido = (AudioSource)(lobj2.GetComponent("AudioSource"));
                if (lAuido != null)
                {
                    lAuido.Play();
                }
            }
        }

        
    }
}
