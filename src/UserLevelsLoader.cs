/*
 * Loads two folders of user-level sprites from Resources once in Awake and joins them into one
 * array, Set1 first. A static accessor then serves them by index through the instance set in
 * Awake.
 */
using UnityEngine;

public class UserLevelsLoader : MonoBehaviour
{
    private Sprite[] userlevelspritesSet1;
    private Sprite[] userlevelspritesSet2;
    private Sprite[] userlevelsprites;
    private int totalSprites;

    public static UserLevelsLoader instance;

    void Awake()
    {
        instance = this;

        userlevelspritesSet1 = Resources.LoadAll<Sprite>("UserLevelSprites/Set1/");
        userlevelspritesSet2 = Resources.LoadAll<Sprite>("UserLevelSprites/Set2/");

        totalSprites = userlevelspritesSet1.Length + userlevelspritesSet2.Length;
        userlevelsprites = new Sprite[totalSprites];

        for( int i=0; i< userlevelspritesSet1.Length; i++ )
        {
            userlevelsprites[i] = userlevelspritesSet1[i];
        }

        // Example: with 5 sprites in Set1 and 3 in Set2, indices 5 to 7 take Set2 entries 0 to 2.
        for( int i=userlevelspritesSet1.Length; i< totalSprites ; i++)
        {
            userlevelsprites[i] = userlevelspritesSet2[ i- userlevelspritesSet1.Length ];
        }

        userlevelspritesSet1=null;
        userlevelspritesSet2=null;
    }

    public static Sprite GetUserLevel(int id)
    {
        return instance._GetUserLevel(id);
    }

    Sprite _GetUserLevel(int id)
    {
        // Ids at or above the total count return null instead of throwing.
        if (id < totalSprites) return userlevelsprites[id];
        else return null;
    }

}
