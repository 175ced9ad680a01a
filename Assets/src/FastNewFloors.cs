/*
 * Plain class that holds the array of FastNewFloor buttons and one price label.
 * UpdateButtonsBySortedTypes gives a floor type to each button that lacks one, shows as many
 * buttons as fit the screen width, and wires their buttons to build that type. UpdateItem,
 * UpdateCanBuy and Set each pass their change on and then recompute the last locked button and its
 * price, which UpdateNextForUnlock places beside that button.
 */
using System;
using UnityEngine;
using TMPro;

public class FastNewFloors
{
	private FastNewFloor[] fastNewFloors;

	private int count;

	private TextMeshProUGUI priceText;

	private RectTransform price;

	private GameObject priceGameObject;

	private FastNewFloor lastLocked;

	private double lastLockedPrice;

	internal FastNewFloors(FastNewFloor[] fastNewFloors, RectTransform price)
	{
		this.fastNewFloors = fastNewFloors;
		count = fastNewFloors.Length;
		this.price = price;
		priceText = price.GetComponentInChildren<TextMeshProUGUI>();
		priceGameObject = price.gameObject;
	}

	internal FastNewFloor GetByIndex(int index)
	{
		return fastNewFloors[index];
	}

	public GameObject[] GetVisible()
	{
		GameObject[] visible = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			visible[i] = fastNewFloors[i].visibleObject;
		}
		return visible;
	}

	internal void UpdateItem(TypeFloor type)
	{
		for (int i = 0; i < count; i++)
		{
			fastNewFloors[i].UpdateItem(type);
		}
		UpdateLastLocked();
	}

	internal void UpdateCanBuy(int type)
	{
		for (int i = 0; i < count; i++)
		{
			fastNewFloors[i].UpdateCanBuy(type);
		}
		UpdateLastLocked();
	}

	internal void Set(int i, FastNewFloor fastNewFloor)
	{
		fastNewFloors[i] = fastNewFloor;
		UpdateLastLocked();
	}

	internal void UpdateButtonsBySortedTypes(TypeFloor[] types)
	{
		// Integer division happens first, so a screen 1080 wide gives 1080 / 214 = 5 visible
		// buttons, capped at count.
		int visibleCount = Mathf.RoundToInt(Screen.width / 214);
		if (visibleCount > count)
		{
			visibleCount = count;
		}
		int shownCount = 0;
		for (int i = 0; i < count; i++)
		{
			// Spreads the buttons evenly over the sorted types. With 9 types, 4 buttons and i = 2,
			// the index is 2*9/4 = 4.
			TypeFloor type = types[(int)MathF.Round(i * types.Length / count)];
			FastNewFloor fastNewFloor = fastNewFloors[i];
			// Type -1 marks a button with no type yet; a button that already has a type keeps it
			// across calls.
			if (fastNewFloor.type == -1)
			{
				fastNewFloor.type = (int)type;
				fastNewFloor.fake = false;
				fastNewFloor.gameObject.SetActive(value: true);
			}
			// Buttons past the first visibleCount are left as they are, not hidden.
			if (shownCount < visibleCount)
			{
				fastNewFloor.visibleObject.SetActive(value: true);
				shownCount++;
			}
			try
			{
				fastNewFloor.onCompleteMainButton.onClick.RemoveAllListeners();
			}
			catch
			{
			}
			// The lambda reads fastNewFloor.type at click time. The hold flag passed to BuildBy is
			// whether the main completion button carries a ClickAndHold, for both buttons.
			fastNewFloor.onCompleteMainButton.onClick.AddListener(delegate
			{
				EcoSingletone.Buildings.BuildBy((TypeFloor)fastNewFloor.type, null, fake: false, fastNewFloor.onCompleteMainButton.GetComponent<ClickAndHold>() != null);
			});
			fastNewFloor.requaredMainButton.onClick.RemoveAllListeners();
			fastNewFloor.requaredMainButton.onClick.AddListener(delegate
			{
				EcoSingletone.Buildings.BuildBy((TypeFloor)fastNewFloor.type, null, fake: false, fastNewFloor.onCompleteMainButton.GetComponent<ClickAndHold>() != null);
			});
		}
	}

	public void UpdateNextForUnlock(TypeFloor type)
	{
		// Types below 5 get no price label. For higher types, lastLocked must already have been
		// set by an UpdateLastLocked call before its button position is read.
		if ((int)type < 5)
		{
			price.gameObject.SetActive(false);
			return;
		}
		price.gameObject.SetActive(true);
		Vector3 position = lastLocked.requaredButton.transform.gameObject.transform.position;
		Vector3 offset = type == TypeFloor.SuperRobot ? new Vector3(90f, 0f, 0f) : new Vector3(0f, -70f, 0f);
		priceText.text = lastLockedPrice.ToKMB();
		price.position = position + offset;
		priceGameObject.gameObject.SetActive(true);
	}

	public void HideNextForUnlock()
	{
		priceGameObject.gameObject.SetActive(false);
	}

	private void UpdateLastLocked()
	{
		// The scan runs from the end, so lastLocked is the highest indexed locked button. The
		// label is hidden for each unlocked button passed before it. If all buttons are unlocked,
		// lastLocked and its price keep their old values.
		for (int i = count - 1; i >= 0; i--)
		{
			if (!fastNewFloors[i].unlocked)
			{
				lastLocked = fastNewFloors[i];
				lastLockedPrice = EcoSingletone.Shop.FastBy((TypeFloor)lastLocked.type);
				break;
			}
			price.gameObject.SetActive(false);
		}
	}

	private Sprite GetOddFloorIcon()
	{
		Vector3 position = new Vector3(0f, Controller.levels.map.height, 0f);
		return Resources.Load<Sprite>("UI/Icons/TowerChanger/floor_" + ((int)position.y + 1));
	}
}
