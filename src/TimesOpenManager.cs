/*
 * Counts launches in PlayerPrefs: initCheck reads the stored count, runs CheckThisTimeOpen, then
 * saves the count plus one.
 */
using UnityEngine;

public class TimesOpenManager {
	static int TimesOpened;

	public TimesOpenManager() {
	}

	public void initCheck() {
		TimesOpened = PlayerPrefs.GetInt("TimesOpened", 0);
		CheckThisTimeOpen();
		TimesOpened++;
		PlayerPrefs.SetInt("TimesOpened", TimesOpened);
	}

	private void CheckThisTimeOpen() {
	}

}
