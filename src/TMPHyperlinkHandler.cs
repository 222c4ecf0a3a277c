/*
 * Reacts to clicks on TextMeshPro link tags by finding the link under the pointer and acting on
 * its ID: it opens a web page, logs a hint, or logs an unknown ID.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class TMPHyperlinkHandler : MonoBehaviour, IPointerClickHandler
{
    public TextMeshProUGUI textMeshPro;

    void Start()
    {
        if (textMeshPro == null)
        {
            textMeshPro = GetComponent<TextMeshProUGUI>();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Returns -1 when the click misses every link; the press camera maps the screen point for
        // camera-space canvases.
        int linkIndex = TMP_TextUtilities.FindIntersectingLink(textMeshPro, eventData.position, eventData.pressEventCamera);
        if (linkIndex != -1)
        {
            TMP_LinkInfo linkInfo = textMeshPro.textInfo.linkInfo[linkIndex];
            string linkId = linkInfo.GetLinkID();
            switch (linkId)
            {
                case "OfficialWebsite":
                    Application.OpenURL("https://www.example.com");
                    break;
                case "Hint":
                    Debug.Log("你点击了游戏提示！");
                    break;
                default:
                    Debug.Log("点击了未知链接: " + linkId);
                    break;
            }
        }
    }
}
