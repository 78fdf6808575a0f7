// Stand-in for the Unity standard assets' BlurEffect image effect (a camera component that blurs what the camera draws);
// like every renderer of the engine stand-in, it draws nothing and only keeps its settings.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
    public int iterations = 3;
    public float blurSpread = 0.6f;
}
