/*
 * Drives the shop screen through Launch, buying and selecting catalogue items by clicking their
 * rows. It checks money, purchase flags and selection flags on ShopManagerScript.Instance, along
 * with the printed sounds. It also checks that these survive a restart. Starting money is set
 * through PlayerPrefs' MONEY key before Start is called.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	static ShopItem Item(string name)
	{
		// The item is looked up by itemName; a name not in the catalogue gives null.
		return ShopManagerScript.Instance.items.Find(i => i.itemName == name);
	}

	// The shop's buttons stand in rows, one an item, in the catalogue's order.
	static string BuyOrSelect(string name)
	{
		// Row 0 sits at y 60 and each further row 35 lower, so row 2 gives "click 395 130"; an
		// unknown name gives index -1 and y 25.
		int row = ShopManagerScript.Instance.items.FindIndex(i => i.itemName == name);
		return "click 395 " + (60 + row * 35);
	}

	[Fact]
	public void BuyingWithTooLittleMoneyChangesNothing()
	{
		using (Launch game = new Launch().Start())
		{
			game.Click("Shop").Do("wait 0.3");
			// With no money, the shop shows Glock at $650 and an already selected item.
			Assert.True(game.Shows("$0") && game.Shows("Glock") && game.Shows("$650") && game.Shows("Selected"));
			game.Do(BuyOrSelect("Glock"), "wait 0.3");
			// A refused purchase ends the log with the cancel sound, opens no Yes confirmation and
			// leaves money and ownership unchanged.
			Assert.EndsWith("[sound] cancel\n", game.Printed.Replace("\r", ""));
			Assert.False(Item("Glock").isPurchased);
			Assert.Equal(0, ShopManagerScript.Instance.money);
			Assert.False(game.Shows("Yes"));
		}
	}

	[Fact]
	public void AWeaponBoughtAfterYesIsTheOneTheNextRoundFires()
	{
		using (Launch game = new Launch())
		{
			PlayerPrefs.SetInt("MONEY", 6000);
			game.Start().Click("Shop").Do("wait 0.3", BuyOrSelect("MP5"), "wait 0.3");
			Assert.True(game.Shows("Buy MP5?"));
			game.Click("Yes").Do("wait 0.3");
			// 6000 minus 5000 leaves 1000; buying the MP5 also selects it and deselects Beretta.
			Assert.Equal(1000, ShopManagerScript.Instance.money);
			Assert.True(Item("MP5").isPurchased && Item("MP5").GetIsSelected());
			Assert.False(Item("Beretta").GetIsSelected());
			Assert.Contains("[sound] purchase", game.Printed);
			game.Click("Back").Do("wait 0.3").Play().Do("wait 1", "hold 1");
			// Holding fire for one second with the MP5 gives seven or eight shots and its own
			// sound.
			Assert.InRange(PlayerScript.shotsCount, 7, 8);
			Assert.Contains("[sound] mp5", game.Printed);
		}
	}

	[Fact]
	public void BoughtAndSelectedItemsAndTheMoneySurviveARestart()
	{
		using (Launch game = new Launch())
		{
			PlayerPrefs.SetInt("MONEY", 800);
			// 800 minus Glock's 650 leaves 150, which the second Start must read back.
			game.Start().Click("Shop").Do("wait 0.3", BuyOrSelect("Glock"), "wait 0.3").Click("Yes").Do("wait 0.3", "key Escape", "wait 0.3");
			game.Start().Click("Shop").Do("wait 0.3");
			Assert.Equal(150, ShopManagerScript.Instance.money);
			Assert.True(Item("Glock").isPurchased && Item("Glock").GetIsSelected());
			// Clicking an owned item's row selects it; the following Start must keep Beretta
			// selected and Glock owned but unselected.
			game.Do(BuyOrSelect("Beretta"), "wait 0.3");
			game.Start();
			Assert.True(Item("Beretta").GetIsSelected());
			Assert.False(Item("Glock").GetIsSelected());
			Assert.True(Item("Glock").isPurchased);
		}
	}
}
