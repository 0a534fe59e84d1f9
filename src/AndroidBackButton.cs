using UnityEngine;

[System.Serializable]
public class AndroidBackButton : MonoBehaviour
{
	
	public GameObject requester;
	public GameObject plane;

	public void  Start ()
	{
	}

	public void  Update ()
	{
		// For Android : Will be sending a Escape key event when the user clicks the back button
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// An open inventory takes the back key first and closes without showing the prompt.
			if (Data.MGS.inInventory)
			{
				Data.MGS.hideInventory();
			} else
			{
				if (((Data.menu && !Data.blockMenuInput) || (!Data.MGS.blockInput && Data.MGS.playMode && !Data.MGS.inDialogState && Data.interpreterWork)
					|| (Data.MGS.inDialogState)))
				{	
					// Zero is avoided, presumably so time-scaled updates never stop outright; the
					// menu flag set below blocks a second back press from reopening the prompt.
					Time.timeScale = 0.00000000001f;
					Data.sync = false;
					requester.SetActive(true);
					plane.SetActive(true);
					Data.blockMenuInput = true;
				}
			}
		}
	}
}
