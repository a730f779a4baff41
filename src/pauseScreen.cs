/*
 * Handles clicks on a pause menu of GUITextures. Start finds five of the buttons by object name,
 * and Update passes each left-click position to MovementControl, which tests it against each
 * button in turn. Reset, close and audio set the time scale back to 1; close and audio also hide
 * the menu. Audio flips the shared mute flag and sets the volume to 0 or 1. Sound 2 plays only
 * while music is not paused.
 */
using UnityEngine;

public class pauseScreen : MonoBehaviour {
	
	GUITexture menuBg;
	GUITexture audioBtn;
	GUITexture resetBtn;
	GUITexture homeBtn;
	GUITexture  mGamesBtn;
	GUITexture closeBtn;
	GUITexture achivements;
	GUITexture google;
	GUITexture  noAds;
	
	public Color selectedOverColor;
	 
  void Start () {
		resetBtn=GameObject.Find("reset").guiTexture;
		audioBtn=GameObject.Find("mute").guiTexture;
		homeBtn=GameObject.Find("home").guiTexture;
		
		mGamesBtn=GameObject.Find("Tgame").guiTexture;
		closeBtn=GameObject.Find("closebutton").guiTexture;
	}
	
	 void Update () {
	    if(Input.GetMouseButtonDown(0))
	    {
			MovementControl(Input.mousePosition);

        }
	}
	void MovementControl(Vector2 position)
	{
		// The checks are separate ifs rather than else-ifs, so overlapping buttons all respond to
		// one click.
		if(resetBtn.HitTest(position))
		{
			Time.timeScale=1;
			if(!GameManager.SharedInstance.isMusicPause)
			{
				SoundController.SharedInstance.playSound(2);
			}
		}

		if(closeBtn.GetScreenRect().Contains(position))
		{
			gameObject.SetActive(false);
			Time.timeScale=1;
			if(!GameManager.SharedInstance.isMusicPause)
			{
				SoundController.SharedInstance.playSound(2);
			}
		}
		if(mGamesBtn.GetScreenRect().Contains(position))
		{
			if(!GameManager.SharedInstance.isMusicPause)
			{
				SoundController.SharedInstance.playSound(2);
			}
			GameConfigs2015.moreGames();
		}
		if(homeBtn.GetScreenRect().Contains(position))
		{
			if(!GameManager.SharedInstance.isMusicPause)
			{
				SoundController.SharedInstance.playSound(2);
			}
		}
		if(audioBtn.GetScreenRect().Contains(position))
		{
			mute.mute1 = !mute.mute1;
			SoundManager.setVolume(mute.mute1 ? 0 : 1);
			if(!GameManager.SharedInstance.isMusicPause)
			{
				SoundController.SharedInstance.playSound(2);
			}
			Time.timeScale=1;
			gameObject.SetActive(false);
		}
	}
}
