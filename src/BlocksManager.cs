/*
 * Owns the pooled grid of blocks: it instantiates rows × columns blocks once, then for each level
 * activates and colours the cells the level array marks and sets their enlargement. Static
 * wrappers forward to the single instance set in Awake, so they need Awake to have run. It also
 * runs grid-wide actions on the pool: the row-and-column bonus explosion, clearing, and ripple
 * shaking outward from a block. Grid arrays are indexed [row, column], while each block stores its
 * index column first.
 */
using UnityEngine;
using System.Collections;

public class BlocksManager : MonoBehaviour {

	private const float arenaHeight2 = 14f;
	public static BlocksManager instance;
	public Transform player;
	public float blockSize;
	private bool isDeviceLowGrade = false;
	public GameObject bottomPlatformPos, topPlatformPos, leftPlatformPos, rightPlatformPos;
	public GameObject[,] blocks;
	public BlockScript[,] blockScripts;
	public GameObject blockPrefab;
	private int[,] levelCurrent;
	private bool areBlocksReady = false;
	public Vector3 originalPos;
	public int rows;
	public int columns;
    /// <summary>
    /// Indexed by level index: 1.5 for indices 0 and 1, falling by 0.05 per level to 1 at index 11
    /// and after, with 60 entries in all.
    /// </summary>
    private float[] levelEnlargeMultipliers = new float [] 
		{ 1.5f, 1.5f, 1.45f, 1.4f, 1.35f, 1.3f, 1.25f, 1.2f, 1.15f, 1.1f, 1.05f, 1, 
		  1      , 1      , 1      , 1      , 1      , 1      , 1      , 1      , 
		  1      , 1      , 1      , 1      , 1      , 1      , 1      , 1      , 
		  1      , 1      , 1      , 1      , 1      , 1      , 1      , 1      , 
		  1      , 1      , 1      , 1      , 1      , 1      , 1      , 1      , 
		  1      , 1      , 1      , 1      , 1      , 1      , 1      , 1      , 
		  1      , 1      , 1      , 1      , 1      , 1      , 1      , 1      
      }; 
	private float playerX;

	void Awake(){
		instance = this; 
		CreateBlocksArray();
	}

	public static void ForceInitLevel(int level){
		instance._ForceInitLevel(level);
	}

	void _ForceInitLevel(int level){
		_DeleteBlocks();
		
		levelCurrent = GameLevelManager.GetLevelWithIndex(level);
		GameLevelManager.SetLevel(level);

		GameLevelManager.LoadNextLevel();
	}

	public static void InitLevel(){
		instance._InitLevel();
	}

	void _InitLevel(){
		_DeleteBlocks();
		levelCurrent = GameLevelManager.GetCurrentLevel();
		GameLevelManager.LoadNextLevel();
	}

	/// <summary>
	/// Centres the grid on this object; e.g. 10 columns and 8 rows of size 1 put column centres
	/// from -4.5 to 4.5 and row centres from 3.5 down to -3.5. The areBlocksReady guard makes it
	/// run once.
	/// </summary>
	void CreateBlocksArray(){
		if(areBlocksReady){
			return;
		}
		blocks = new GameObject[rows, columns];
		blockScripts = new BlockScript[rows, columns];
		// compute top left corner position
		float x = -1*((float) columns/2)*blockSize + (0.5f*blockSize);
		float y = (((float) rows/2)*blockSize) + (0.5f*blockSize) - blockSize;
		for( int i = 0; i < rows; i++){
			for( int j = 0; j < columns; j++){
	        	blocks[i,j] = (GameObject)Instantiate(blockPrefab);
				blocks[i,j].SetActive(false);
				blockScripts[i,j] = blocks[i,j].GetComponent<BlockScript>();
				// Column first, then row.
				blockScripts[i,j].setBlockIndex(j,i);
				blocks[i,j].transform.parent = transform;
				blocks[i,j].transform.position = transform.position + new Vector3(x + j*blockSize, y - i*blockSize, -0.2f);
				blockScripts[i,j].setOriginalPos(blocks[i,j].transform.position);
			}
		}
		areBlocksReady = true;
	}
	
	public static void CreateArena(){
		instance._CreateArena();
	}

