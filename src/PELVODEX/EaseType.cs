using UnityEngine;

namespace PELVODEX {

	/// <summary> KJTween用のイージングのタイプを管理するクラス</summary>
	[System.Serializable]
	public enum EaseType
	{
		/// <summary>
		/// Unity saves these by integer value, so inserting or reordering members changes stored
		/// selections; append new types at the end.
		/// </summary>
		Linear,

		Out,
		In,
		InOut,

		/// <summary> バウンドしながらのアウト イーズ</summary>
		BounceOut,
		/// <summary> バウンドしながらのイン イーズ</summary>
		BounceIn,
			
		BounceInOut,

		/// <summary> 行き過ぎてから戻るOut イーズ</summary>
		BackOut,
		BackIn,
		BackInOut,

		/// <summary> 上端付近を反復横跳びしながら止まるOut イーズ</summary>
		ElasticOut,
		/// <summary> 下端付近を反復横跳びしながら止まるIn イーズ</summary>
		ElasticIn,

		ElasticInOut,

		
		SinIn,
		SinOut,
		SinInOut,

		CircInOut,
		QuadInOut,
		QuartInOut,
	}
}
