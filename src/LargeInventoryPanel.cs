/*
 * Sets over while the pointer is over this object's collider; LargeInventory reads it every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class LargeInventoryPanel : MonoBehaviour
{
    public bool over;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseOver()
    {
        over = true;
    }

    public virtual void OnMouseExit()
    {
        over = false;
    }
}
