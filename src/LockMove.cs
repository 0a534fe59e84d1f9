/*
 * Eases the object toward a target x and y set by SetPos, then snaps onto the target and has the
 * lock check for a solution.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LockMove : MonoBehaviour
{
	public Lock scriptLock;

	public UnityEngine.Vector3 target;

	public float speed;

	public bool active1;

	public LockMove()
	{
		this.speed = 4f;
	}

	public virtual void Start()
	{
		// The target starts at the current position, so its z stays the starting z.
		this.target = this.transform.localPosition;
	}

	public virtual void Update()
	{
		if (this.active1)
		{
			// Each frame covers the fraction speed × deltaTime of the remaining distance, about 7%
			// at 60 fps with speed 4; below 5 units x and y snap exactly.
			this.transform.localPosition = UnityEngine.Vector3.Lerp(this.transform.localPosition, this.target, this.speed * Time.deltaTime);
			float num = UnityEngine.Vector3.Distance(this.target, this.transform.localPosition);
			if (!(num >= 5f))
			{
				float num2 = this.target.x;
				UnityEngine.Vector3 localPosition = this.transform.localPosition;
				localPosition.x = num2;
				this.transform.localPosition = localPosition;
				float num3 = this.target.y;
				UnityEngine.Vector3 localPosition2 = this.transform.localPosition;
				localPosition2.y = num3;
				this.transform.localPosition = localPosition2;
				this.active1 = false;
				// scriptLock must be assigned before a move ends, since it is called here.
				this.scriptLock.GetWin();
			}
		}
	}

	public virtual void SetPos(float xPos, float yPos)
	{
		this.target.x = xPos;
		this.target.y = yPos;
		this.active1 = true;
	}

	public virtual void Main()
	{
	}
}
