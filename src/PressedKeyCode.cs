/*
 * Eight control-press codes with fixed values 0 through 7.
 */
using UnityEngine;
using UnityEngine.UI;

public enum PressedKeyCode
{
	SpeedUpPressed=0,
	SpeedDownPressed=1,
	ForwardPressed=2,
	BackPressed=3,
	LeftPressed=4,
	RightPressed=5,
	TurnLeftPressed=6,
	TurnRightPressed=7
}
