/*
 * Runs a sliding-tile lock puzzle in which pieces sit on eight fixed positions and a piece moves
 * by dragging from it toward one of its two neighbours. SetLock parses the parameters and the
 * saved layout from Data.aObj, places each piece object and attaches a LockPiece to it. A click on
 * a piece makes LockPiece call Action, which puts the CubeWinkel helper on that position and
 * starts the drag. Update then aims the helper at the cursor, and when the angle points at a
 * neighbour whose piece has state "hide", it swaps the two and calls Save. GetWin runs after each
 * finished piece move.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Lock : MonoBehaviour
{
	/// <summary>
	/// Turns the mouse into a world point during a drag; it is never looked up in code, so it must
	/// be assigned before a drag starts.
	/// </summary>
	public Camera cam;

	public MainGameScript MGS;

	public UnityEngine.Vector3 worldPoint;

	/// <summary>
	/// Copied from MGS every frame; a LockPiece only reacts to a click when its id equals this
	/// value.
	/// </summary>
	public int cur2DObj;

	public int varIndexMerker;

	public int varIndexGewinn;

	/// <summary>
	/// Piece id at each position, filled by SetLock; -1 means no piece object at that position.
	/// </summary>
	public int[] aMerker;

	public int[] aMaske;

	/// <summary>
	/// One row per position, rows 0 to 7 filled in Awake: columns 0 and 1 hold its local x and y,
	/// columns 2 and 3 the Euler x and y that select the neighbour in column 6, and columns 4 and 5
	/// those for the neighbour in column 7.
	/// </summary>
	public int[,] aPara;

	public string[] aObj;

	public int anzTiles;

	public GameObject go;

	public GameObject go2;

	public GameObject go3;

	public GameObject cubeWinkel;

	/// <summary>
	/// 1 while a piece is being dragged, -1 otherwise.
	/// </summary>
	public int los;

	public int index;

	/// <summary>
	/// Piece ids that GetWin expects on positions 2, 6 and 0 respectively.
	/// </summary>
	public int win1;

	public int win2;

	public int win3;

	/// <summary>
	/// Save writes the current position of these piece ids into rows datenSlot1 and datenSlot2 of
	/// Data.aObj.
	/// </summary>
	public int slot1;

	public int slot2;

	public int datenSlot1;

	public int datenSlot2;

	/// <summary>
	/// Tolerance in degrees on each Euler angle when matching a drag direction.
	/// </summary>
	public int winkel;

	public Lock()
	{
		this.cur2DObj = -1;
		this.aMerker = new int[20];
		this.aMaske = new int[20];
		this.aPara = new int[10, 8];
		this.aObj = new string[10];
		this.los = -1;
		this.winkel = 20;
	}

	public virtual void Awake()
	{
		// Both lookups are by object name, so Main and CubeWinkel must exist when this component
		// wakes.
		this.MGS = (MainGameScript)UnityEngine.GameObject.Find("Main").GetComponent(typeof(MainGameScript));
		this.cubeWinkel = UnityEngine.GameObject.Find("CubeWinkel");
		// The neighbour columns follow one pattern: column 6 is (i + 3) mod 8 and column 7 is (i +
		// 5) mod 8, so row 3 links to 6 and 0.
		this.aPara[0, 0] = 5110;
		this.aPara[0, 1] = -1565;
		this.aPara[0, 2] = 67;
		this.aPara[0, 3] = 90;
		this.aPara[0, 4] = 67;
		this.aPara[0, 5] = 270;
		this.aPara[0, 6] = 3;
		this.aPara[0, 7] = 5;
		this.aPara[1, 0] = 6375;
		this.aPara[1, 1] = -2085;
		this.aPara[1, 2] = 67;
		this.aPara[1, 3] = 270;
		this.aPara[1, 4] = 22;
		this.aPara[1, 5] = 270;
		this.aPara[1, 6] = 4;
		this.aPara[1, 7] = 6;
		this.aPara[2, 0] = 6885;
		this.aPara[2, 1] = -3370;
		this.aPara[2, 2] = 22;
		this.aPara[2, 3] = 270;
		this.aPara[2, 4] = 338;
		this.aPara[2, 5] = 270;
		this.aPara[2, 6] = 5;
		this.aPara[2, 7] = 7;
		this.aPara[3, 0] = 6375;
		this.aPara[3, 1] = -4615;
		this.aPara[3, 2] = 338;
		this.aPara[3, 3] = 270;
		this.aPara[3, 4] = 292;
		this.aPara[3, 5] = 270;
		this.aPara[3, 6] = 6;
		this.aPara[3, 7] = 0;
		this.aPara[4, 0] = 5110;
		this.aPara[4, 1] = -5130;
		this.aPara[4, 2] = 292;
		this.aPara[4, 3] = 270;
		this.aPara[4, 4] = 292;
		this.aPara[4, 5] = 90;
		this.aPara[4, 6] = 7;
		this.aPara[4, 7] = 1;
		this.aPara[5, 0] = 3855;
		this.aPara[5, 1] = -4615;
		this.aPara[5, 2] = 292;
		this.aPara[5, 3] = 90;
		this.aPara[5, 4] = 338;
		this.aPara[5, 5] = 90;
		this.aPara[5, 6] = 0;
		this.aPara[5, 7] = 2;
		this.aPara[6, 0] = 3325;
		this.aPara[6, 1] = -3370;
		this.aPara[6, 2] = 338;
		this.aPara[6, 3] = 90;
		this.aPara[6, 4] = 22;
		this.aPara[6, 5] = 90;
		this.aPara[6, 6] = 1;
		this.aPara[6, 7] = 3;
		this.aPara[7, 0] = 3855;
		this.aPara[7, 1] = -2085;
		this.aPara[7, 2] = 22;
		this.aPara[7, 3] = 90;
		this.aPara[7, 4] = 67;
		this.aPara[7, 5] = 90;
		this.aPara[7, 6] = 2;
		this.aPara[7, 7] = 4;
	}

	public virtual void Update()
	{
		this.cur2DObj = this.MGS.cur2DObj;
		if (Input.GetMouseButtonUp(0))
		{
			// Releasing the button ends any drag, even when no direction was matched.
			this.los = -1;
		}
		if (this.los == 1)
		{
			// The cursor is flattened onto z -200, the plane of the pieces and the helper, so the
			// look direction stays in that plane.
			this.worldPoint = this.cam.ScreenToWorldPoint(new UnityEngine.Vector3(Input.mousePosition.x, Input.mousePosition.y, -200f));
			this.worldPoint.z = -200f;
			UnityEngine.Quaternion quat = UnityEngine.Quaternion.LookRotation(this.worldPoint - this.cubeWinkel.transform.position, new UnityEngine.Vector3(0f, 0f, -1f));
			this.cubeWinkel.transform.rotation = quat;
			float num = UnityEngine.Vector3.Distance(this.cubeWinkel.transform.position, this.worldPoint);
			// Within 300 units of the helper nothing is decided and the drag goes on.
			if (!(num <= 300f))
			{
				// Angles are truncated to whole degrees and must lie strictly within winkel of the
				// table: for row 0 with winkel 20, x must be 48 to 86 and y 71 to 109.
				int num2 = (int)this.cubeWinkel.transform.eulerAngles.x;
				int num3 = (int)this.cubeWinkel.transform.eulerAngles.y;
				int num4 = 0;
				if (this.aPara[this.index, 2] + this.winkel > num2 && this.aPara[this.index, 2] - this.winkel < num2 && this.aPara[this.index, 3] + this.winkel > num3 && this.aPara[this.index, 3] - this.winkel < num3)
				{
					// If the neighbour's piece is not "hide", los is still cleared below, so the
					// drag ends without a move.
					if (Data.aObj[this.aMerker[this.aPara[this.index, 6]], 3] == "hide")
					{
						// The dragged piece glides to the neighbour's position, the hidden piece
						// is placed directly on the vacated one, and then the two ids trade places
						// in aMerker.
						num4 = this.aMerker[this.index];
						this.go2 = UnityEngine.GameObject.Find(num4.ToString());
						((LockPiece)this.go2.GetComponent(typeof(LockPiece))).SetPos((float)this.aPara[this.aPara[this.index, 6], 0], (float)this.aPara[this.aPara[this.index, 6], 1]);
						this.aMerker[this.index] = this.aMerker[this.aPara[this.index, 6]];
						this.go3 = UnityEngine.GameObject.Find(this.aMerker[this.index].ToString());
						int num5 = this.aPara[this.index, 0];
						UnityEngine.Vector3 localPosition = this.go3.transform.localPosition;
						localPosition.x = (float)num5;
						this.go3.transform.localPosition = localPosition;
						int num6 = this.aPara[this.index, 1];
						UnityEngine.Vector3 localPosition2 = this.go3.transform.localPosition;
						localPosition2.y = (float)num6;
						this.go3.transform.localPosition = localPosition2;
						this.aMerker[this.aPara[this.index, 6]] = num4;
						this.Save();
					}
					this.los = -1;
				}
				else
				{
					// Same swap toward the neighbour in column 7, using columns 4 and 5.
					if (this.aPara[this.index, 4] + this.winkel > num2 && this.aPara[this.index, 4] - this.winkel < num2 && this.aPara[this.index, 5] + this.winkel > num3 && this.aPara[this.index, 5] - this.winkel < num3)
					{
						if (Data.aObj[this.aMerker[this.aPara[this.index, 7]], 3] == "hide")
						{
							num4 = this.aMerker[this.index];
							this.go2 = UnityEngine.GameObject.Find(num4.ToString());
							((LockPiece)this.go2.GetComponent(typeof(LockPiece))).SetPos((float)this.aPara[this.aPara[this.index, 7], 0], (float)this.aPara[this.aPara[this.index, 7], 1]);
							this.aMerker[this.index] = this.aMerker[this.aPara[this.index, 7]];
							this.go3 = UnityEngine.GameObject.Find(this.aMerker[this.index].ToString());
							int num7 = this.aPara[this.index, 0];
							UnityEngine.Vector3 localPosition3 = this.go3.transform.localPosition;
							localPosition3.x = (float)num7;
							this.go3.transform.localPosition = localPosition3;
							int num8 = this.aPara[this.index, 1];
							UnityEngine.Vector3 localPosition4 = this.go3.transform.localPosition;
							localPosition4.y = (float)num8;
							this.go3.transform.localPosition = localPosition4;
							this.aMerker[this.aPara[this.index, 7]] = num4;
							this.Save();
						}
						this.los = -1;
					}
				}
			}
		}
	}

	/// <summary>
	/// para is nine comma-separated integers: layout row, reward row, three winning ids, then
	/// slot1, its data row, slot2 and its data row.
	/// </summary>
	public virtual void SetLock(string para)
	{
		string[] array = para.Split(new char[]{','});
		this.varIndexMerker = UnityBuiltins.parseInt(array[0]);
		string text = Data.aObj[this.varIndexMerker, 3];
		this.varIndexGewinn = UnityBuiltins.parseInt(array[1]);
		this.win1 = UnityBuiltins.parseInt(array[2]);
		this.win2 = UnityBuiltins.parseInt(array[3]);
		this.win3 = UnityBuiltins.parseInt(array[4]);
		this.slot1 = UnityBuiltins.parseInt(array[5]);
		this.datenSlot1 = UnityBuiltins.parseInt(array[6]);
		this.slot2 = UnityBuiltins.parseInt(array[7]);
		this.datenSlot2 = UnityBuiltins.parseInt(array[8]);
		// anzTiles counts every '#' entry; an empty entry leaves that aMerker slot unchanged,
		// which is 0 on first use.
		string[] array2 = text.Split(new char[]{'#'});
		this.anzTiles = array2.Length;
		int num = 0;
		while (num < array2.Length)
		{
			if (array2[num] != string.Empty)
			{
				this.aMerker[num] = UnityBuiltins.parseInt(array2[num]);
			}
			num++;
		}
		int num2;
		// Each present piece, found by its id as object name, is placed at z -200 and gets a
		// LockPiece pointing back here, which is how clicks reach Action.
		for (num2 = 0; num2 < this.anzTiles; num2++)
		{
			if (this.aMerker[num2] != -1)
			{
				this.go = UnityEngine.GameObject.Find(this.aMerker[num2].ToString());
				int num3 = this.aPara[num2, 0];
				UnityEngine.Vector3 localPosition = this.go.transform.localPosition;
				localPosition.x = (float)num3;
				this.go.transform.localPosition = localPosition;
				int num4 = this.aPara[num2, 1];
				UnityEngine.Vector3 localPosition2 = this.go.transform.localPosition;
				localPosition2.y = (float)num4;
				this.go.transform.localPosition = localPosition2;
				UnityEngine.Vector3 localPosition3 = this.go.transform.localPosition;
				localPosition3.z = -200f;
				this.go.transform.localPosition = localPosition3;
				this.go.AddComponent(typeof(LockPiece));
				((LockPiece)this.go.GetComponent(typeof(LockPiece))).scriptLock = this;
			}
		}
	}

	/// <summary>
	/// An id that is not in the layout, or whose state in column 3 is not "true", starts no drag.
	/// </summary>
	public virtual void Action(int idPara)
	{
		MonoBehaviour.print("action ausgeführt");
		int num = -1;
		int i;
		for (i = 0; i < this.anzTiles; i++)
		{
			if (this.aMerker[i] == idPara)
			{
				num = i;
				break;
			}
		}
		if (num > -1 && Data.aObj[this.aMerker[num], 3] == "true")
		{
			this.index = num;
			int num2 = this.aPara[this.index, 0];
			UnityEngine.Vector3 localPosition = this.cubeWinkel.transform.localPosition;
			localPosition.x = (float)num2;
			this.cubeWinkel.transform.localPosition = localPosition;
			int num3 = this.aPara[this.index, 1];
			UnityEngine.Vector3 localPosition2 = this.cubeWinkel.transform.localPosition;
			localPosition2.y = (float)num3;
			this.cubeWinkel.transform.localPosition = localPosition2;
			UnityEngine.Vector3 localPosition3 = this.cubeWinkel.transform.localPosition;
			localPosition3.z = -200f;
			this.cubeWinkel.transform.localPosition = localPosition3;
			this.los = 1;
		}
	}

	/// <summary>
	/// Joins the ids with '#', so 4, -1, 7 gives "4#-1#7"; Split always yields at least one entry,
	/// so the trailing '#' can always be trimmed.
	/// </summary>
	public virtual void Save()
	{
		string text = string.Empty;
		for (int num = 0; num < this.anzTiles; num++)
		{
			text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(text, this.aMerker[num]), "#");
			if (this.aMerker[num] == this.slot1)
			{
				Data.aObj[this.datenSlot1, 3] = num.ToString();
			}
			else
			{
				if (this.aMerker[num] == this.slot2)
				{
					Data.aObj[this.datenSlot2, 3] = num.ToString();
				}
			}
		}
		text = text.Substring(0, text.Length - 1);
		Data.aObj[this.varIndexMerker, 3] = text;
	}

	/// <summary>
	/// Because this runs after every finished move, the reward action fires again on each move that
	/// ends on the solved layout.
	/// </summary>
	public virtual void GetWin()
	{
		if (this.win1 == this.aMerker[2] && this.win2 == this.aMerker[6] && this.win3 == this.aMerker[0])
		{
			((Interpreter)UnityEngine.GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter))).SetAction(this.varIndexGewinn, 13);
		}
	}

	public virtual void Main()
	{
	}
}
