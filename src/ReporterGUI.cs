/*
 * Attaches to a GameObject and forwards each OnGUI call to its sibling Reporter component.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour
{
    private Reporter reporter;

	void Awake()
	{
		this.reporter = gameObject.GetComponent<Reporter>();
	}

    #region GUI

    void OnGUI() {
		reporter.OnGUIDraw();
    }

    #endregion
}
