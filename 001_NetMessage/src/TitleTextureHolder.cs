/*
 * MonoBehaviour holding texture references for the title and intro screens. Its public fields are
 * serialized, so they can be set in the Inspector. It groups textures for the intro, the loading
 * gauge and numbers, plus seven-entry sets for the server and version-error popups.
 */
using UnityEngine;


public class TitleTextureHolder : MonoBehaviour
{
    public Texture m_ui_main_intro;
    
    public Texture m_ios_img_intro_loading;
    public Texture m_ios_img_alluser;
    
    public Texture m_ios_img_popup_server_01;
    public Texture m_ios_img_popup_server_02;
    public Texture m_ios_img_popup_server_03;
    public Texture m_ios_img_popup_server_04;
    public Texture m_ios_img_popup_server_05;
    public Texture m_ios_img_popup_server_06;
    public Texture m_ios_img_popup_server_07;

    public Texture m_ios_img_popup_versionerror_01;
    public Texture m_ios_img_popup_versionerror_02;
    public Texture m_ios_img_popup_versionerror_03;
    public Texture m_ios_img_popup_versionerror_04;
    public Texture m_ios_img_popup_versionerror_05;
    public Texture m_ios_img_popup_versionerror_06;
    public Texture m_ios_img_popup_versionerror_07;
    
    public Texture m_ios_img_intro_loading_gauge;
    public Texture m_img_number_0001;
    public Texture m_img_number_0002;
    
}
