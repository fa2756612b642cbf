/*
 * Roles for TournamentFlagSelector; only the two arrows act on click.
 */
using System;
[Serializable]
public enum tournament_state
{
	arrow_next = 0,
	arrow_back = 1,
	play = 2,
	back = 3
}
