/*
 * Builds the player's current weapon from the shop state: ApplyItems walks a list of shop items
 * and, for each selected one, writes a fixed set of stats into one shared Weapon, instantiates
 * that weapon's prefab into the scene and loads its shot sound. The factory is a lazily created
 * singleton, so every caller reaches the same SelectedWeapon object through GetInstance. When
 * several items are selected, their cases run in list order and later ones overwrite earlier
 * values. Fields that a case does not assign keep whatever they held before.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameItemFactory
{
    /// <summary>
    /// Backing field for GetInstance; stays null until the first call.
    /// </summary>
    private static GameItemFactory instance;
    /// <summary>
    /// The one Weapon object that ApplyItems mutates in place; it is never replaced, so a reference
    /// taken earlier sees every later change.
    /// </summary>
    public Weapon SelectedWeapon = new Weapon();

    /// <summary>
    /// The first call constructs the factory and every later call returns that same object, so all
    /// callers share one SelectedWeapon.
    /// </summary>
    public static GameItemFactory GetInstance()
    {
        if (instance == null)
        {
            instance = new GameItemFactory();
        }
        return instance;
    }

    public void ApplyItems(List<ShopItem> items)
    {
        // Walks the whole list by index; an empty list leaves the weapon untouched, and a null
        // list throws NullReferenceException on Count.
        for (int i = 0; i < items.Count; i++)
        {
            // Only selected items are applied; with two selected, say Beretta then AK, the AK's
            // values are the ones left at the end.
            if (items[i].GetIsSelected())
            {
                // A type without a case here changes nothing on the weapon.
                switch (items[i].itemType)
                {
                    case ItemFactory.ItemTypes.Beretta:
                    {
                        SelectedWeapon.damage = 1;
                        SelectedWeapon.decreasePerSecond = 25f;
                        SelectedWeapon.isAutomatic = false;
                        SelectedWeapon.maxCrossSpread = 20;
                        SelectedWeapon.maxSpread = 20f;
                        SelectedWeapon.minSpread = 10f;
                        SelectedWeapon.hittingRadius = 0.1f;
                        SelectedWeapon.spreadPerSecond = 30f;
                        SelectedWeapon.decreasePerSecond = 25f;
                        SelectedWeapon.shotDelay = 0.46f;
                        // Resources.Load searches Resources folders; if the prefab is missing it
                        // returns null and Instantiate throws, so the sound below is not loaded.
                        SelectedWeapon.model =
                            (GameObject) Object.Instantiate(Resources.Load("Prefabs/beretta", typeof(GameObject)));
                        // The as cast yields null instead of throwing when the clip is missing or
                        // of another type, so shotSound can end up null.
                        SelectedWeapon.shotSound = Resources.Load("Audio/pistol") as AudioClip;
                    }
                        break;
                    case ItemFactory.ItemTypes.Glock:
                    {
                        SelectedWeapon.damage = 1;
                        SelectedWeapon.decreasePerSecond = 25f;
                        SelectedWeapon.isAutomatic = false;
                        SelectedWeapon.maxCrossSpread = 20;
                        SelectedWeapon.maxSpread = 20f;
                        SelectedWeapon.minSpread = 10f;
                        SelectedWeapon.hittingRadius = 0.1f;
                        SelectedWeapon.spreadPerSecond = 30f;
                        SelectedWeapon.decreasePerSecond = 25f;
                        // Same stats as the Beretta except shotDelay, 0.42 against 0.46, plus its
                        // own prefab and clip.
                        SelectedWeapon.shotDelay = 0.42f;
                        SelectedWeapon.model =
                            (GameObject) Object.Instantiate(Resources.Load("Prefabs/glock", typeof(GameObject)));
                        SelectedWeapon.shotSound = Resources.Load("Audio/glock") as AudioClip;
                    }
                        break;
                    case ItemFactory.ItemTypes.Shotgun:
                    {
                        // Unlike the pistol cases, spreadPerSecond is not assigned, so it keeps
                        // the Weapon's initial value or the one left by a previously applied
                        // weapon.
                        SelectedWeapon.damage = 1;
                        SelectedWeapon.decreasePerSecond = 25f;
                        SelectedWeapon.isAutomatic = false;
                        SelectedWeapon.maxCrossSpread = 18;
                        SelectedWeapon.maxSpread = 18f;
                        SelectedWeapon.minSpread = 10f;
                        SelectedWeapon.shotDelay = 0.4f;
                        SelectedWeapon.maxCrossSpread = 18;
                        // A hittingRadius of 0.5 is five times the 0.1 used in every other case.
                        SelectedWeapon.hittingRadius = 0.5f;
                        // The sound is loaded before the prefab here, so if the prefab is missing
                        // the new clip is already set when Instantiate throws.
                        SelectedWeapon.shotSound = Resources.Load("Audio/shotgun") as AudioClip;
                        SelectedWeapon.model = (GameObject) Object
                            .Instantiate(Resources.Load("Prefabs/gun", typeof(GameObject)));
                    }
                        break;
                    case ItemFactory.ItemTypes.Rifle:
                    {
                        // Tightest spread range of all cases, 5 to 9; like the shotgun,
                        // spreadPerSecond is left untouched.
                        SelectedWeapon.damage = 1;
                        SelectedWeapon.decreasePerSecond = 25f;
                        SelectedWeapon.isAutomatic = false;
                        SelectedWeapon.maxCrossSpread = 9;
                        SelectedWeapon.maxSpread = 9f;
                        SelectedWeapon.minSpread = 5f;
                        SelectedWeapon.shotDelay = 0.35f;
                        SelectedWeapon.maxCrossSpread = 9;
                        SelectedWeapon.hittingRadius = 0.1f;
                        SelectedWeapon.model =
                            (GameObject) Object.Instantiate(Resources.Load("Prefabs/rifle", typeof(GameObject)));
                        SelectedWeapon.shotSound = Resources.Load("Audio/rifle") as AudioClip;
                    }
                        break;
                    case ItemFactory.ItemTypes.MP5:
                    {
                        SelectedWeapon.damage = 1;
                        SelectedWeapon.decreasePerSecond = 25f;
                        // The MP5 and AK cases are the only ones with isAutomatic true and with
                        // the shortest shotDelay, 0.1.
                        SelectedWeapon.isAutomatic = true;
                        SelectedWeapon.maxCrossSpread = 20;
                        SelectedWeapon.maxSpread = 20f;
                        SelectedWeapon.minSpread = 10f;
                        SelectedWeapon.shotDelay = 0.1f;
                        SelectedWeapon.maxCrossSpread = 20;
                        SelectedWeapon.hittingRadius = 0.1f;
                        SelectedWeapon.spreadPerSecond = 30f;
                        SelectedWeapon.decreasePerSecond = 25f;
                        SelectedWeapon.shotSound = Resources.Load("Audio/mp5") as AudioClip;
                        SelectedWeapon.model = (GameObject) Object
                            .Instantiate(Resources.Load("Prefabs/mp5", typeof(GameObject)));
                    }
                        break;
                    case ItemFactory.ItemTypes.AK:
                    {
                        SelectedWeapon.damage = 1;
                        SelectedWeapon.decreasePerSecond = 25f;
                        SelectedWeapon.isAutomatic = true;
                        // Matches the MP5 except for a spread ceiling of 15 instead of 20, plus
                        // its own clip and prefab.
                        SelectedWeapon.maxCrossSpread = 15;
                        SelectedWeapon.maxSpread = 15f;
                        SelectedWeapon.minSpread = 10f;
                        SelectedWeapon.shotDelay = 0.1f;
                        SelectedWeapon.maxCrossSpread = 15;
                        SelectedWeapon.hittingRadius = 0.1f;
                        SelectedWeapon.spreadPerSecond = 30f;
                        SelectedWeapon.decreasePerSecond = 25f;
                        SelectedWeapon.shotSound = Resources.Load("Audio/ak") as AudioClip;
                        SelectedWeapon.model = (GameObject) Object
                            .Instantiate(Resources.Load("Prefabs/ak", typeof(GameObject)));
                    }
                        break;
                }
            }
        }
    }
}
