/*
 * Which side's flag index a FlagSelector click moves, and which direction.
 */
using System;
[Serializable]
public enum click_state
{
	p_up = 0,
	p_down = 1,
	op_up = 2,
	op_down = 3
}
