/*
 * Returns the opponent count for a level; every level, negative ones included, gets 20.
 */
using UnityEngine;

public static partial class Level {

	public static int GetOpponents(int level) {
		
		if(level < 0)
			return 20;
		else
			return 20;
	}

}
