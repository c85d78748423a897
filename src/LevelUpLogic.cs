/*
 * Draws an upgrade screen with Unity's immediate-mode GUI, laid out in an 800x480 reference space
 * that Start scales to the real screen. Four rows each show a static GameData level as a run of
 * icons, with up and down buttons that change that field directly. Because the values live in
 * GameData, they are shared with whatever reads GameData later. A Play button loads scene index 1,
 * and a toggle writes GameData.isGravity.
 */
using UnityEngine;

public class LevelUpLogic : MonoBehaviour {
	public Texture level;
	private float scaleX;
	private float scaleY;
	void OnGUI ()
	{
		float posX=0;
		float posY=0;
		
		// Each row repeats this pattern at a posY offset of 0, 100, 200 or 300 reference pixels,
		// and every position and size is multiplied by scaleX or scaleY so the layout stretches
		// with the screen.
		GUI.Label (new Rect (posX + scaleX*20,posY + scaleY*40,70 * scaleX, 50* scaleY),"velocity:");
		// Draws level+1 icons 20 reference pixels apart from x=100; at level 3 the four icons
		// cover x 100 to 180, exactly where the levelUp button begins.
		for (int i = 0; i < GameData.motorSpeedLevel+1; i++) {
			GUI.Label (new Rect (posX + scaleX*(100+ i* 20),posY + scaleY*40,20* scaleX, 50* scaleY),level);
		}
		if(GUI.Button (new Rect (posX + scaleX*(100+80),scaleY*40 + posY,100 * scaleX, 40* scaleY),"levelUp")){
			// These checks keep every level between 0 and 3, so a row never needs more than the
			// four icon slots before the button.
			if(GameData.motorSpeedLevel<3){
				GameData.motorSpeedLevel++;
			}	
		}
		if(GUI.Button (new Rect (posX + scaleX*(100+150+4*20),scaleY*40 + posY,100 * scaleX, 40* scaleY),"levelDown")){
			if(GameData.motorSpeedLevel>0){
				GameData.motorSpeedLevel--;
			}	
		}


		posX=0;
		posY=100*scaleY;
		
		GUI.Label (new Rect (posX + scaleX*20,posY + scaleY*40,70 * scaleX, 50* scaleY),"accelerate:");
		for (int i = 0; i < GameData.motorAccLevel+1; i++) {
			GUI.Label (new Rect (posX + scaleX*(100+ i* 20),posY + scaleY*40,20* scaleX, 50* scaleY),level);
		}
		if(GUI.Button (new Rect (posX + scaleX*(100+80),scaleY*40 + posY,100 * scaleX, 40* scaleY),"levelUp")){
			if(GameData.motorAccLevel<3){
				GameData.motorAccLevel++;
			}	
		}
		if(GUI.Button (new Rect (posX + scaleX*(100+150+80),scaleY*40 + posY,100 * scaleX, 40* scaleY),"levelDown")){
			if(GameData.motorAccLevel>0){
				GameData.motorAccLevel--;
			}	
		}
	
		posX=0;
		posY=100*scaleY*2;
		
		GUI.Label (new Rect (posX + scaleX*20,posY + scaleY*40,70 * scaleX, 50* scaleY),"stablity:");
		for (int i = 0; i < GameData.stablityLevel+1; i++) {
			GUI.Label (new Rect (posX + scaleX*(100+ i* 20),posY + scaleY*40,20* scaleX, 50* scaleY),level);
		}
		if(GUI.Button (new Rect (posX + scaleX*(100+80),scaleY*40 + posY,100 * scaleX, 40* scaleY),"levelUp")){
			if(GameData.stablityLevel<3){
				GameData.stablityLevel++;
			}	
		}
		if(GUI.Button (new Rect (posX + scaleX*(100+150+80),scaleY*40 + posY,100 * scaleX, 40* scaleY),"levelDown")){
			if(GameData.stablityLevel>0){
				GameData.stablityLevel--;
			}	
		}
		
		posX=0;
		posY=100*scaleY*3;

		
		GUI.Label (new Rect (posX + scaleX*20,posY + scaleY*40,70 * scaleX, 50* scaleY),"retryCount:");
		for (int i = 0; i < GameData.retryCountLevel+1; i++) {
			GUI.Label (new Rect (posX + scaleX*(100+ i* 20),posY + scaleY*40,20* scaleX, 50* scaleY),level);
		}
		if(GUI.Button (new Rect (posX + scaleX*(100+80),scaleY*40 + posY,100 * scaleX, 40* scaleY),"levelUp")){
			if(GameData.retryCountLevel<3){
				GameData.retryCountLevel++;
			}	
		}
		if(GUI.Button (new Rect (posX + scaleX*(100+150+80),scaleY*40 + posY,100 * scaleX, 40* scaleY),"levelDown")){
			if(GameData.retryCountLevel>0){
				GameData.retryCountLevel--;
			}	
		}
	
		// posY still holds the retry row offset here, so Play sits on that row.
		if(GUI.Button (new Rect (scaleX*100 + 80*scaleX + posX*scaleX + 300*scaleX,scaleY*40 + posY,100 * scaleX, 50* scaleY),"Play")){
			Application.LoadLevel(1);
		}

		// posY still holds the retry row offset, so subtracting 100*scaleY puts this toggle on the
		// stability row, in the same x=480 column as Play.
		GameData.isGravity=GUI.Toggle(new Rect (posX + scaleX*(100+80)+300*scaleX,scaleY*40 + posY-100*scaleY,120 * scaleX, 100* scaleY),GameData.isGravity,"isUseGravity");		


	
	}
	// Use this for initialization
	void Start () {
		// On a 1600x960 screen both factors come out as 2, so everything is drawn twice its
		// reference size.
		scaleX = Screen.width / 800.0f;
		scaleY = Screen.height / 480.0f;
	}
}
