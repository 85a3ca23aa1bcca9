using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Adds its own AudioSource at start; a pointer press plays the click.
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
        source.Play();
    }
}
