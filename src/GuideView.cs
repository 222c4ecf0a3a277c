/*
 * Guide overlay window. OnRefresh reads GuideViewData from UserData, looks up the guide's config
 * row, and sets up the tips, the mask, and either a clone of the target button laid over the
 * original or a plain highlight position. A click on the full button or the clone reports the
 * guide id through GuideHandler, closes the panel and forwards the click to the real target.
 * curGuideId is shared between refresh and click: refreshes with the current id are ignored until
 * a click resets it to 0. A click on the mask only shows a popup message.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using Template.Json;
using HotUpdateScripts;
public class GuideView : UIWindow
{
    #region 脚本工具生成的代码
	public GameObject mask;
	public GameObject fullBtn;
	public GameObject tipsObj;
	public TextMeshProUGUI guideTips;
	public RectTransform btnRectTrans;
	public Transform btnRoot;
	public GameObject BtnRoot;
	public GameObject Finger;
	protected override void OnCreate()
	{
		base.OnCreate();
		UIUtility.BindClickEvent(fullBtn, OnBtnClick);
		UIUtility.BindClickEvent(mask, Onmaskbtn);
	}
	#endregion
	
	private int				curGuideId;
	GameObject createObj;

	private GuideViewData	_viewData;
	protected override void OnRefresh()
	{
		base.OnRefresh();
		_viewData = (GuideViewData)UserData;
		if (_viewData.targetBtn == null)
		{
			Debug.LogError("指引的按钮是空");
			return;
		}


		// Repeated refreshes for the same guide return early, so the target button is not cloned a
		// second time.
		if (_viewData.guideId == curGuideId)
		{
			return;

		}
		curGuideId	= _viewData.guideId;
		TGuideData guideData	= TGuideDataManager.Instance.GetItem(_viewData.guideId);
		// A GuideDesc of "0" in the config row means the tip box is hidden.
		tipsObj.SetActive(guideData.GuideDesc != "0");
		guideTips.text = guideData.GuideDesc;
		mask.SetActive(guideData.ShowMask == 1);
		fullBtn.SetActive(_viewData.fullBtn);
		if (_viewData.createBtn){


			// Suite2 places the finger and tips at fixed world positions. It also makes both the
			// overlay mask and the cloned "mask(Clone)" image fully transparent and hides that
			// clone's text child.
			if (curGuideId == GuideConst.Suite2){
				createObj = 	UIUtility.CreateChild(_viewData.targetBtn, btnRoot);	
				btnRectTrans.position = _viewData.targetBtn.transform.position;
				Finger.transform.position = new Vector3(0.15f,-0.35f,0f);
				tipsObj.transform.position = new Vector3(0.15f,-0.55f,0f);
				createObj.SetActive(true);
				// EmptyRaycast is added so the clone receives pointer raycasts and the click can
				// be bound to it.
				UIUtility.GetOrAddComponent<EmptyRaycast>(createObj);
				//镂空到新按钮
                var image = mask.gameObject.transform.GetComponent<Image>();
                var c = image.color;
                c.a = 0;
                image.color = c;

				Image image1 = BtnRoot.gameObject.transform.Find("mask(Clone)").GetComponent<Image>();
				BtnRoot.gameObject.transform.Find("mask(Clone)/Text (TMP) (1)").gameObject.SetActive(false);
				Color	color2 = c;
				color2.a = 0;
				image1.color = color2;
				UIUtility.BindClickEvent(createObj, OnBtnClick);
			}else{
				createObj = 	UIUtility.CreateChild(_viewData.targetBtn, btnRoot);	
				btnRectTrans.position = _viewData.targetBtn.transform.position;
				createObj.SetActive(true);
				UIUtility.GetOrAddComponent<EmptyRaycast>(createObj);
				UIUtility.BindClickEvent(createObj, OnBtnClick);
			}
		}else{
			// When no clone is created, btnPos from the view data places the highlight rect.
			btnRectTrans.position = _viewData.btnPos;
		}
	}
	private void OnBtnClick(GameObject obj, PointerEventData eventData)
	{
		MsgRegister.GetHandle<GuideHandler>().ReqSetGuideData(curGuideId);
		// Resetting the id lets a later refresh with the same guide id set up again.
		curGuideId	= 0;
		ClosePanel();

			// The click is forwarded through the target's Button first. If there is no Button, it
			// falls back to an EventTriggerListener; with neither, the click is dropped.
			if (_viewData.targetBtn != null)
			{
				var button = _viewData.targetBtn.GetComponent<Button>();
				if (button != null)
				{
					button.onClick.Invoke();
				}
				else
				{
					EventTriggerListener comp = _viewData.targetBtn.GetComponent<EventTriggerListener>();
					if (comp != null)
					{
						comp.onClick(_viewData.targetBtn, eventData);
					}
				}
			}
			// The clone exists only while the step is shown, so it is destroyed once the click has
			// been forwarded.
			if (createObj!=null){
				UnityEngine.Object.Destroy(createObj);
			}
	}

	public void Onmaskbtn(GameObject obj, PointerEventData eventData){
		CommonHelper.ShowPop("请跟随引导进行下一步");
	}


}
