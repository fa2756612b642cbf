/*
 * Serializable enum of six button states, numbered zero to five.
 */
using System;
[Serializable]
public enum tbtns_status
{
	play_select_team = 0,
	back_select_team = 1,
	play_match = 2,
	back_match = 3,
	Adsfree = 4,
	newgame = 5
}
