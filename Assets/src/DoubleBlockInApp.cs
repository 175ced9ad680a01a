using UnityEngine;
using TMPro;
using System.Linq;
using UnityEngine.UI;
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
	private DG.Tweening.Sequence seq;
	private void Start()
	{
		Localize();
		if (!Ad.IsRewardedLoaded())
		{
			Ad.LoadReward();
		}
		if (!Ad.IsRewardedLoaded())
		{
			Ad.LoadReward();
		}
		permanentX2Buy.onClick.AddListener(() => InAppPurchases.instance.BuyX2(bought => { if (bought) Hide(); }));
		closePermanentX2.onClick.AddListener(Hide);
	}
	public void Show()
	{
		redBack.raycastTarget = true;
		redBack.gameObject.SetActive(true);
		inAppBlocks.SetActive(true);
		//x2Cash
		if (!GameController.Instance.settings.purchases.Contains(InAppPurchases.DOUBLE_BLOCK))
		{
			permanentX2Image.raycastTarget = true;
			permanentX2Image.gameObject.SetActive(true);
			closePermanentX2.gameObject.SetActive(true);
		}
		UpdatePrice();
		
		for (int i = 0; i < texts.Length; i++)
		{
			texts[i].text = EcoSingletone.Shop.GetDoubleBlockItemPrice(i).ToKMB();
			scale[i].SetActive(true);
		}
		GameObject block = blocksContainer.transform.GetChild(Random.Range(0, blocksContainer.transform.childCount)).gameObject;
		for (int j = 0; j < blocksContainer.transform.childCount; j++)
		{
			blocksContainer.transform.GetChild(j).gameObject.SetActive(false);
			if (block.Equals(blocksContainer.transform.GetChild(j).gameObject))
			{
				blocksContainer.transform.GetChild(j).gameObject.SetActive(true);
			}
		}
		int type = block.transform.GetSiblingIndex();
		if (type >= EcoSingletone.Shop.Opened)
		{
			another[0].color = new Color32(45, 160, 50, byte.MaxValue);
			another[1].color = new Color32(45, 160, 50, byte.MaxValue);
			seq?.Kill();
			seq = DOTween.Sequence();
			seq.Append(texts[0].transform.DOMove(texts[0].transform.position - new Vector3(0f, 25f, 0f), 0.85f).SetUpdate(isIndependentUpdate: true)).Join(texts[0].transform.DORotate(new Vector3(texts[0].transform.eulerAngles.x, texts[0].transform.eulerAngles.y, 15f), 0.85f).SetUpdate(isIndependentUpdate: true)).Append(texts[0].transform.DORotate(new Vector3(texts[0].transform.eulerAngles.x, texts[0].transform.eulerAngles.y, -15f), 0.85f).SetUpdate(isIndependentUpdate: true)).Append(texts[0].transform.DORotate(new Vector3(texts[0].transform.eulerAngles.x, texts[0].transform.eulerAngles.y, 0f), 0.85f).SetUpdate(isIndependentUpdate: true))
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
		closeText.text = Localization.instance["ShowNearButton_Close"];
		buyText[0].text = Localization.instance["DoubleBlock_Blocks"];
		buyText[1].text = Localization.instance["DoubleBlock_Golds"];
		buyText[2].text = Localization.instance["DoubleBlock_Diamonds"];
		permanentTexts[0].text = Localization.instance["DoubleBlock_TextToVip"];
		permanentTexts[1].text = Localization.instance["DoubleBlock_Show"];
		buildTwice.text = Localization.instance["VipProgressPopup_DoubleBlocksChance"];
		doubleBlockDropTexts[0].text = Localization.instance["DoubleBlock_DropsTitle"];
		doubleBlockDropTexts[1].text = Localization.instance["DoubleBlock_DropsText"];
		for (int i = 0; i < scale.Length; i++)
		{
			Scaler scaler = scale[i].GetComponent<Scaler>();
			if (scaler != null)
			{
				scaler.Rebuild();
			}
		}
	}

	public void UpdatePrice()
	{
		string iosMultypledx10 = "110.00 руб";
		string androidMultypledx10 = "1";
		try
		{
			iosMultypledx10 = InAppPurchases.instance.GetProduct(InAppPurchases.DOUBLE_BLOCK).metadata.localizedPrice + " " + InAppPurchases.instance.GetProduct(InAppPurchases.DOUBLE_BLOCK).metadata.isoCurrencyCode;
			androidMultypledx10 = InAppPurchases.instance.GetProduct(InAppPurchases.DOUBLE_BLOCK).metadata.localizedPrice + " " + InAppPurchases.instance.GetProduct(InAppPurchases.DOUBLE_BLOCK).metadata.isoCurrencyCode;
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
