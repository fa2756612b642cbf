/*
 * Direction a SettingButton steps its setting through: back or next.
 */
using System;
[Serializable]
public enum settingbtns
{
	back = 0,
	next = 1
}
