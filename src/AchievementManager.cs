/*
 * Tracks six platform achievements. Awake builds one GameAchievement for each slot of the two
 * parallel string tables. CompleteAchievement casts the enum value straight to an array index and
 * reports only achievements not already marked complete.
 */
using UnityEngine;

public class AchievementManager : Singleton<AchievementManager> {

	public enum Achievements {
		PlayALevel = 0,
		ReachLevel2 = 1,
		ReachLevel15 = 2,
		BuyBall = 3,
		BuyBackground = 4,
		PlayAUserLevel = 5
	};

	/// <summary>
	/// The order here must match the Achievements enum values, because the enum is cast to an int
	/// index into this table and into AchievementIDs.
	/// </summary>
	public static string[] AchievementStrings = {"PlayALevel", "ReachLevel2", "ReachLevel15", "BuyBall", "BuyBackground", "PlayUserLevel"};
	public static string[] AchievementIDs = {"ACHIEVEMENT_ID_PLAY_A_LEVEL", "ACHIEVEMENT_ID_REACH_LEVEL_2", "ACHIEVEMENT_ID_REACH_LEVEL_15", "ACHIEVEMENT_ID_BUY_BALL", "ACHIEVEMENT_ID_BUY_BACKGROUND", "ACHIEVEMENT_ID_PLAY_USER_LEVEL"};

	private GameAchievement[] ActiveAchievements;
	private int achievementAmount = 6;

	private void Awake(){
		_Init();
	}

	private void _Init(){
		ActiveAchievements = new GameAchievement[achievementAmount];

		for(int i=0; i<achievementAmount; i++){
			ActiveAchievements[i] = new GameAchievement(i);
		}
	}
	
	public void CompleteAchievement(Achievements name){
		int achievementIndex = (int)name;

		if(!ActiveAchievements[achievementIndex].isCompleted){
			ActiveAchievements[achievementIndex].CompleteAchievement();
		}
	}
}
