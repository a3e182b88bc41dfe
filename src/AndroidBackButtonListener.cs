/*
 * Each frame, while the static active flag is set, turns an Escape key press (what Unity reports
 * for Android Back) into the static backButtonPressed event.
 */
using UnityEngine;

public class AndroidBackButtonListener : MonoBehaviour
{
    public delegate void BackButtonPressed();
    public static bool active=true;
    public static event BackButtonPressed backButtonPressed;

    void Update()
    {
        if (active && Input.GetKeyDown(KeyCode.Escape))
        {
            if (backButtonPressed!=null)
            {
                backButtonPressed();
            }
           
        }

    }
}
