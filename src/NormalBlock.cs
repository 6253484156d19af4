/*
 * BlockScript subclass that adds only destroying its object when the application quits.
 */
using UnityEngine;

public class NormalBlock : BlockScript {
	
	void start(){
		blockType = Type.NormalBlock;
	}

	void OnApplicationQuit(){
		Destroy(gameObject);
	}

}
