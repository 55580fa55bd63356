/*
 * Callback signatures for PELVODEX: no argument, a float, an int, a GameObject, or a sequence
 * command.
 */
using UnityEngine;

namespace PELVODEX
{
	public delegate void VoidDelegate();
	public delegate void FloatDelegate(float value);
	public delegate void IntDelegate(int value);
	public delegate void GameObjectDelegate(GameObject gameObject);

	/// <summary>
	/// Callers may omit the argument, which then arrives as null.
	/// </summary>
	public delegate void SeqComDelegate(KJSequenceCommand seqCom = null);
}
