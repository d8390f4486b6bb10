using UnityEngine;

public class LapTimer : MonoBehaviour {

	// Set by the other race scripts, read by GUI_Script.
	public static bool isLevelComp, isLevelFailed, overTime;
	public static int myPos;
	public static string rank1, rank2, rank3, rank4;

	// Set by GUI_Script when the game pauses.
	public static bool isUAdShow;
	// The lap's time in whole seconds.
	public static int totTime;

	float lapTime;

	void Update(){
		if(isUAdShow){
			isUAdShow = false;
			AdManager.showUnityAd();
		}
		if(!isLevelComp && !isLevelFailed){
			lapTime += Time.deltaTime;
			totTime = (int)lapTime;
		}
	}
}
