/*
 * Starts loading when a mouse press on this object is released, by finding the Loading object and
 * calling LoadData on its Loading component.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public class UpdateScreenPlay : MonoBehaviour
{
    public UpdateScreenPlay() { }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseUp()
    {
        Loading loading;
        loading = ((Loading)UnityEngine.GameObject.Find("Loading").GetComponent(typeof(Loading)));
        loading.LoadData();
    }

    public virtual void Main()
    {
    }
}
