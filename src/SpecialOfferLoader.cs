/*
 * Instantiates an offer prefab and lays it over this object's rect. The copy is parented here and
 * given the same size, anchors, offsets and pivot, then reset to zero local position, no rotation
 * and unit scale. The loader's own frame image is then made transparent. initFlag stops Init from
 * spawning a second copy, but the context-menu entry spawns a new one on each use.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialOfferLoader : MonoBehaviour
{
    public GameObject specialOfferStoreItemPrefab;
    public GameObject specialOfferItem;
    public Image loaderImageFrame;
    
    public bool initFlag;

    private void Start()
    {
        Init();
    }

    public void Init()
    {
        // Start calls Init, so a flag already ticked in the inspector skips the offer entirely.
        if (!initFlag)
        {
            ShowSpecialOffer();
            initFlag = true;
        }
    }

    [ContextMenu("ShowSpecialOffer")]
    public void ShowSpecialOffer()
    {
        specialOfferItem = (GameObject)Instantiate(specialOfferStoreItemPrefab);
        RectTransform targetRectTransform = specialOfferItem.gameObject.GetComponent<RectTransform>();
        RectTransform sourceRectTransform = this.gameObject.GetComponent<RectTransform>();
        CopyRectTransformValues(ref targetRectTransform, ref sourceRectTransform);
        HideLoaderFrame();
    }

    [ContextMenu("HideLoaderFrame")]
    public void HideLoaderFrame()
    {
        // Falls back to an Image on this object; if there is none, the frame is left as it is.
        if (loaderImageFrame == null)
        {
            loaderImageFrame = this.gameObject.GetComponent<Image>();
        }

        if (loaderImageFrame != null)
        {
            // Only alpha is set to zero; the red, green and blue values are kept.
            loaderImageFrame.color = new Color(loaderImageFrame.color.r, loaderImageFrame.color.g, loaderImageFrame.color.b, 0);    
        }
    }

    private void CopyRectTransformValues(ref RectTransform targetRectTransform, ref RectTransform sourceRectTransform)
    {
        targetRectTransform.parent = sourceRectTransform;
        targetRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, sourceRectTransform.rect.width);
        targetRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, sourceRectTransform.rect.height);
        targetRectTransform.anchoredPosition = sourceRectTransform.anchoredPosition;
        targetRectTransform.anchorMax = sourceRectTransform.anchorMax;
        targetRectTransform.anchorMin = sourceRectTransform.anchorMin;
        targetRectTransform.offsetMax = sourceRectTransform.offsetMax;
        targetRectTransform.offsetMin = sourceRectTransform.offsetMin;
        targetRectTransform.pivot = sourceRectTransform.pivot;
        // These resets come last, so the final local position is zero whatever the
        // anchoredPosition and offsets above produced.
        targetRectTransform.localPosition = Vector3.zero;
        targetRectTransform.localRotation = Quaternion.identity;
        targetRectTransform.localScale = Vector3.one;
    }
}
