using UnityEngine;

/// <summary>
/// The level's clock: counts the time limit down while playing and ends the game at zero.
/// </summary>
public class GameTimeManager : MonoBehaviour
{
	public static GameTimeManager instance;

	public UILabel timeLabel;
	public GameObject gameOverPane;

	float timeLeft;
	float timeElapsed;
	bool shouldCountDown;

	void Awake ()
	{
		instance = this;
	}

	void Update ()
	{
		if(shouldCountDown && GameStateManager.GetGameState() == GameStateManager.State.playing)
		{
			timeLeft -= Time.deltaTime;
			timeElapsed += Time.deltaTime;

			if(timeLeft <= 0)
			{
				timeLeft = 0;
				shouldCountDown = false;
				GameStateManager.GameOverState();
				gameOverPane.SetActive(true);
			}
			else
			{
				_GetTimeLeftForLevel();
			}
		}
	}

	public static void ResetTimeLimitForLevel ()
	{
		instance.timeLeft = GameLevelManager.GetTimeLimitForLevel();
		instance.timeElapsed = 0;
	}

	public static int GetTimeLeftForLevel ()
	{
		return instance._GetTimeLeftForLevel();
	}

	int _GetTimeLeftForLevel ()
	{
		// Rounded up, so the label reads 1 through the last second and the game ends at 0.
		int seconds = Mathf.CeilToInt(timeLeft);
		timeLabel.text = seconds.ToString();
		return seconds;
	}

	public static void ShouldCountDown (bool countDown)
	{
		instance.shouldCountDown = countDown;
	}

	public static int GetTimeElapsed ()
	{
		return (int)instance.timeElapsed;
	}

	public static void ClearTimeDigits ()
	{
		instance.timeLabel.text = "";
	}

	public static void ContinueWithSweeper ()
	{
		GameStateManager.ResumeState();
		ResetTimeLimitForLevel();
		GetTimeLeftForLevel();
		ShouldCountDown(true);
	}
}
