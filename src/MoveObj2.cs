/*
 * Eases the object's local position towards a target given to Action, accelerating over the first
 * fifth of the distance and decelerating over the last fifth, and can block input and the
 * interpreter until it stops.
 */
using UnityEngine;

[System.Serializable]
public class MoveObj2 : MonoBehaviour
{ 
	public Vector3 target;
	public float speed;
	public float speed2;
	public int modus = -1;
	public Vector3 endPoint;
	public float duration = 1.0f;
	private float startTime;
	private Vector3 startPoint;
	public MainGameScript MGS;
	public bool blocken;
	public float acceleration = 0.1f;
	public float deceleration = 0.1f;
	public float dist;
	public float distMin ;
	public float weg ;
	public float timer;

	public void Start ()
	{
	target = (this as Component).transform.localPosition;
	startPoint = (this as Component).transform.localPosition;
	MGS = (MainGameScript)(GameObject.Find("Main").GetComponent(typeof(MainGameScript))) ;
	}

	public void Update ()
	{
		if (modus > -1)
		{
		dist = Vector3.Distance(target,(this as Component).transform.localPosition);
		// weg keeps the distance measured in Action, so modus follows the share of the way still
		// left.
		if (dist>weg*0.8f) modus = 1;
		else if (dist<weg*0.2f) modus = 3;
		else modus = 2;
		// Speed changes per frame, not per second; with speed 10 each step adds or removes 1.
		if (modus==1) speed2+=acceleration;
		else if (modus==2) {} 
		else if (modus==3) speed2-=deceleration;
		
		timer += Time.deltaTime*speed2;
		(this as Component).transform.localPosition = Vector3.Lerp ( startPoint , target , timer );
		// If the target equals the start, weg is 0, speed2 stays 0 and the move ends on the first
		// frame.
		if (speed2<=0){ 
			print( "dist = " + dist);
			startPoint =(this as Component).transform.localPosition;
			modus = -1;
			if (blocken)
			{
				MGS.blockInput = false;
				Data.SetInterpreterWork(true);
			}
		}
		
		}
	}

	public void  Action (string para)
	{

		// a[0] is skipped; a[1] to a[3] are target x, y, z and a[4] the speed, parsed with
		// invariant culture so '.' is the decimal mark; a sixth field "false" blocks input until
		// arrival.
		string[] a = para.Split(","[0]);

		target.x = System.Single.Parse (a[1], System.Globalization.CultureInfo.InvariantCulture);
		target.y = System.Single.Parse (a[2], System.Globalization.CultureInfo.InvariantCulture);
		target.z = System.Single.Parse (a[3], System.Globalization.CultureInfo.InvariantCulture);
		speed = System.Single.Parse (a[4], System.Globalization.CultureInfo.InvariantCulture);
		print ("Action = " + para);
		startTime = Time.time;
		startPoint = (this as Component).transform.localPosition;
		dist = Vector3.Distance(target,(this as Component).transform.localPosition);
		weg = dist;
		distMin = dist;
		speed2 = 0;
		modus = 1;
		blocken = false;
		timer = 0;
		acceleration = speed*0.1f;
		deceleration= speed*0.1f;
		if (a.Length == 6 && a[5] as string=="false"){
			print("blockiert bei animation!");
			MGS.blockInput = true ;
			Data.SetInterpreterWork(false);
			blocken = true;}
	}
}
