/*
 * Draws the race HUD and the pause, lap-complete and loading overlays on every OnGUI pass, reading
 * race state from static LapTimer fields. While racing and not paused, failed or over time, it
 * shows pause and sound buttons and writes time, speed, position and ranks into labels on one
 * panel; otherwise it hides that panel. Pausing, by button or Escape, sets the static isPause flag
 * and sets Time.timeScale to 0; resume and the pause dialog's scene buttons set it back to 1. The
 * sound choice is kept as the string "True" or "False" under PlayerPrefs key "SoundOn".
 */
using UnityEngine;

[System.Serializable]
public class GUI_Script : MonoBehaviour {

	private float SW;
	private float SH;
	public GUIStyle texPause;
	public Texture texBGPause;
	public GUIStyle texResume;
	public GUIStyle texMenu;
	public Texture texBGFailed;
	public GUIStyle texRetry;
	public Texture texBGComp;
	public Texture textBg,newImageBoard;
	public GUIStyle texplayAgain,headtingText,pauseDialogText,compText,compTitleText;
	int hour,min,sec;
	
	public Texture2D loading;
	public Texture2D track;
	bool loadingStatus;
	
	[System.NonSerialized]
	public static bool isPause;

	bool runOnce;
	
	/// <summary>
	/// Spinner angle counter: the spinner is drawn at loadingStep*10 degrees, and the counter
	/// advances twice per pass while loadingStatus is set.
	/// </summary>
	int loadingStep;

