using UnityEngine;

/// <summary>
/// Shows one of Models by camera distance; Models needs one more entry than Distances.
/// </summary>
public class SimpleLod : MonoBehaviour
{
    public float[] Distances;
    public GameObject[] Models;
    public Camera cam;
    /// <summary>
    /// -2 is never a valid stage, so the first Update always calls SetLod.
    /// </summary>
    private int current = -2;

    void Start()
    {
        if (cam == null)
        {
            cam = CameraManager.Instance.MainCam.camera;
        }

        for (int i = 0; i < Models.Length; ++i)
        {
            // deactivate all models for streamlining purposes
            Models[i].SetActiveRecursively(false);

            // move the dependent models to our origin (which is lod 0)
            if (i > 0)
            {
                Models[i].transform.position = Models[0].transform.position;
            }
        }

        
    }

    void Update()
    {
        // get the distance between this object and the camera
        float test = Vector3.Distance(cam.transform.position, transform.position);

        // determine the stage as defined by the distance array
        int stage = -1;

        // Distances must be ascending; the first bound above the distance wins.
        for (int i = 0; i < Distances.Length; ++i)
        {
            //if new LOD stage
            if ( (test) < Distances[i])
            {
                stage = i;
                // Setting i to the length ends the loop like a break.
                i = Distances.Length;
            }
        }

        if (stage == -1)
        {
            // Past the last bound the final model is used.
            stage = Distances.Length;
        }

        if (current != stage)
        {
            SetLod(stage);
        }
    }

    void SetLod(int stage)
    {
        // New model is shown before the old one is hidden so nothing blinks out.
        Models[stage].SetActiveRecursively(true);

        if (current >= 0)
        {
            Models[current].SetActiveRecursively(false);
        }

        current = stage;
    }
}
