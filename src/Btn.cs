/*
 * Serializable enum of three button identifiers, numbered zero to two.
 */
using System;
[Serializable]
public enum Btn
{
	Mainmenu = 0,
	Replay = 1,
	Next_half = 2
}
