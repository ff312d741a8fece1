// Stand-in for the DorbeVan ad SDK: it shows no ad and prints which banner position was asked for.
using UnityEngine;

public static class DorbeVan {
	public enum TeldetixAdPostion { TeldetixTopCenter, BottomBanner, bottom }

	public static void ShowAddBanner (TeldetixAdPostion position) {
		Debug.Log ("ad banner asked for at " + position);
	}
}
