/*
 * Cycles a menu button through the available languages on each click and shows the matching flag
 * texture on the visualization object. With speech set, it steps through speechLanguages entries
 * and changes only the speech content. It refuses any bundle-delivered language whose bundle is
 * not ready and records that refusal in LocalizationManager.chosenNotReadyLanguage. Otherwise it
 * steps through textLanguages entries, changes both text and graphic content, and then refreshes
 * Data's localization data. Start and SetCurrentLanguage read the active language back from the
 * manager to set currentLanguage, while a click advances currentLanguage first and then picks the
 * ready or not-ready texture.
 */
using UnityEngine;

[System.Serializable]
public class GUI_LocaTestButton : MonoBehaviour {
	
	    /// <summary>
	    /// Chooses the mode for every method here: true drives the speech language, false the text
	    /// and graphic languages. The two modes number their languages differently: Spanish is 4
	    /// for speech but 5 for text, where Italian takes 4.
	    /// </summary>
	    public bool speech = false;
	
	public bool over = false;
	public bool touchBeganHere = false;
	public float time = 2.0f;
	public float timer = 0.0f;
	
	public Plane_Button_Feedback highlighting;
	
	/// <summary>
	/// Index into the active mode's language order and into both texture arrays; clicks wrap it to
	/// 0 after the last of speechLanguages or textLanguages entries.
	/// </summary>
	public int currentLanguage = 0;
	/// <summary>
	/// Indexed by currentLanguage, so each array must follow the active mode's language order and
	/// hold at least as many entries as that mode's language count.
	/// </summary>
	public Texture2D[] languageTexture;
	public Texture2D[] languageNotReadyTexture;
	
	public GameObject visualization;

	/// <summary>
	/// True after a speech click chose a language whose bundle is not ready; the content language
	/// is then left unchanged and the not-ready texture is shown.
	/// </summary>
	public bool failTexture;
	
	/// <summary>
	/// Number of languages a click cycles through in each mode; with 3 speech languages the index
	/// runs 0, 1, 2, 0.
	/// </summary>
	public int speechLanguages = 1;
	public int textLanguages = 1;



	// Use this for initialization
	public void  Start (){
		// The feedback component is optional; without it, clicks still switch language but give no
		// click effect or sound.
		if(this.gameObject.GetComponent("Plane_Button_Feedback")) highlighting = (Plane_Button_Feedback) this.gameObject.GetComponent(typeof(Plane_Button_Feedback));
		
		// Syncs the index and texture with whatever language the manager already has active.
		UpdateVisualization();
	}
	
	// Update is called once per frame
	public void  Update (){
		
	}



