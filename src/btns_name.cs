/*
 * Which stored setting a SettingButton reads and changes on click.
 */
using System;
[Serializable]
public enum btns_name
{
	time = 0,
	Difficulty = 1,
	Music = 2,
	Sound = 3
}
