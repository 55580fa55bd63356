/*
 * Declares a four-value axis enum and a float easing delegate signature.
 */
using UnityEngine;

namespace PELVODEX
{
	public enum Axis { X, Y, Z, Scale }

	public delegate float EaseDelegate( float startValue, float endValue, float progress );
}
