/*
 * Each frame, moves a UIPanel's alpha up toward fadeValue or down toward zero, depending on the
 * fadeIn and fadeOut flags. F1 and F2 can also set these flags. FadeChange sets the panel's depth,
 * fades up to 0.85, waits the given time, then fades back down.
 */
using UnityEngine;
using System.Collections;


//This script moves texture to the camera or will be vanished by camera :]]
public class FadeInOut : MonoBehaviour 
{
		
	public UIPanel Panel;
	public int PanelDepth;
	public bool fadeIn;
	public bool fadeOut;
	public bool isFadeed;
	
	
	public float fadeSpeed = 1.5f;			
	public float fadeValue = 1f;
	
	
	private bool sceneStarting = true;
	
	
	void Update (){
		if(Input.GetKeyDown(KeyCode.F1)) {fadeIn = true;} //~EN: check hotkeys.
		if(Input.GetKeyDown(KeyCode.F2)) {fadeOut = true;}
		
		if(fadeIn){
			
			// Alpha changes by fadeSpeed per second. At 1.5 with 0.02 s frames, that is 0.03 per
			// frame.
			Panel.alpha += 0.01f*Time.deltaTime * (fadeSpeed * 100);
			
			
			
			if(Panel.alpha >= fadeValue){
				fadeIn = false;
				isFadeed = true;
				
			}
			
		}
		if(fadeOut){
			
			Panel.alpha -= 0.01f* Time.deltaTime * (fadeSpeed * 100);
			
			if(Panel.alpha <= 0.005){
				fadeOut = false;
				
				Panel.depth = -1;
			}
			
		}
		
	}
	
		public void FadeToClear (float speed){
			fadeSpeed = speed;
			fadeOut = true;
			fadeIn = false;
		
		}
		public void FadeToBlack (float speed, int PDepth, float FValue){
			Panel.depth = PDepth;
			fadeSpeed = speed;
			fadeValue = FValue;
			fadeIn = true;
			fadeOut = false;
		
		}
		//~EN: This part of code for FADING :]
		public IEnumerator FadeChange(float speed, int PDepth,float time){
			isFadeed = false;
			FadeToBlack(speed,PDepth,0.85f);
			yield return new WaitForSeconds (time);
			FadeToClear (1f);
		}
	}
