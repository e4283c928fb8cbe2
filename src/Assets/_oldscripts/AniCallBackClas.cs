/*
 * Declares three enums for animation or tween playback: a play direction, an on-enable action and
 * an on-disable action.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction 
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,	
	};

	//enable条件
	public enum EnableCondition
	{
		DoNothing,	//无动作
		EnableThenPlay,
	}

	//disable条件
	public enum DisableCondition 
	{
		DisableAfterReverse = -1, //动画播放             禁用
	    DoNotDisable,	   //动画播放
		DisableAfterForward,
	}
}
