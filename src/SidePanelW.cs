using UnityEngine;
using UnityEngine.UI;
using eeGames.Widget;

/// <summary>
/// The empty Awake override keeps the base Widget Awake from running. OnDestroy calls
/// DestroyWidget.
/// </summary>
public class SidePanelW : Widget
{
    // Awake is called when the script instance is being loaded.
    protected override void Awake()
    {
    }
	
	// OnDestroy is called when the MonoBehaviour will be destroyed
	void OnDestroy()
	{
		DestroyWidget();
	}
}
