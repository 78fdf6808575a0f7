/*
 * When the localized index is 2, swaps a renderer's main texture for a texture of the same name
 * from the Textures resource folder, and puts the original back on disable. Start marks the
 * component started and applies the swap. OnEnable repeats it only after Start, because Unity
 * calls OnEnable before Start on first activation.
 */
using UnityEngine;
using gs;
using MATSDK;
public class LocalizeTexture : UnityEngine.MonoBehaviour
{
    private Renderer Render
    {
        get
        {
            if (m_Render == null)
            {
                m_Render = GetComponent<Renderer>();
            }
            return m_Render;
        }
    }
    private Renderer m_Render;
    private Texture m_ChangeTexture;
    private Texture m_BaseTexture;
    private bool m_Started;

    void Start()
    {
        m_Started = true;
        SetLocalizeTexture();
    }

    void OnEnable()
    {
        if (m_Started)
        {
            SetLocalizeTexture();
        }
    }

    public void SetLocalizeTexture()
    {
        if (Render != null)
        {
            // Works on sharedMaterial, so the swap and the restore apply to every renderer using
            // that material.
            if (Render.sharedMaterial.mainTexture != null)
            {
                m_BaseTexture = Render.sharedMaterial.mainTexture;
                if (Singleton<LocalizedMgr>.Instance.LocalIndex == 2)
                {
                    m_ChangeTexture = ResourceLoader.Load<Texture>(string.Format("Textures/{0}", m_BaseTexture.name));
                    if (m_ChangeTexture != null)
                    {
                        Render.sharedMaterial.mainTexture = m_ChangeTexture;
                    }
                }
            }
        }
    }
    void OnDisable()
    {
        if (Render != null)
        {
            if (Render.sharedMaterial.mainTexture != null)
            {
                Render.sharedMaterial.mainTexture = m_BaseTexture;
            }
        }
    }
}