	public void  OnMouseUp (){
		// Clicks are ignored entirely while Data.blockMenuInput is set.
		if(!Data.blockMenuInput) {
			if(highlighting) {
				highlighting.Click();
				if(highlighting.clickSound) Data.MGS.interpreter.PlaySound(highlighting.clickSound);
			}
			
			if(speech) {
				// Wraps after the last entry: with speechLanguages 6, index 5 goes to 0 and any
				// lower index goes up by one.
				if(currentLanguage != (speechLanguages - 1)) currentLanguage++;
				else currentLanguage = 0;
				
				// Assumes failure, so only a case that actually sets the language clears it.
				failTexture = true;
				
				switch (currentLanguage) {
					case 0: // GERMAN
						 failTexture = false;
						LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.German);
					break;
					
					case 1: // ENGLISH
						 failTexture = false;
						LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.English);
					break;
					
					case 2: // RUSSIAN
						// A language is usable if it is not delivered through a bundle, or if its
						// bundle is ready; otherwise the speech language stays as it was and
						// failTexture remains true.
						if(!LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Russian) || LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Russian)) {
							 failTexture = false;
							LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Russian);
						}	
					break;
					
					case 3: // FRENCH
						if(!LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.French) || LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.French)) {
							 failTexture = false;
							LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.French);
						}	
					break;
					
					case 4: // SPANISH
						if(!LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Spanish) || LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Spanish)) {
							 failTexture = false;
							LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Spanish);
						}	
					break;
					
					case 5: // POLISH
						if(!LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Polish) || LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Polish)) {
							 failTexture = false;
							LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Polish);
						}	
					break;
				}

				// Publishes the result so GUI_M_BackButton can refuse to leave the menu while a
				// not-ready speech language is chosen.
				LocalizationManager.chosenNotReadyLanguage = failTexture;
				
			} else {
				// Text mode has no readiness check, so failTexture ends up false and each listed
				// index switches text and graphic together.
				if(currentLanguage != (textLanguages - 1)) currentLanguage++;
				else currentLanguage = 0;
				
				failTexture = false;
				
				switch (currentLanguage) {
					case 0: // GERMAN
						LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.German);
						LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.German);
					break;
					
					case 1: // ENGLISH
						LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.English);
						LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.English);
					break;
					
					case 2: // RUSSIAN
						LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Russian);
						LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Russian);
					break;
					
					case 3: // FRENCH
						LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.French);
						LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.French);
					break;
					
					case 4: // ITALIAN
						LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Italian);
						LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Italian);
					break;
					
					case 5: // SPANISH
						LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Spanish);
						LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Spanish);
					break;
					
					case 6: // POLISH
						LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Polish);
						LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Polish);
					break;
				}

				// Refreshes Data's localization-dependent content once both text and graphic
				// languages are switched.
				Data.UpdateLocaData();

			}
			
			// Uses the overload that keeps the freshly advanced index instead of re-reading it
			// from the manager, so a refused speech language still shows its not-ready texture.
			UpdateVisualization(true);
		}
	}
	
	
	public void GetCurrentLanguage (){
	}
	
	public void UpdateVisualization (){
		if(speech) {
			// Maps the active content code back to an index; a code not listed leaves
			// currentLanguage unchanged. For example, "es" gives 4 here but 5 in the text branch.
			string speechLoca = LocalizationManager.locaManager.GetContentPath("speech");
			
			if(speechLoca == "ge") currentLanguage = 0;
			if(speechLoca == "en") currentLanguage = 1;
			if(speechLoca == "ru") currentLanguage = 2;
			if(speechLoca == "fr") currentLanguage = 3;
			if(speechLoca == "es") currentLanguage = 4;
			if(speechLoca == "pl") currentLanguage = 5;
			
			// Shows the ready texture, because the index now names the language the manager
			// actually has set.
			visualization.GetComponent<Renderer>().material.mainTexture = languageTexture[currentLanguage];
			
		}else {
			string textLoca = LocalizationManager.locaManager.GetContentPath("text");
			
			if(textLoca == "ge") currentLanguage = 0;
			if(textLoca == "en") currentLanguage = 1;
			if(textLoca == "ru") currentLanguage = 2;
			if(textLoca == "fr") currentLanguage = 3;
			if(textLoca == "it") currentLanguage = 4;
			if(textLoca == "es") currentLanguage = 5;
			if(textLoca == "pl") currentLanguage = 6;
			
			visualization.GetComponent<Renderer>().material.mainTexture = languageTexture[currentLanguage];
		}
	}
	
	public void UpdateVisualization (bool up){
		if(speech) {
			// Picks the not-ready texture at the same index when the click refused the language;
			// for example, index 2 with failTexture true shows languageNotReadyTexture[2].
			if(!failTexture) 
				visualization.GetComponent<Renderer>().material.mainTexture = languageTexture[currentLanguage];
			else 
				visualization.GetComponent<Renderer>().material.mainTexture = languageNotReadyTexture[currentLanguage];
		}else {
			if(!failTexture) 
				visualization.GetComponent<Renderer>().material.mainTexture = languageTexture[currentLanguage];
			else 
				visualization.GetComponent<Renderer>().material.mainTexture = languageNotReadyTexture[currentLanguage];
		}
	}
										
										
	/// <summary>
	/// Applies currentLanguage as it stands without advancing it, then re-reads the active language
	/// for the display.
	/// </summary>
	public void SetCurrentLanguage (){
		
		// Unlike the click path, failTexture is not set to true first here, and
		// LocalizationManager.chosenNotReadyLanguage is not written.
		if(speech) {
			switch (currentLanguage) {
				case 0: // GERMAN
					failTexture = false;
					LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.German);		
				break;
				
				case 1: // ENGLISH
					failTexture = false;
					LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.English);
				break;
				
				case 2: // RUSSIAN
					if(!LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Russian) || LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Russian)) {
						 failTexture = false;
						LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Russian);
					}	
				break;
				
				case 3: // FRENCH
					if(!LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.French) || LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.French)) {
						 failTexture = false;
						LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.French);
					}	
				break;
				
				case 4: // SPANISH
					if(!LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Spanish) || LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Spanish)) {
						 failTexture = false;
						LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Spanish);	
					}
				break;
				
				case 5: // POLISH
					if(!LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Polish) || LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Polish)) {
						 failTexture = false;
						LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Polish);
					}	
				break;
			}
		} else {
			 failTexture = false;
			switch (currentLanguage) {
				case 0: // GERMAN
					LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.German);
					LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.German);
				break;
				
				case 1: // ENGLISH
					LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.English);
					LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.English);
				break;
				
				case 2: // RUSSIAN
					LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Russian);
					LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Russian);	
				break;
				
				case 3: // FRENCH
					LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.French);
					LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.French);
				break;
				
				case 4: // ITALIAN
					LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Italian);
					LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Italian);
				break;
				
				case 5: // SPANISH
					LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Spanish);
					LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Spanish);
				break;
				
				case 6: // POLISH
					LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Polish);
					LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Polish);
				break;
			}

			Data.UpdateLocaData();
		}
		
		// Re-reads the manager's active language, so if a speech language was refused the index
		// falls back to the language still in effect.
		UpdateVisualization();
	}
}
