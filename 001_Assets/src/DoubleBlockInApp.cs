using UnityEngine;
using TMPro;
using System.Linq;
using UnityEngine.UI;
using Analytics;
using DG.Tweening;

public class DoubleBlockInApp : MonoBehaviour
{
	[SerializeField] private Image redBack;
	[SerializeField] private GameObject inAppBlocks;
	[SerializeField] private Button closePermanentX2;
	[SerializeField] private Button permanentX2Buy;
	[SerializeField] private Image permanentX2Image;
	[SerializeField] private GameObject blocksContainer;
	[SerializeField] private TextMeshProUGUI[] texts;
	[SerializeField] private Image[] another;
	[SerializeField] private TextMeshProUGUI closeText;

	[SerializeField] private GameObject[] scale;

	[SerializeField] private TextMeshProUGUI[] buyText;
	[SerializeField] private TextMeshProUGUI[] permanentTexts;
	[SerializeField] private TextMeshProUGUI[] doubleBlockDropTexts;
	[SerializeField] private TextMeshProUGUI buildTwice;
	private Sequence seq;
	private void Start()
	{
		Localize();
		if (!MaxManager.IsRewardedReady(MaxManager.PlacementType.DOUBLE_BLOCK_IN_APP))
		{
			MaxManager.LoadReward(MaxManager.PlacementType.DOUBLE_BLOCK_IN_APP);
		}
		if (!MaxManager.IsRewardedReady(MaxManager.PlacementType.PERMAMENT_DOUBLE_CASH))
		{
			MaxManager.LoadReward(MaxManager.PlacementType.PERMAMENT_DOUBLE_CASH);
		}
	}
	public void Show()
	{
		redBack.raycastTarget = true;
		redBack.gameObject.SetActive(true);
		inAppBlocks.SetActive(true);
		//x2Cash
		if(permanentCache.doubleMoney == 0)
		{
			permanentX2Image.raycastTarget = true;
			permanentX2Image.gameObject.SetActive(true);
			closePermanentX2.gameObject.SetActive(true);
		}
		UpdatePrice();
		
		for (int i = 0; i < texts.Length; i++)
		{
			texts[i].text = ValueConvertation.ToString(EcoSingletone.Shop.GetDoubleBlockItemPrice(i));
			scale[i].SetActive(true);
		}
		GameObject gameObject = EcoSingletone.Shop.GetDoubleBlockRandomItemByPrice(0.1, 0.35);
		for (int j = 0; j < blocksContainer.transform.childCount; j++)
		{
			blocksContainer.transform.GetChild(j).gameObject.SetActive(false);
			if (gameObject.Equals(blocksContainer.transform.GetChild(j).gameObject))
			{
				blocksContainer.transform.GetChild(j).gameObject.SetActive(true);
			}
		}
		int importance = gameObject.GetComponent<BuildingData>().importance;
		if ((int)EcoSingletone.player.GetBuildTiming(importance) == 100000000)
		{
			another[0].color = new Color32(45, 160, 50, byte.MaxValue);
			another[1].color = new Color32(45, 160, 50, byte.MaxValue);
			seq = DOTween.Sequence();
			seq.Append(texts[0].transform.DOMove(texts[0].transform.position - new Vector3(0f, 25f, 0f), 0.85f).SetUpdate(isIndependentUpdate: true)).Join(texts[0].transform.DORotate(new Vector3(texts[0].transform.rotation.x, texts[0].transform.rotation.y, 15f), 0.85f).SetUpdate(isIndependentUpdate: true)).Append(texts[0].transform.DORotate(new Vector3(texts[0].transform.rotation.x, texts[0].transform.rotation.y, -15f), 0.85f).SetUpdate(isIndependentUpdate: true)).Append(texts[0].transform.DORotate(new Vector3(texts[0].transform.rotation.x, texts[0].transform.rotation.y, 0f), 0.85f).SetUpdate(isIndependentUpdate: true))
				.AppendInterval(4f)
				.SetLoops(-1, LoopType.Restart);
			seq.Play();
			return;
		}
		another[0].color = new Color32(160, 4, 4, byte.MaxValue);
		another[1].color = new Color32(160, 4, 4, byte.MaxValue);
		seq.Kill();
	}

	public void Hide()
	{
		redBack.raycastTarget = false;
		redBack.gameObject.SetActive(false);
		inAppBlocks.SetActive(false);
		permanentX2Image.raycastTarget = false;
		permanentX2Image.gameObject.SetActive(false);
		closePermanentX2.gameObject.SetActive(false);
		seq?.Kill();
	}

	public void Localize()
	{
		closeText.text = LocalizationManager.Get("ShowNearButton_Close");
		buyText[0].text = LocalizationManager.Get("DoubleBlock_Blocks");
		buyText[1].text = LocalizationManager.Get("DoubleBlock_Golds");
		buyText[2].text = LocalizationManager.Get("DoubleBlock_Diamonds");
		permanentTexts[0].text = LocalizationManager.Get("DoubleBlock_TextToVip");
		permanentTexts[1].text = LocalizationManager.Get("DoubleBlock_Show");
		buildTwice.text = LocalizationManager.Get("VipProgressPopup_DoubleBlocksChance");
		doubleBlockDropTexts[0].text = LocalizationManager.Get("DoubleBlock_DropsTitle");
		doubleBlockDropTexts[1].text = LocalizationManager.Get("DoubleBlock_DropsText");
		for (int i = 0; i < scale.Length; i++)
		{
			Scaler component = scale[i].GetComponent<Scaler>();
			if (component != null)
			{
				component.Rebuild();
			}
		}
	}

	public void UpdatePrice()
	{
		string iosMultypledx10 = "110.00 руб";
		string androidMultypledx10 = "1";
		try
		{
			iosMultypledx10 = ((IAPManager3)EcoSingletone.shop).GetIOSMultypledx10().metadata.localizedPrice + " " + ((IAPManager3)EcoSingletone.shop).GetIOSMultypledx10().metadata.isoCurrencyCode;
			androidMultypledx10 = ((IAPManager3)EcoSingletone.shop).GetAndroidMultypledx10().metadata.localizedPrice + " " + ((IAPManager3)EcoSingletone.shop).GetAndroidMultypledx10().metadata.isoCurrencyCode;
		}
		catch
		{
		}
#if UNITY_IOS
		buyText[2].text = iosMultypledx10;
#endif
#if UNITY_ANDROID
		buyText[2].text = androidMultypledx10;
#endif
	}
}
