/*
 * A shop kept across scene loads. Awake fills the item list from ItemFactory, then reads the money
 * and each item's bought and selected flags from PlayerPrefs. OpenShop shows the shop and stores
 * the caller's close callback. While isOpen, OnGUI draws the rows: Buy goes through a confirmation
 * dialog to BuyItem and Select goes to SelectItem, and each change is saved at once. DisappearShop
 * starts the fade-out, and CloseShop, called when the fade ends, stops the drawing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopManagerScript : SingletonMonoBehaviour<ShopManagerScript>
{
	public static string MONEY_PREFS_KEY = "MONEY";
	public static string PURCHASED_PREFS_KEY = "PURCHASED_";
	public static string SELECTED_PREFS_KEY = "SELECTED_";
	public List<ShopItem> items = new List<ShopItem>();
	public int money;
	
	public bool isOpen;
	private GUIAlphaAnimator alphaAnimator = new GUIAlphaAnimator();
	private VoidDelegate closingShopDelegate;
	private ShopItem itemToBuy;
	
	private int depth;
	private bool isCloseGUIPlaneWasActive;
	
	public void Awake()
	{
		name = "ShopManagerScript";
		hideFlags = HideFlags.None;
		DontDestroyOnLoad(this);
		// Applied as GUI.depth in OnGUI; in Unity a lower depth draws over higher ones.
		depth = -2;
		
		// Items must exist before LoadData, which reads a pair of keys for each one.
		ItemFactory.GetInstance().CreateItems(items);
		LoadData();
	}
	
	public void SaveScore(int score)
	{
		money += score;
		SaveData();
	}
	
	public void OpenShop(VoidDelegate _closingShopDelegate)
	{
		// Remembered so that DisappearShop closes the plane only when this call opened it.
		isCloseGUIPlaneWasActive = ClosingGUIPlane.Instance.isOpened();
		
		if (!isCloseGUIPlaneWasActive)
			ClosingGUIPlane.Instance.Open();
		
		alphaAnimator.Appear();
		
		closingShopDelegate = _closingShopDelegate;
		
		isOpen = true;
	}
	
	public void DisappearShop()
	{
		SaveData();
		
		if (!isCloseGUIPlaneWasActive)
			ClosingGUIPlane.Instance.Disappear();
		
		alphaAnimator.Disappear(CloseShop);
		
		// Runs right away, while isOpen stays true until the fade calls CloseShop, so the shop
		// keeps drawing as it fades.
		closingShopDelegate();
	}
	
	public void CloseShop()
	{
		isOpen = false;
	}
	
	private void LoadData()
	{
		// With nothing saved yet, only the first item is bought and selected.
		money = PlayerPrefs.GetInt(MONEY_PREFS_KEY, 0);
		for (int i = 0; i < items.Count; i++)
		{
			// Each key is the prefix followed by the item type's name.
			items[i].isPurchased = Utils.IntToBool(PlayerPrefs.GetInt(PURCHASED_PREFS_KEY + items[i].itemType, Utils.BoolToInt(i == 0)));
			items[i].isSelected = Utils.IntToBool(PlayerPrefs.GetInt(SELECTED_PREFS_KEY + items[i].itemType, Utils.BoolToInt(i == 0)));
		}
	}
	
	private void SaveData()
	{
		PlayerPrefs.SetInt(MONEY_PREFS_KEY, money);
		foreach (ShopItem item in items)
		{
			PlayerPrefs.SetInt(PURCHASED_PREFS_KEY + item.itemType, Utils.BoolToInt(item.isPurchased));
			PlayerPrefs.SetInt(SELECTED_PREFS_KEY + item.itemType, Utils.BoolToInt(item.isSelected));
		}
	}
	
	private void SelectItem(ShopItem selectedItem)
	{
		foreach (ShopItem item in items)
		{
			// Leaves only the given item selected, compared by reference.
			item.isSelected = (item == selectedItem);
		}
		SaveData();
	}
	
	private void BuyItem()
	{
		// Funds are checked when Buy is pressed, before the dialog, not here.
		money -= itemToBuy.cost;
		itemToBuy.isPurchased = true;
		AudioManagerScript.Instance.PlayPurchaseSound();
		SelectItem(itemToBuy);
	}
	
	public void OnGUI()
	{
		if (isOpen)
		{
			GUI.depth = depth;
			GUI.matrix = Utils.GetInstance().guiMatrix;
			
			alphaAnimator.AnimateAlpha();
			
			GUI.Box(new Rect(20, 5, 440, 310), string.Empty, GUIFactoryScript.Instance.dialogFrame);
			GUI.Label(new Rect(20, 15, 440, 20), "Shop", GUIFactoryScript.Instance.standartText);
			
			// The shared text style is shrunk for the money and the rows, and set back to 20
			// before the Back button.
			GUIFactoryScript.Instance.standartText.fontSize = 15;
			GUI.Label(new Rect(340, 15, 100, 20), "$" + System.Convert.ToString(money), GUIFactoryScript.Instance.standartText);
			
			for (int i = 0; i < items.Count; i++)
			{
				// Rows run 35 apart starting at 45: row 0 is at 45 and row 3 at 150.
				float y = 45 + i * 35;
				GUI.DrawTexture(new Rect(30, y, 30, 30), items[i].texture);
				GUI.Label(new Rect(70, y, 100, 15), items[i].itemName, GUIFactoryScript.Instance.standartText);
				GUI.Label(new Rect(70, y + 15, 200, 15), items[i].Desc, GUIFactoryScript.Instance.standartText);
				GUI.Label(new Rect(270, y, 70, 30), "$" + System.Convert.ToString(items[i].cost), GUIFactoryScript.Instance.standartText);
				
				if (!items[i].isPurchased)
				{
					if (GUI.Button(new Rect(350, y, 90, 30), "Buy", GUIFactoryScript.Instance.standartButton))
					{
						if (money >= items[i].cost)
						{
							AudioManagerScript.Instance.PlayClickSound();
							itemToBuy = items[i];
							DialogWindowScipt.Instance.Open(BuyItem, null, "Buy " + items[i].itemName + "?");
						}
						else
						{
							AudioManagerScript.Instance.PlayCancelSound();
						}
					}
				}
				else if (items[i].isSelectable && !items[i].GetIsSelected())
				{
					if (GUI.Button(new Rect(350, y, 90, 30), "Select", GUIFactoryScript.Instance.standartButton))
					{
						AudioManagerScript.Instance.PlayClickSound();
						SelectItem(items[i]);
					}
				}
				else
				{
					// Reached for bought items that are either already selected or cannot be
					// selected.
					GUI.Label(new Rect(350, y, 90, 30), "Selected", GUIFactoryScript.Instance.standartText);
				}
			}
			
			GUIFactoryScript.Instance.standartText.fontSize = 20;
			if (GUI.Button(new Rect(180, 260, 120, 50), "Back", GUIFactoryScript.Instance.standartButton))
			{
				AudioManagerScript.Instance.PlayClickSound();
				DisappearShop();
			}
		}
	}
}
