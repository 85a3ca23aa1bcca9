using UnityEngine;
using UnityEngine.UI;
using eeGames.Widget;

/// <summary>
/// The empty Awake override keeps the base Widget Awake from running. OnDestroy calls
/// DestroyWidget.
/// </summary>
public class GarageW : Widget
{
    // Awake is called when the script instance is being loaded.
    protected override void Awake()
    {
    }
	
	void OnDestroy()
	{
		DestroyWidget();
	}
}
