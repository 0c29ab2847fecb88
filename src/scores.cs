using UnityEngine;

/// <summary>
/// Score keeper for the run and the level. All state is static, like cZombies'; cZombies resets it
/// on a new run.
/// </summary>
public class scores {

	[System.NonSerialized]
	public static int _allScores;
	[System.NonSerialized]
	public static int _allKills;
	[System.NonSerialized]
	public static int _KillsLevel;
	[System.NonSerialized]
	public static int thisLevel;

	/// <summary>
	/// The next level starts with its kill count at 0.
	/// </summary>
	static public void _nextLevel() {
		thisLevel++;
		_KillsLevel = 0;
	}

	/// <summary>
	/// One kill for the level and for the run, worth 10 points.
	/// </summary>
	static public void monster_dead() {
		_KillsLevel++;
		_allKills++;
		_allScores += 10;
	}

	/// <summary>
	/// 100 points for the boss; the level's kill count stays as it is, since cZombies advances only when
	/// it equals MobsEndLevel exactly.
	/// </summary>
	static public void RaidBossDead() {
		_allScores += 100;
	}
}
