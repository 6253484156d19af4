/*
 * Lets any code ask the scene's UIGrid to re-lay out its children after 0.3 seconds. Calls made
 * while no instance exists are ignored.
 */
using UnityEngine;

public class GridRepositioner : MonoBehaviour
{
	public static GridRepositioner instance;
	public UIGrid grid;


	private void Awake() {
		instance = this;
	}

	public static void RepositionGrid() {
        if (instance) {
            instance._RepositionGrid();
        }
    }

    private void _RepositionGrid() {
        // Invoke finds the method by its name string, so renaming _RepositionStart breaks this
        // silently.
        Invoke("_RepositionStart", 0.3f);
    }

    private void _RepositionStart() {
        grid.repositionNow = true;
        grid.Reposition();
    }
}
