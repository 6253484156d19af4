/*
 * Chooses and instantiates a bonus prefab where a block broke. A roll of 0 to 99 selects a band,
 * and each band's prefab can be picked only once the current level index reaches its entry in
 * BonusBlocksUnlock; a locked band lets the roll fall through to the next one. If nothing can be
 * picked it retries recursively, and the sixth attempt in a chain returns BonusBlocks[0] whatever
 * its unlock level.
 */
using UnityEngine;

public class BonusBlocksManager : MonoBehaviour {

	public static BonusBlocksManager instance;

	public GameObject[] BonusBlocks;

	int[] BonusBlocksUnlock;
	
	bool bonusGiven;
	int bonusGenerateTry = 0;

	void Awake () {	
		instance = this;
		// Entry k is the lowest level index at which BonusBlocks[k] can be picked; the coin-flip
		// bands for prefabs 3 and 6 use the unlocks of their partners 4 and 5.
		BonusBlocksUnlock = new int[]{4, 1, 27, 7, 7, 13, 13, 20, 24, 16};
	}

	public static GameObject GenerateBonusBlock(Vector3 pos){
		return instance._GenerateBonusBlock(pos);
	}

	GameObject _GenerateBonusBlock(Vector3 pos){
		int randomBonusPicker = Random.Range(0, 100);
		GameObject CurrentBonus = null;
		bonusGiven = false;
		
		int levelIndex = GameLevelManager.GetCurrentLevelIndex();

		bonusGenerateTry++;

		// Bands are tested in order with <= limits, so a roll of 10 on level 2 skips the locked
		// prefab 0 (needs 4) and takes prefab 1 (needs 1).
		if(randomBonusPicker <=15 && !bonusGiven && BonusBlocksUnlock[0] <= levelIndex){
			CurrentBonus = Instantiate(BonusBlocks[0], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;
		}
		
		if(randomBonusPicker <=30  &&  !bonusGiven  &&  BonusBlocksUnlock[1] <= levelIndex){
			CurrentBonus = Instantiate(BonusBlocks[1], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;
		}
		
		if(randomBonusPicker <=45 && !bonusGiven && BonusBlocksUnlock[4] <= levelIndex){
			if(Random.Range(0,2) == 0){
				CurrentBonus = Instantiate(BonusBlocks[4], pos, Quaternion.identity) as GameObject;
				bonusGiven = true;
			}else {
				CurrentBonus = Instantiate(BonusBlocks[3], pos, Quaternion.identity) as GameObject;
				bonusGiven = true;
			}
		}
		
		if(randomBonusPicker <=60 && !bonusGiven && BonusBlocksUnlock[5] <= levelIndex){
			if(Random.Range(0,2) == 0){
				CurrentBonus = Instantiate(BonusBlocks[6], pos, Quaternion.identity) as GameObject;
				bonusGiven = true;
			}else {
				CurrentBonus = Instantiate(BonusBlocks[5], pos, Quaternion.identity) as GameObject;
				bonusGiven = true;
			}
		}
		



		if(randomBonusPicker <=70 && !bonusGiven && BonusBlocksUnlock[9] <= levelIndex){
			CurrentBonus = Instantiate(BonusBlocks[9], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;
		}


		if(randomBonusPicker <=80 && !bonusGiven && BonusBlocksUnlock[7] <= levelIndex){
			CurrentBonus = Instantiate(BonusBlocks[7], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;
		}

		if(randomBonusPicker <=90 && !bonusGiven && BonusBlocksUnlock[8] <= levelIndex){
			CurrentBonus = Instantiate(BonusBlocks[8], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;
		}

		if(randomBonusPicker <=100 && !bonusGiven && BonusBlocksUnlock[2] <= levelIndex){
			CurrentBonus = Instantiate(BonusBlocks[2], pos, Quaternion.identity) as GameObject;
			bonusGiven = true;
		}

		// bonusGenerateTry grows with each recursive attempt and is reset only on return, so on a
		// level with nothing unlocked the chain ends on its sixth call.
		if(CurrentBonus == null  &&  bonusGenerateTry > 5){
			CurrentBonus = Instantiate(BonusBlocks[0], pos, Quaternion.identity) as GameObject;
			bonusGenerateTry = 0;
		}

		if(CurrentBonus == null){
			CurrentBonus = _GenerateBonusBlock(pos);
		}

		bonusGiven = false;
		bonusGenerateTry = 0;
		return CurrentBonus;
	}

	public static int[] GetBonusBlocksUnlocks(){
		return instance.BonusBlocksUnlock;
	}
}
