using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Adds its own AudioSource at start; pointer presses are received but play nothing.
/// </summary>
public class ButtonSoundOnClick : MonoBehaviour, IPointerDownHandler
{
    public AudioClip click;
    private AudioSource source;

    void Start()
    {
        source = gameObject.AddComponent<AudioSource>();
        source.clip = click;
        source.loop = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }
}
