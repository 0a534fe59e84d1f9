/*
 * Steps music or sound strength by one on release, then redraws the bar and reapplies options.
 * optionIndex 0 and 1 lower and raise music, and 2 and 3 lower and raise sound, each kept within 0
 * to 5.
 */
using UnityEngine;

[System.Serializable]
public class GUI_M_BarButton : MonoBehaviour {

	public bool over = false;
	public bool touchBeganHere = false;
	
	public MainGameScript MGS;
	
	public int optionIndex;
	
	public GameObject mask;
	
	public Plane_Button_Feedback highlighting;

	// Use this for initialization
	public void  Start (){
		if(this.gameObject.GetComponent("Plane_Button_Feedback")) highlighting = (Plane_Button_Feedback) this.gameObject.GetComponent(typeof(Plane_Button_Feedback));
		
		MGS = (MainGameScript) GameObject.Find("Main").GetComponent(typeof(MainGameScript));
	}
	
	// Update is called once per frame
	public void  Update (){
	}
	
	
	public void  OnMouseOver (){
	}
	
	public void  OnMouseEnter (){
	}
	
	public void  OnMouseDown (){
	}
	
	public void  OnMouseExit (){
	}
	
	
	public void  OnMouseUp (){
		if(!Data.blockMenuInput) {
			if(highlighting) {
				highlighting.Click();
				if(highlighting.clickSound) MGS.interpreter.PlaySound(highlighting.clickSound);
			}
			
			
			switch (optionIndex) {
				case 0:
					// Clamped at the ends: music at 0 is not lowered, and at 5 case 1 leaves it at
					// 5; sound follows the same rule.
					if(!(Data.musicStrength <= 0)) 
						Data.musicStrength -= 1;
				break;
				
				case 1:
					if(!(Data.musicStrength >= 5)) 
						Data.musicStrength += 1;
					
				break;
				
				case 2:
					if(!(Data.soundStrength <= 0)) 
						Data.soundStrength -= 1;
					
				break;
				
				case 3:
					if(!(Data.soundStrength >= 5)) 
						Data.soundStrength += 1;
				break;
			}
			
			((GUI_Bar) mask.GetComponent(typeof(GUI_Bar))).computePosition();
			
			// Runs after the bar is repositioned, even when the strength was already at a limit or
			// optionIndex matched no case.
			MGS.LoadOptions();
		}
	}
}
