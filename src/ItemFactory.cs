/*
 * Defines the weapon type enum and fills a shop list with the six weapon entries, each carrying a
 * name, texture, cost and flags. The items it creates are the ones GameItemFactory.ApplyItems
 * later reads, switching on itemType once an item is selected. Like that factory, it is reached
 * through a lazily created singleton.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemFactory
{
    /// <summary>
    /// GameItemFactory.ApplyItems has one case per value here; a new value needs a matching case
    /// there, otherwise selecting it changes nothing.
    /// </summary>
    public enum ItemTypes
    {
        Beretta,
        Glock,
        Shotgun,
        Rifle,
        MP5,
        AK,
    }

    public enum ItemGroups
    {
        Pistol,
        Gun,
        Rifle,
        AK74,
    }

    /// <summary>
    /// Public, so it can also be assigned directly without going through GetInstance.
    /// </summary>
    public static ItemFactory Instance;

    /// <summary>
    /// Creates the factory on the first call and returns that same object afterwards.
    /// </summary>
    public static ItemFactory GetInstance()
    {
        if (Instance == null)
        {
            Instance = new ItemFactory();
        }

        return Instance;
    }

    /// <summary>
    /// Appends six items to the caller's list in a fixed order without clearing it, so a second
    /// call adds duplicates; a null list throws on the first Add.
    /// </summary>
    public void CreateItems(List<ShopItem> items)
    {
        // Costs rise in list order from 100 to 10000; every item is purchasable and selectable,
        // none is upgradable, and none has upgrade costs.
        ShopItem shopItem = new ShopItem();
        shopItem.itemName = "Beretta";
        shopItem.itemType = ItemFactory.ItemTypes.Beretta;
        // The as cast yields null when the texture is missing, so an item can end up with no
        // image.
        shopItem.texture = Resources.Load("Textures/pistol") as Texture2D;
        shopItem.cost = 100;
        shopItem.isPurchaseable = true;
        shopItem.isUpgradable = false;
        shopItem.isSelectable = true;
        shopItem.upgradesCosts = null;
        shopItem.Desc = "Semi-automatic pistol";
        items.Add(shopItem);

        shopItem = new ShopItem();
        shopItem.itemName = "Glock";
        shopItem.itemType = ItemFactory.ItemTypes.Glock;
        shopItem.texture = Resources.Load("Textures/glock") as Texture2D;
        shopItem.cost = 650;
        shopItem.isPurchaseable = true;
        shopItem.isUpgradable = false;
        shopItem.isSelectable = true;
        shopItem.upgradesCosts = null;
        shopItem.Desc = "Automatic pistol";
        items.Add(shopItem);

        shopItem = new ShopItem();
        // The display name differs from the enum value here: Remington has type Shotgun, as M14
        // has Rifle and AK47 has AK.
        shopItem.itemName = "Remington";
        shopItem.itemType = ItemFactory.ItemTypes.Shotgun;
        shopItem.texture = Resources.Load("Textures/shotgun") as Texture2D;
        shopItem.cost = 1500;
        shopItem.isPurchaseable = true;
        shopItem.isUpgradable = false;
        shopItem.isSelectable = true;
        shopItem.upgradesCosts = null;
        items.Add(shopItem);
        shopItem.Desc = "Semi-automatic shotgun";

        shopItem = new ShopItem();
        shopItem.itemName = "M14";
        shopItem.itemType = ItemFactory.ItemTypes.Rifle;
        shopItem.texture = Resources.Load("Textures/rifle") as Texture2D;
        shopItem.cost = 3000;
        shopItem.isPurchaseable = true;
        shopItem.isUpgradable = false;
        shopItem.isSelectable = true;
        shopItem.upgradesCosts = null;
        shopItem.Desc = "Selective-fire, automatic rifle";
        items.Add(shopItem);

        shopItem = new ShopItem();
        shopItem.itemName = "MP5";
        shopItem.itemType = ItemFactory.ItemTypes.MP5;
        shopItem.texture = Resources.Load("Textures/mp5") as Texture2D;
        shopItem.cost = 5000;
        shopItem.isPurchaseable = true;
        shopItem.isUpgradable = false;
        shopItem.isSelectable = true;
        shopItem.upgradesCosts = null;
        shopItem.Desc = "Submachine gun";
        items.Add(shopItem);

        shopItem = new ShopItem();
        shopItem.itemName = "AK47";
        shopItem.itemType = ItemFactory.ItemTypes.AK;
        shopItem.texture = Resources.Load("Textures/ak") as Texture2D;
        shopItem.cost = 10000;
        shopItem.isPurchaseable = true;
        shopItem.isUpgradable = false;
        shopItem.isSelectable = true;
        shopItem.upgradesCosts = null;
        shopItem.Desc = "Selective-fire, assault rifle";
        items.Add(shopItem);
    }
}
