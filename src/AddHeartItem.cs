/*
 * Shows a floating "+hearts / -gold" popup. SetItemData fills both labels and starts a DOTween
 * sequence that fades the popup in, raises it 200 units and pulses its scale, then hides the
 * object. isShow stays true from the start of the animation until its end callback runs.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AddHeartItem : MonoBehaviour
{
    #region 脚本工具生成的代码
    public CanvasGroup canvasGroup;
    public RectTransform rectTrans;
    public TextMeshProUGUI addHeartText;
    public TextMeshProUGUI delGoldText;
    #endregion

    [HideInInspector]
    public bool isShow;
    Sequence seq;

    private void OnDestroy()
    {
        if (seq != null)
        {
            seq.Kill();
            seq = null;
        }
    }

    public void SetItemData(int heartNum, long goldNum)
    {
        // The heart count is divided by 10 and truncated toward zero, so 25 shows "+2" and 9 shows
        // "+0".
        addHeartText.text = string.Format("+{0}", (int)(heartNum * 1f / 10f));
        delGoldText.text = "-" + StringUtility.ToMoney(goldNum);

        PlayShowAni();
    }

    public void PlayShowAni()
    {
        isShow = true;
        // The old sequence is killed before replaying, so its end callback cannot hide the popup
        // partway through the new run.
        if (seq != null)
        {
            seq.Kill();
        }
        gameObject.SetActive(true);
        canvasGroup.alpha = 0;
        rectTrans.anchoredPosition = Vector2.zero;

        seq = DOTween.Sequence();
        seq.Append(rectTrans.DOScale(1.3f, 0.3f));
        seq.Append(rectTrans.DOScale(1f, 0.2f));
        seq.AppendInterval(0.6f);
        seq.AppendCallback(ShowAniEnd);

        // Both inserts start at 0 and run alongside the scale steps. The rise ends at 0.8s, and
        // the whole sequence lasts 1.1s (0.3 + 0.2 + 0.6).
        seq.Insert(0f, canvasGroup.DOFade(1, 0.1f));
        seq.Insert(0f, rectTrans.DOAnchorPosY(200, 0.8f));
    }

    void ShowAniEnd()
    {
        isShow = false;
        gameObject.SetActive(false);
    }
}
