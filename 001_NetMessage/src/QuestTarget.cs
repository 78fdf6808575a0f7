/*
 * Sizes and places a target marker in the world. Awake records the authored local scales of three
 * particle objects. SetScale derives one factor from the radius and applies it to the child render
 * plane and to each recorded base scale, so repeated calls never compound. MovePinPosition sets
 * the marker's x and z and takes y from the terrain height. Awake must run before SetScale.
 */
using UnityEngine;

public class QuestTarget : MonoBehaviour
{
    GameObject targetrenderplane ;
    public GameObject TargetRenderPlane
    {
        get
        {
            // The child is looked up by name on first access and then cached; if no child has that
            // name, Find returns null and reading gameObject throws.
            if (targetrenderplane == null)
            {
                targetrenderplane = transform.Find("TargetTutorialRenderPlane").gameObject;
            }

            return targetrenderplane;
        }
    }

    public GameObject m_TargetParticle_01;
    public GameObject m_TargetParticle_Mesh;
    public GameObject m_TargetParticle_02;
    Vector3 m_TargetParticleScale_01;
    Vector3 m_TargetParticleMeshScale_01;
    Vector3 m_TargetParticleScale_02;

    void Awake()
    {
        m_TargetParticleScale_01 = m_TargetParticle_01.transform.localScale;
        m_TargetParticleMeshScale_01 = m_TargetParticle_Mesh.transform.localScale;
        m_TargetParticleScale_02 = m_TargetParticle_02.transform.localScale;
    }

    public void SetScale(float Radius)
	{
        // For example, a radius of 8.4 gives a plane scale of 2, so each particle becomes twice
        // its Awake scale.
        TargetRenderPlane.transform.localScale = Vector3.one * (Radius / 4.2f);
        float scale = TargetRenderPlane.transform.localScale.x;
        m_TargetParticle_01.transform.localScale = new Vector3(scale * m_TargetParticleScale_01.x, scale * m_TargetParticleScale_01.y, scale * m_TargetParticleScale_01.z);
        m_TargetParticle_Mesh.transform.localScale = new Vector3(scale * m_TargetParticleMeshScale_01.x, scale * m_TargetParticleMeshScale_01.y, scale * m_TargetParticleMeshScale_01.z);
        m_TargetParticle_02.transform.localScale = new Vector3(scale * m_TargetParticleScale_02.x, scale * m_TargetParticleScale_02.y, scale * m_TargetParticleScale_02.z);
	}


    public void MovePinPosition(Vector3 pinpos)
    {
        // The incoming y is ignored and replaced with the terrain height at that point.
        transform.gameObject.transform.position = new Vector3(pinpos.x , CTerrain.Instance().GetTerrainHeight(pinpos), pinpos.z);
    }
}
