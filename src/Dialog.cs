using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;

/// <summary>
/// Notice dialog that grows in over showTime; its OK button closes it and sends the message, if
/// any, to the caller.
/// </summary>
public class Dialog : MonoBehaviour
{
    public Text infoText;
    public Button okButton;
    GameObject caller;
    string message;

    public static void AddInfo(GameObject caller, string text, string message, float showTime, bool canClose)
    {
        Dialog dialog = ((GameObject)Instantiate(Resources.Load("Dialog"))).GetComponent<Dialog>();
        dialog.caller = caller;
        dialog.message = message;
        dialog.infoText.text = text;
        dialog.okButton.gameObject.SetActive(canClose);
        dialog.transform.localScale = Vector3.zero;
        HOTween.To(dialog.transform, showTime, new TweenParms().Prop("localScale", Vector3.one));
    }

    void Awake()
    {
        okButton.onClick.AddListener(OnOk);
    }

    void OnOk()
    {
        Destroy(gameObject);
        if (caller && message != "") caller.SendMessage(message);
    }
}
