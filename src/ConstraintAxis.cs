using System;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public enum ConstraintAxis {
	X,
	Y,
	Z,
}
