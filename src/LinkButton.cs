/*
 * Opens linkToOpen through Application.OpenURL when clicked.
 */
using UnityEngine;

public class LinkButton : MonoBehaviour {

    public string linkToOpen = string.Empty;

    public void onClick() {
        Application.OpenURL(linkToOpen);
    }
}
