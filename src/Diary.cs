/*
 * Serializable record pairing a headline string with GameObjects to activate.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Diary
{
	public GameObject[] buttonsToActivate;
	public string headline;
	 
}
