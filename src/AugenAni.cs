/*
 * Swings each object in aAugen back and forth along local X on a sine wave and hides single ones
 * at random for a few frames. Start derives two endpoints per object from aPara; Update runs after
 * a frame delay and destroys all objects through EyesOff once Data.aObj marks this object "false".
 */
using UnityEngine;

[System.Serializable]
public class AugenAni : MonoBehaviour {
	
	public bool aktiv;
	public GameObject[] aAugen;
	public Vector3[,] aPos;
	public float[,] aPara;
	public float fTimer;
	public float speed;
	public float zufall;
	public int augenZu;
	public int verz;

	public AugenAni ()
	{
		aAugen = new GameObject[10];
		aPos = new Vector3[10,2];
		aPara = new float[10,4];
		speed = 4.0f;
		zufall = 100.0f;
		augenZu = 10;
		verz = 100;
	}

	public void Start ()
	{
		// 0-X Versatz
		aPara[0,0] = 32;
		aPara[1,0] = 30;
		aPara[2,0] = 23;
		aPara[3,0] = 34;
		aPara[4,0] = 25;
		aPara[5,0] = 14;
		aPara[6,0] = 30;
		aPara[7,0] = 40;
		aPara[8,0] = 28;
		aPara[9,0] = 30;

		// 1-Richtung
		aPara[0,1] = 1;
		aPara[1,1] = -1;
		aPara[2,1] = 1;
		aPara[3,1] = -1;
		aPara[4,1] = 1;
		aPara[5,1] = 1;
		aPara[6,1] = -1;
		aPara[7,1] = 1;
		aPara[8,1] = -1;
		aPara[9,1] = 1;

		// 2-Geschwindigkeit
		aPara[0,2] = 1;
		aPara[1,2] = 2;
		aPara[2,2] = 3;
		aPara[3,2] = 4;
		aPara[4,2] = 5;
		aPara[5,2] = 4;
		aPara[6,2] = 3;
		aPara[7,2] = 2;
		aPara[8,2] = 1;
		aPara[9,2] = 3;
		
		aPara[0,3] = 0;
		aPara[1,3] = 0;
		aPara[2,3] = 0;
		aPara[3,3] = 0;
		aPara[4,3] = 0;
		aPara[5,3] = 0;
		aPara[6,3] = 0;
		aPara[7,3] = 0;
		aPara[8,3] = 0;
		aPara[9,3] = 0;
		
		for (int i = 0; i < aAugen.Length; i++)
		{
			// Every aAugen slot must be filled; the endpoints lie aPara[i,0] to the left and
			// right, e.g. x 5 with offset 32 gives -27 and 37.
			aPos[i,0] = (aAugen[i] as GameObject).transform.localPosition ;
			aPos[i,1] = (aAugen[i] as GameObject).transform.localPosition ;
			aPos[i,0].x = aPos[i,0].x - aPara[i,0] ;
			aPos[i,1].x = aPos[i,1].x + aPara[i,0] ;
		}
	}

	public void Update ()
	{
		if (aktiv)
		{
		for (int i = 0; i < aAugen.Length; i++)
		{
			// The quarter-turn shift makes durchgang start at 0, so each object begins at its left
			// endpoint.
			float durchgang = (Mathf.Sin (fTimer * aPara[i,2] - ((Mathf.PI) / 2)) + 1 ) / 2;
			(aAugen[i] as GameObject).transform.localPosition = Vector3.Lerp (aPos[i,0],aPos[i,1],durchgang) ;
			if (aPara[i,3] > 0)
			{
				aPara[i,3] = aPara[i,3] - 1;
			} else
			{
				(aAugen[i] as GameObject).transform.GetComponent<Renderer>().enabled = true;

				// Only a draw that rounds to 1 hides the object, about once per hundred frames,
				// and it stays hidden for augenZu frames.
				int zufallZu = Mathf.RoundToInt(Random.Range(0,zufall));
				if (zufallZu==1)
				{
					aPara[i,3] = augenZu;
					(aAugen[i] as GameObject).transform.GetComponent<Renderer>().enabled = false;
				}
			}
		}
		if (Data.aObj[System.Int32.Parse((this as Object).name),3] == "false")
		{
			aktiv = false;
			EyesOff();
		}
		fTimer = fTimer + Time.deltaTime;
		}
		
		// Post-decrement compares the old value, so with verz at 100 the movement starts on the
		// 101st Update.
		if ((verz--) == 0) aktiv = true;

	}

	public void  EyesOff ()
	{
		for (int i = 0; i < aAugen.Length; i++)
		{
			Destroy(aAugen[i] as GameObject) ;
		}
	}
}
