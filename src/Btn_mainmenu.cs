/*
 * Serializable enum of nine menu button kinds, numbered zero to eight.
 */
using System;
[Serializable]
public enum Btn_mainmenu
{
	Play = 0,
	Tournament = 1,
	Setting = 2,
	Credit = 3,
	MoreApps = 4,
	Helps = 5,
	MoreGames = 6,
	AdsFree = 7,
	rateus = 8
}