	public float x;
	public float y;
	public float width;
	public float height;
	public GUIStyle texSoundOn;
	public GUIStyle texSoundOff;
	
	
	public UILabel time;
	public GameObject bike;
	public UILabel bikeSpeed;
	public UILabel playerPos;
	public UILabel rank1,rank2,rank3,rank4;
	public UIPanel panel;
	public UISlider slider;

	
	public virtual void Start(){


		isPause = false;
		loadingStatus = false;
		runOnce = false;
		
		// Seeds "True" when no sound preference has been stored yet, so the sound-on button shows
		// by default.
		if(PlayerPrefs.GetString("SoundOn")==string.Empty||PlayerPrefs.GetString("SoundOn")==null){
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
	}
	
	public virtual void  OnGUI (){
		// Read on every pass so that fonts and rectangles follow the screen size; for example, a
		// 1280-pixel width gives compTitleText a size of (int)44.8 = 44.
		SW=Screen.width;
		SH=Screen.height;
		compTitleText.fontSize = (int)(SW*0.035f);
		compText.fontSize = (int)(SW*0.032f);
		headtingText.fontSize = (int)(SW*0.03f);
		pauseDialogText.fontSize = (int)(SW*0.03f);
		texplayAgain.fontSize = (int)(SW*0.025f);
		texResume.fontSize = (int)(SW*0.025f);
		texMenu.fontSize = (int)(SW*0.025f);
		
		if ((!(isPause)) &&(!(LapTimer.isLevelFailed) &&(!LapTimer.overTime))) {
				
				// Sized from SH on both sides, so the button stays square. A timeScale of 0 stops
				// time-scaled updates, but OnGUI keeps running, so the pause dialog can still be
				// clicked.
				if (GUI.Button(new Rect(SW*0.92f,SH*0.02f,SH*0.11f,SH*0.11f),string.Empty,texPause)) { // img pause
						isPause = true;
						Time.timeScale=0;
						LapTimer.isUAdShow = true;
						
						
				}

			// Only one of the two sound buttons is drawn per pass, and clicking it writes the
			// opposite value.
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{//Sound on button
				if (GUI.Button(new Rect(SW*0.84f,SH*0.02f,SH*0.11f,SH*0.11f),string.Empty,texSoundOn)) {
					PlayerPrefs.SetString("SoundOn", "False");
					PlayerPrefs.Save();
				}
			}
			else if (GUI.Button(new Rect(SW*0.84f,SH*0.02f,SH*0.11f,SH*0.11f),string.Empty,texSoundOff)) {

				PlayerPrefs.SetString("SoundOn", "True");
				PlayerPrefs.Save();
			}

						// totTime is in seconds: 75 gives min 1 and sec 15, so "01:15"; 65 gives
						// "01:05". These locals hide the min and sec fields.
						int min = LapTimer.totTime/60;
						int sec = LapTimer.totTime%60;

						if(sec>9)
							time.text = "0" + min + ":" + sec;
						else
							time.text = "0" + min + ":0" + sec;

						panel.enabled = true;
				
				
				// Rounds to two decimals and then truncates: 12.347 becomes 1235/100 = 12.35, then
				// 12; shownSpeed is 12*2.5 = 30, which shows green (below 40; below 80 shows
				// yellow).
				int speed = (int)(Mathf.Round(bike.rigidbody.velocity.magnitude * 100) / 100);
				int shownSpeed = (int)(speed * 2.5f);
				
				if(shownSpeed < 40)
					bikeSpeed.color = Color.green;
				else
				if(shownSpeed < 80)
					bikeSpeed.color = Color.yellow;
				else
					bikeSpeed.color = Color.red;

				bikeSpeed.text =  "" + shownSpeed;

				// Positions worse than third show red.
				if(LapTimer.myPos > 3)
					playerPos.color = Color.red;
				else
					playerPos.color = Color.green;
				playerPos.text = "" + LapTimer.myPos;

				rank1.text = "" + LapTimer.rank1;
				rank2.text = "" + LapTimer.rank2;
				rank3.text = "" + LapTimer.rank3;
				rank4.text = "" + LapTimer.rank4;

		}else{

			// Hides the HUD labels whenever the pause, fail or over-time state is active.
			panel.enabled = false;
		}
		
		if (isPause){
		
	
					GUI.DrawTexture(new Rect(SW*0.21f, SH*0.21f, SW*0.6f, SH*0.6f),texBGPause);// img back
					// A button is used as a styled title here; its click result is ignored.
					GUI.Button(new Rect(SW*0.4f, SH*0.22f,SW*0.2f,SH*0.1f), "GAMES PAUSED",pauseDialogText);
			
					if (GUI.Button(new Rect(SW*0.26f, SH*0.6f,SW*0.2f,SH*0.1f), "RETRY",texplayAgain)) { // img play again																	
						// Sets timeScale back to 1 before the load, because the value carries over
						// into the new scene and would start it frozen.
						loadingStatus = true;
						Time.timeScale=1;
					Application.LoadLevel("PlayGame");					
					}
					
					if (GUI.Button(new Rect(SW*0.4f, SH*0.43f,SW*0.2f,SH*0.1f), "RESUME",texResume))	{
								
						Time.timeScale=1;
						isPause=false;
						
      
				   }
				   
				   if (GUI.Button(new Rect(SW*0.55f, SH*0.6f,SW*0.2f,SH*0.1f), "MENU",texMenu)) {
						Time.timeScale=1;
						Application.LoadLevel("MainMenu");
						
					}

				
		}
				
		
		// Drawn whenever the lap is complete, apart from the pause check.
		if (LapTimer.isLevelComp) {
		
			GUI.DrawTexture(new Rect(SW*0.2f, SH*0.16f, SW*0.6f, SH*0.7f),texBGComp);		
						
			GUI.Button(new Rect(SW*0.34f ,SH*0.2f ,SW*0.16f ,SH*0.09f),"LAP COMPLETED",compTitleText);
			
			int bestTime = PlayerPrefs.GetInt("time",0);
			// A stored best time of 0 means none has been saved yet, so a first finish always
			// shows the badge.
			if ((LapTimer.totTime <= bestTime) || (bestTime == 0)) {
				GUI.DrawTexture(new Rect(SW*0.45f, SH*0.45f, SW*0.13f, SH*0.13f),newImageBoard);
				GUI.Label(new Rect(SW*0.36f,SH*0.33f,300,300),"CONGRATULATION",compText);
			}

			setTime(bestTime);
			
			// Each row reads seconds from "PlayerN" and a name from "rank-N"; 65 becomes "01 :05"
			// and 72 becomes "01 : 12".
			int tim1 = PlayerPrefs.GetInt("Player1",0);
			int sec = (tim1%60);
		    int min = (tim1/60);

			
			GUI.Label(new Rect(SW*0.27f,SH*0.4f,300,300),"Rank",headtingText);
			GUI.Label(new Rect(SW*0.43f,SH*0.4f,300,300),"Name",headtingText);
			GUI.Label(new Rect(SW*0.63f,SH*0.4f,300,300),"Time",headtingText);

			GUI.Label(new Rect(SW*0.28f,SH*0.45f,300,300),"1.",headtingText);
			GUI.Label(new Rect(SW*0.43f,SH*0.45f,300,300),"" + PlayerPrefs.GetString("rank-1"),headtingText);
			if(sec > 9)
				GUI.Label(new Rect(SW*0.62f,SH*0.45f,300,300),"0" + min+" : "+ sec,headtingText);
			else
				GUI.Label(new Rect(SW*0.62f,SH*0.45f,300,300),"0" + min+" :0"+ sec,headtingText);

			int tim2 = PlayerPrefs.GetInt("Player2",0);
			int sec2 = (tim2%60);
			int min2 = (tim2/60);

			
			GUI.Label(new Rect(SW*0.28f,SH*0.5f,300,300),"2.",headtingText);
			GUI.Label(new Rect(SW*0.43f,SH*0.5f,300,300),"" + PlayerPrefs.GetString("rank-2"),headtingText);
			if(sec2 > 9)
				GUI.Label(new Rect(SW*0.62f,SH*0.5f,300,300),"0" + min2+" : "+ sec2,headtingText);
			else
				GUI.Label(new Rect(SW*0.62f,SH*0.5f,300,300),"0" + min2+" :0"+ sec2,headtingText);

			int tim3 = PlayerPrefs.GetInt("Player3",0);
			int sec3 = (tim3%60);
			int min3 = (tim3/60);
			
			GUI.Label(new Rect(SW*0.28f,SH*0.55f,300,300),"3.",headtingText);
			GUI.Label(new Rect(SW*0.43f,SH*0.55f,300,300),"" + PlayerPrefs.GetString("rank-3"),headtingText);
			if(sec3 > 9)
				GUI.Label(new Rect(SW*0.62f,SH*0.55f,300,300),"0" + min3+" : "+ sec3,headtingText);
			else
				GUI.Label(new Rect(SW*0.62f,SH*0.55f,300,300),"0" + min3+" :0"+ sec3,headtingText);

			int tim4 = PlayerPrefs.GetInt("Player4",0);
			int sec4 = (tim4%60);
			int min4 = (tim4/60);
			
			GUI.Label(new Rect(SW*0.28f,SH*0.6f,300,300),"4.",headtingText);
			GUI.Label(new Rect(SW*0.43f,SH*0.6f,300,300),"" + PlayerPrefs.GetString("rank-4"),headtingText);
			if(sec4 > 9)
				GUI.Label(new Rect(SW*0.62f,SH*0.6f,300,300),"0" + min4+" : "+ sec4,headtingText);
			else
				GUI.Label(new Rect(SW*0.62f,SH*0.6f,300,300),"0" + min4+" :0"+ sec4,headtingText);
		
			if (GUI.Button(new Rect(SW*0.3f, SH*0.7f,SW*0.16f,SH*0.09f), "RETRY",texplayAgain)) {				
				// Sets the spinner flag, which is drawn at the end of this pass.
				loadingStatus = true;
				Application.LoadLevel("PlayGame");

			}
			
			if (GUI.Button(new Rect(SW*0.55f, SH*0.7f,SW*0.16f,SH*0.09f), "MENU",texMenu)) {
				loadingStatus = true;
				Application.LoadLevel("MainMenu");
				
			}

		}

	
		// The spinner is a square one tenth of the width, in the top-right corner. On a 1000-pixel
		// width it covers (900,0) to (1000,100), and its pivot is the centre, (950,50).
		float loadingX = Screen.width-(Screen.width*0.1f)+(Screen.width*0.1f/2);
		
		float loadingY = (Screen.width*0.1f/2);
		if(loadingStatus){
				// Rotates GUI.matrix for the rest of this OnGUI call; the spinner is the last
				// thing drawn.
				GUIUtility.RotateAroundPivot((loadingStep++)*10, new Vector2(loadingX,loadingY));// for rotation
				GUI.DrawTexture (new Rect(Screen.width-(Screen.width*0.1f), 0 ,Screen.width*0.1f, Screen.width*0.1f ), loading);
		}
		loadingStep++;

	}
	
	/// <summary>
	/// Splits seconds into fields: 135 gives sec 15 and min 2.
	/// </summary>
	public virtual void  setTime (float time){
		sec = (int)(time%60);
		min = (int)(time/60);
	}

	/// <summary>
	/// Returns the string "07" for 7, but the boxed number itself for values above 9, hence the
	/// object return type.
	/// </summary>
	public virtual object setTimeFormate (float time){
		if(time<=9){
			return "0"+time; 
				
		}
		return time;
	}
	
	public virtual void Update(){
		// Escape pauses the same way as the pause button, except once the lap is complete.
		if(Input.GetKeyDown(KeyCode.Escape)&&!LapTimer.isLevelComp){
			isPause= true;
			Time.timeScale=0;
			LapTimer.isUAdShow = true;
		}
	}
	
	public virtual void Main (){
	}
	
}
