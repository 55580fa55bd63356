namespace PELVODEX
{
	/// <summary>
	/// A step of a tween sequence; SeqComDelegate hands it to its handler.
	/// </summary>
	public class KJSequenceCommand
	{
	}
}