	/// <summary>
	/// Level cells 1, 2 and 3 map to white, yellow and orange; any other value leaves the cell as
	/// it is. blockType is set before SetActive(true) because OnEnable reads it for the material.
	/// Every cell gets enlargement values, active or not, and user levels always use 1.
	/// </summary>
	void _CreateArena(){

		int levelCurrentIndex = GameLevelManager.GetCurrentLevelIndex();

		levelCurrent = GameLevelManager.GetCurrentLevel();
		for( int i = 0; i < rows; i++){
			for(int j = 0; j < columns; j++){
				if(levelCurrent[i,j] == 1){
					blockScripts[i,j].blockType = BlockScript.Type.NormalBlock;
					blocks[i,j].SetActive(true);
				}else if(levelCurrent[i,j] == 2){
					blockScripts[i,j].blockType = BlockScript.Type.YellowBlock;
					blocks[i,j].SetActive(true);
				}else if(levelCurrent[i,j] == 3){
					blockScripts[i,j].blockType = BlockScript.Type.OrangeBlock;
					blocks[i,j].SetActive(true);
				}

				if(!GameLevelManager.IsPlayingUserLevels()){				
        			blockScripts[i, j].SetEnlargedValues(levelEnlargeMultipliers[levelCurrentIndex]);
				} else {
        			blockScripts[i, j].SetEnlargedValues(1f);
				}
			}
		}
	}

	public static void BonusExplosionPlus(int[] bonusBlockPos){
		instance._BonusExplosionPlus(bonusBlockPos);
	}

	void _BonusExplosionPlus(int[] bonusBlockPos){
		// Breaks each active block in the bonus column, then each in the bonus row.
		for(int i = 0; i < rows; i++){
			if(blocks[i, bonusBlockPos[0]].activeInHierarchy){
				// Passes the manager's position as the break origin. The cell where row and column
				// cross is hit twice in one frame, but OnBreak's 0.1 s debounce ignores the second
				// hit, so each block loses one tier.
				blockScripts[i, bonusBlockPos[0]].OnBreak(transform.position);
			}
		}
		for(int j = 0; j < columns; j++){
			if(blocks[bonusBlockPos[1], j].activeInHierarchy){
				blockScripts[bonusBlockPos[1], j].OnBreak(transform.position);
			}
		}
	}

	public static void DeleteBonusBlocks(){
		instance._DeleteBonusBlocks();
	}

	void _DeleteBonusBlocks(){
		GameObject[] bonus = GameObject.FindGameObjectsWithTag("Bonus");
		for(int i = 0; i < bonus.Length; i++){
			Destroy(bonus[i]);
		}
	}

	public static void DeleteBlocks(){
		instance._DeleteBlocks();
	}
	
	void _DeleteBlocks(){
		if(areBlocksReady){
			for( int i = 0; i < rows; i++){
				for(int j = 0; j < columns; j++){
					blocks[i,j].SetActive(false);
				}
			}
		}
	}

	bool _IsBlockInBorders(int row, int column){
	    if(row < 0 || row >= instance.rows || column < 0 || column >= instance.columns){
			return false;
		}
		return true;
	}

	public static bool IsDeviceLowGrade(){
		// Returns false when no BlocksManager exists, so menu objects can call it before or
		// without a manager.
		if(instance){
			return instance.isDeviceLowGrade;
		}else {
			return false;
		}
	}

	public static void ShakeBlocks(GameObject originBlock, int waves){
		if(!instance.isDeviceLowGrade) {
		  instance.StartCoroutine(instance._ShakeBlocks(originBlock, waves));
		}
	}

	/// <summary>
	/// Sends waves rings 0.2 s apart. Wave 0 covers only the origin cell, which is skipped, so the
	/// first visible ring shakes after 0.2 s.
	/// </summary>
	IEnumerator _ShakeBlocks(GameObject originBlock, int waves){
		int[] originBlockIndex = originBlock.GetComponent<BlockScript>().getBlockIndex();
		int i = 0;

		while(i < waves){
			_ShakeBlocks(originBlockIndex, i);
			yield return new WaitForSeconds(0.2f);
			 i++;
		}
	}

	/// <summary>
	/// Wave n covers the (2n+1)-wide square around the origin, with i the column and j the row.
	/// Blocks still shaking from an inner wave are skipped, so each wave mostly reaches its new
	/// outer ring, at intensity 0.01/n: 0.01 for wave 1, 0.005 for wave 2.
	/// </summary>
	void _ShakeBlocks(int[] originPoint, int shakeWave){

		for(int i = originPoint[0] - shakeWave; i < originPoint[0] + shakeWave + 1; i++){
			for(int j = originPoint[1] - shakeWave; j < originPoint[1] + shakeWave + 1; j++){
				if(_IsBlockInBorders(j, i)){
					if(i == originPoint[0]  &&  j == originPoint[1])
						continue;
					if(blocks[j,i].activeInHierarchy && !blockScripts[j, i].isShaking){
						blockScripts[j, i].ShakeBlock(0.01f * (1f / shakeWave));
					}
				}
			}
		}
	}

}
