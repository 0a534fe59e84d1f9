/*
 * Marks an object as a lock piece: a click on it sends its id to Lock.Action, and a SetPos call
 * from the lock eases it to a new position, after which the lock checks for a win.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LockPiece : MonoBehaviour
{
	public Lock scriptLock;

	public int id;

	public UnityEngine.Vector3 target;

	public float speed;

	public bool active1;

	public LockPiece()
	{
		this.speed = 4f;
	}

	public virtual void Start()
	{
		// The id comes from the object name, the same name Lock uses to find the piece.
		this.id = UnityBuiltins.parseInt(this.name);
	}

	public virtual void Update()
	{
		// Every piece sees the mouse-down, but only the one matching the lock's cur2DObj starts an
		// action.
		if (Input.GetMouseButtonDown(0) && this.id == this.scriptLock.cur2DObj)
		{
			this.scriptLock.Action(this.id);
		}
		if (this.active1)
		{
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
				// z is forced back to -200 because target.z is never set and the Lerp pulls z
				// toward 0 during the move.
				UnityEngine.Vector3 localPosition3 = this.transform.localPosition;
				localPosition3.z = -200f;
				this.transform.localPosition = localPosition3;
				this.active1 = false;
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
