/*
 * Spins the object about local z by rotationSpeed degrees per physics step.
 */
using UnityEngine;

public class BackgroundRotator : MonoBehaviour {

    public float rotationSpeed;

    private void FixedUpdate()
    {
        transform.Rotate(0, 0, rotationSpeed, Space.Self);
    }
}
