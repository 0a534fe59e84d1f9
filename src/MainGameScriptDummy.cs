/*
 * On each release of the left button, sends the character's NavMeshAgent to the clicked point on
 * the walk mesh, trying a direct ray hit first and then a lookup from the 2D screen point.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MainGameScriptDummy : MonoBehaviour
{
	public GameObject character;

	public WalkMeshScript walkMeshScript;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			RaycastHit raycastHit = default(RaycastHit);
			if (this.walkMeshScript.TryShot(Input.mousePosition, ref raycastHit))
			{
				// A direct hit is flattened to y 0 before it becomes the destination.
				UnityEngine.Vector3 _destination = new UnityEngine.Vector3(raycastHit.point.x, 0f, raycastHit.point.z);
				((UnityEngine.AI.NavMeshAgent)this.character.GetComponent(typeof(UnityEngine.AI.NavMeshAgent))).SetDestination(_destination);
			}
			else
			{
				if (this.walkMeshScript.FindWalkMeshVia2D(Input.mousePosition, ref raycastHit))
				{
					((UnityEngine.AI.NavMeshAgent)this.character.GetComponent(typeof(UnityEngine.AI.NavMeshAgent))).SetDestination(raycastHit.point);
				}
				else
				{
					// When neither lookup reaches the walk mesh, the click raises an exception
					// naming the mouse position.
					throw new Exception(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Klick bei  ", Input.mousePosition), " führte nicht zum WalkMesh!"));
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
