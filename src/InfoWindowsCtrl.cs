using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Yes / No confirm dialog: Yes sends the named message to the caller; both buttons close it.
/// </summary>
public class InfoWindowsCtrl : MonoBehaviour
{
    public Text infoText;
    public Button yesButton;
    public Button noButton;
    GameObject caller;
    string yesMessage;

    public static void AddInfo(GameObject caller, string text, string yesMessage)
    {
        InfoWindowsCtrl window = ((GameObject)Instantiate(Resources.Load("InfoWindows"))).GetComponent<InfoWindowsCtrl>();
        window.caller = caller;
        window.yesMessage = yesMessage;
        window.infoText.text = text;
    }

    void Awake()
    {
        yesButton.onClick.AddListener(OnYes);
        noButton.onClick.AddListener(OnNo);
    }

    void OnYes()
    {
        Destroy(gameObject);
        if (caller) caller.SendMessage(yesMessage);
    }

    void OnNo()
    {
        Destroy(gameObject);
    }
}
