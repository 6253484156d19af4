/*
 * Exposes static game events with null-checked triggers, so raising an event with no listeners
 * does nothing. Start raises GameStart once, and listeners that subscribe after that call miss it.
 */
using UnityEngine;

public class EventManager : MonoBehaviour
{
	public delegate void GameEvent();
	public static event GameEvent GameStart;
	public static event GameEvent GameOver;
	public static event GameEvent GameMenu;

	public EventManager(){
	}

	void Start(){
		TriggerGameStart ();
	}
	
	public static void TriggerGameStart(){
		if (GameStart != null)
		{
			GameStart();
		}
	}
	
	public static void TriggerGameOver(){
		if (GameOver != null)
		{
			GameOver();
		}
	}
	
	public static void TriggerGameMenu(){
		if (GameMenu != null)
		{
			GameMenu();
		}
	}
}
