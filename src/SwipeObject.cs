using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script will be attached to a gameObject called 'SwipeObject' and will have translucent
/// hand and arrows in it.
/// </summary>
public class SwipeObject : MonoBehaviour
{
    /// <summary>
    /// The hand image object referring to the hand image present in the gameObject.
    /// </summary>
    public GameObject handObject;

    /// <summary>
    /// Deactivate the SwipeObject and the hand gameObject.
    /// </summary>
    private void Awake()
    {
        handObject.SetActive(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Show the hand image when the gameObject is activated.
    /// </summary>
    private void OnEnable()
    {
        handObject.SetActive(true);
    }

    /// <summary>
    /// Hide the hand image when the gameObject is deactivated.
    /// </summary>
    private void OnDisable()
    {
        handObject.SetActive(false);
    }
}
