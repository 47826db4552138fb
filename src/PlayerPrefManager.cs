/*
 * Saved game values over PlayerPrefs: cash, the language index of LanguageChanger, bought paint
 * colours and the truck picked in the menu.
 */
using UnityEngine;

public static class PlayerPrefManager
{
	public static int GetCash()
	{
		return PlayerPrefs.GetInt("Cash");
	}

	// Adds a level reward to the saved cash.
	public static void SetCash(int reward)
	{
		PlayerPrefs.SetInt("Cash", GetCash() + reward);
	}

	// Stores the cash left after a purchase.
	public static void SetRemCash(int cash)
	{
		PlayerPrefs.SetInt("Cash", cash);
	}

	public static int GetLangauge()
	{
		return PlayerPrefs.GetInt("Language");
	}

	public static void SetLanguage(int language)
	{
		PlayerPrefs.SetInt("Language", language);
	}

	public static void SetColorBuy(int value, string key)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static int GetColorBuy(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	// "TruckSelected" holds the menu choice 1..5 (see TrailerModelSel); nothing saved means truck 1.
	public static int GetTruckSelection()
	{
		return PlayerPrefs.GetInt("TruckSelected", 1) - 1;
	}
}
