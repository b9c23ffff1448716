/*
 * One shop entry: name, type, picture, price, upgrade costs, description, and flags for bought and
 * selected.
 */
using UnityEngine;

public class ShopItem
{
	public string itemName;
	public ItemFactory.ItemTypes itemType;
	public Texture2D texture;
	public int cost;
	public bool isPurchaseable;
	public bool isUpgradable;
	public bool isSelectable;
	public int[] upgradesCosts;
	public string Desc;
	public bool isPurchased;
	public bool isSelected;

	public bool GetIsSelected()
	{
		return isSelected;
	}
}
