using UnityEngine;

/// <summary>
/// Keeps this object turned to face the main camera every frame.
/// </summary>
public class ShowDescription : MonoBehaviour
{
    private Transform target;
    private Vector3 relativePos;
    private Quaternion rotation;

    // Use this for initialization
    void Start()
    {
        target = Camera.main.transform;
    }

    // Update is called once per frame
    void Update()
    {
        relativePos = target.position - transform.position;
        rotation = Quaternion.LookRotation(relativePos);
        transform.rotation = rotation;
        // The extra 180-degree turn flips it so its front, not its back, faces the camera.
        transform.rotation *= Quaternion.Euler(0, 180, 0);
    }
}
