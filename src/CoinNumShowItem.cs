/*
 * Shows a floating "+amount" gold popup. SetItemData multiplies the amount by the player's income
 * level plus one and writes it into the text. It then calls PlayShowAni, which resets the item and
 * runs one DOTween sequence: the item pops in scale, drifts upward and fades out, and ShowAniEnd
 * then hides it. Each item holds at most one sequence. Replaying kills the previous one, and
 * OnDestroy kills it too.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CoinNumShowItem : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    [HideInInspector]
    public RectTransform rectTrans;
    public PlayerModel _PlayerModel;
    public TextMeshProUGUI delGoldText;
    public bool isShow = false;

    private Sequence seq;

    private void OnDestroy()
    {
        if (seq != null)
        {
            seq.Kill();
            seq = null;
        }
    }

    public void SetItemData(long goldNum, GameObject CoinExpression)
    {
        _PlayerModel = ModelRegister.GetModel<PlayerModel>();

        // The multiplier is the income level plus one, so level 2 gives x3 and goldNum 100 is
        // shown as "+" followed by ToMoney(300).
        long multiple = _PlayerModel.Getincome_lvl() + 1;
        // Only a level of -1 yields 0 here; it is forced to 1 so the popup never shows zero.
        if(multiple == 0)
        {
            multiple = 1;
        }

        delGoldText.text = "+" + StringUtility.ToMoney(goldNum * multiple);

        this.PlayShowAni(CoinExpression);
    }

    #region 动效

    /// <summary>
    /// 播放出现动画
    /// </summary>
    public void PlayShowAni(GameObject CoinExpression)
    {
        isShow = true;

        if (seq != null)
        {
            // Kill(false) stops without completing, so the old sequence's ShowAniEnd never fires
            // and cannot hide the item being replayed.
            seq.Kill(false);
        }

        gameObject.SetActive(true);
        canvasGroup.alpha = 0;
        rectTrans.anchoredPosition = Vector2.zero;

        seq = DOTween.Sequence();

        // The scale steps take 0.1 + 0.1 + 0.5 = 0.7 s, the fade-out ends at 1.0 s, and then
        // ShowAniEnd runs.
        seq.Append(rectTrans.DOScale(1.8f, 0.1f));
        seq.Append(rectTrans.DOScale(1.5f, 0.1f));
        seq.Append(rectTrans.DOScale(1f, 0.5f));
        seq.Append(canvasGroup.DOFade(0, 0.3f));
        seq.AppendCallback(ShowAniEnd);

        // The fade-in and the 200-unit rise are inserted at time 0, so they run in parallel with
        // the scale pops.
        seq.Insert(0, canvasGroup.DOFade(1, 0.1f));
        seq.Insert(0, rectTrans.DOLocalMoveY(200, 0.8f, false));
    }

    private void ShowAniEnd()
    {
        isShow = false;
        gameObject.SetActive(false);
    }
    #endregion
}
