/*
 * Spawned sweep: on Start it plays its sound, removes bonus blocks, moves to LeftPlatform and is
 * pushed along +x with a spin. Blocks it touches break without a bonus, and bonus objects are
 * destroyed. It destroys itself past x = 3, and when disabled it completes the level if no blocks
 * remain.
 */
using UnityEngine;

public class Sweeper : MonoBehaviour {
    int speed = 120;
    public Vector3 startPosition;
    void Start()
    {
        SoundManager.PlaySweeperSound();
        BlocksManager.DeleteBonusBlocks();
        startPosition = GameObject.Find("LeftPlatform").transform.position;

        transform.position = startPosition;

        rigidbody.AddForce(new Vector3(speed, 0, 0));
        rigidbody.AddTorque(new Vector3(0, 360, 0));
    }

    void Update()
    {
        if (transform.position.x >= 3)
        {
            Destroy(gameObject);
        }
    }

    void OnDisable()
    {
        // OnDisable also runs when the object is destroyed, so the level check follows the sweep's
        // exit.
        if(GameManager.GetBlockLeft() <= 0)
        {
            GameManager.CompleteLevel();
        }
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.tag == "Block")
        {
            c.gameObject.GetComponent<BlockScript>().OnForceBreakWOBonus(transform.position);
        }
        else if (c.gameObject.tag == "Bonus")
        {
            Destroy(c.gameObject);
        }

    }
}
