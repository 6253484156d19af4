/*
 * Pre-instantiates pools of block-break particles, halos, bonus effects and floating coin and
 * bonus texts, all parented under this object and left inactive. Static methods hand them out by
 * forwarding to the single instance set in Awake. Each pool is indexed by effect type and slot
 * (coin texts by slot only), and a per-pool cursor picks the next slot, deactivating it first if
 * it is still showing. On low-grade devices the halo and bonus-particle pools are never built and
 * their setters do nothing. Start builds the pools, then drops the prefab references.
 */
using UnityEngine;
using System.Collections;

public class BlockBreakEffectsHandler : MonoBehaviour 
{

    /// <summary>
    /// Set in Awake, and every static setter dereferences it. Because the pools are built in Start,
    /// no setter may be called before this component's Start has run.
    /// </summary>
    public static BlockBreakEffectsHandler instance;

    public GameObject[] blockBreakEffectPrefabs;
    /// <summary>
    /// Indexed [prefab type, slot]; the type passed to SetParticle selects the row.
    /// </summary>
    GameObject[,] blockBreakEffect;
    int particlesMax = 10;
    /// <summary>
    /// One cursor is shared by every type row, so each call advances it whichever type it uses; the
    /// halo and bonus cursors work the same way.
    /// </summary>
    int particlesCurrIndex;

    public GameObject coinText5Prefab;
    GameObject[] coinText5;
    CoinText[] coinText5Script;
    int text5Max = 15;
    int text5CurrIndex;

    public GameObject coinText10Prefab;
    GameObject[] coinText10;
    CoinText[] coinText10Script;
    int text10Max = 15;
    int text10CurrIndex;


    public GameObject[] blockBreakHaloPrefabs;
    GameObject[,] blockBreakHalo;
    int halosMax = 10;
    int halosCurrIndex;

    public GameObject[] bonusHaloPrefabs;
    GameObject[,] bonusHalo;
    int bonusHalosMax = 3;
    int bonusHalosCurrIndex;


    public GameObject[] bonusBreakParticlePrefabs;
    GameObject[,] bonusBreakParticle;
    int bonusBreakParticleMax = 3;
    int bonusBreakParticleCurrIndex;

    public GameObject[] bonusTextPrefabs;
    public GameObject[] bonusTextPrefabsTR;
    /// <summary>
    /// Parallel to bonusText, holding each instance's BonusText component so it is not looked up on
    /// every use.
    /// </summary>
    BonusText[,] bonusTextScript;
    GameObject[,] bonusText;
    int bonusTextMax = 3;
    int bonusTextCurrIndex;

    /// <summary>
    /// Polled by the completion coroutine; clearing it ends that loop after its current group of
    /// bursts.
    /// </summary>
    bool isCompleteLevelEffectsEnabled;

    public GameObject EffectHaloWhite;

    void Awake () {
        instance = this;
        // Pooled objects are spawned at this handler's own position until a setter moves them.
        defaultPos = this.transform.position;
        // Added to text positions so texts appear 0.5 units further along negative z than the
        // point given.
        defaultZ = new Vector3(0, 0, -0.5f);
	}

    Vector3 defaultPos;
    Vector3 defaultZ;
    bool isDeviceLowGrade;

	void Start () 
    {   
        // Read before _CreateParticles, which uses it to skip the optional pools.
        isDeviceLowGrade = BlocksManager.IsDeviceLowGrade();
		_CreateParticles ();
        // Must follow _CreateParticles, because the prefab references it clears are what that
        // method instantiates from.
        _ReleaseVariables();
	}



	void _CreateParticles()
    {
        //bloklarin exploze esnasindaki partikilleri olusturmasi
        blockBreakEffect = new GameObject[blockBreakEffectPrefabs.Length, particlesMax];
        for (int i = 0; i < blockBreakEffectPrefabs.Length; i++)
        {
            for (int j = 0; j < particlesMax; j++)
            {
                blockBreakEffect[i, j] = Instantiate(blockBreakEffectPrefabs[i], defaultPos, Quaternion.identity) as GameObject;
                blockBreakEffect[i, j].transform.parent = this.transform;
                blockBreakEffect[i, j].SetActive(false);
            }
        }

        //block patladiginda puan cikan texlerin olusturulmasi
        coinText5 = new GameObject[text5Max];
        coinText5Script = new CoinText[text5Max];
        for (int i = 0; i < text5Max; i++)
        {
            // Texts are spawned with a fixed rotation of (90, -180, 0) and keep it on every reuse,
            // since the setters change only position.
            coinText5[i] = Instantiate(coinText5Prefab, defaultPos, Quaternion.Euler(90, -180, 0)) as GameObject;
            coinText5Script[i] = coinText5[i].GetComponent<CoinText>();
            coinText5[i].transform.parent = this.transform;
            coinText5[i].SetActive(false);
        }

        coinText10 = new GameObject[text10Max];
        coinText10Script = new CoinText[text10Max];
        for (int i = 0; i < text10Max; i++)
        {
            coinText10[i] = Instantiate(coinText10Prefab, defaultPos, Quaternion.Euler(90, -180, 0)) as GameObject;
            coinText10Script[i] = coinText10[i].GetComponent<CoinText>();
            coinText10[i].transform.parent = this.transform;
            coinText10[i].SetActive(false);
        }

        // The halo, bonus-halo and bonus-particle arrays stay null on low-grade devices; their
        // setters check the same flag before indexing them.
        if (!isDeviceLowGrade)
        {
            //bloklarin patlama halolarinin olusturulmasi
            blockBreakHalo = new GameObject[blockBreakHaloPrefabs.Length, halosMax];
            for (int i = 0; i < blockBreakHaloPrefabs.Length; i++)
            {
                for (int j = 0; j < halosMax; j++)
                {
                    blockBreakHalo[i, j] = Instantiate(blockBreakHaloPrefabs[i], defaultPos, Quaternion.identity) as GameObject;
                    blockBreakHalo[i, j].transform.parent = this.transform;
                    blockBreakHalo[i, j].SetActive(false);
                }
            }


            //bonus bloklarin halolarinin olusturulmasi
            bonusHalo = new GameObject[bonusHaloPrefabs.Length, bonusHalosMax];
            for (int i = 0; i < bonusHaloPrefabs.Length; i++)
            {
                for (int j = 0; j < bonusHalosMax; j++)
                {
                    bonusHalo[i, j] = Instantiate(bonusHaloPrefabs[i], defaultPos, Quaternion.identity) as GameObject;
                    bonusHalo[i, j].transform.parent = this.transform;
                    bonusHalo[i, j].SetActive(false);
                }
            }

            //bonus bloklarin particlelerinin olusturulmasi
            bonusBreakParticle = new GameObject[bonusBreakParticlePrefabs.Length, bonusBreakParticleMax];
            for (int i = 0; i < bonusBreakParticlePrefabs.Length; i++)
            {
                for (int j = 0; j < bonusBreakParticleMax; j++)
                {
                    bonusBreakParticle[i, j] = Instantiate(bonusBreakParticlePrefabs[i], defaultPos, Quaternion.identity) as GameObject;
                    bonusBreakParticle[i, j].transform.parent = this.transform;
                    bonusBreakParticle[i, j].SetActive(false);
                }
            }

        }

        //bonus bloklarin textlerinin olusturulmasi
        bonusText = new GameObject[bonusTextPrefabs.Length, bonusTextMax];
        bonusTextScript = new BonusText[bonusTextPrefabs.Length, bonusTextMax];


        for (int i = 0; i < bonusTextPrefabs.Length; i++)
        {
            for (int j = 0; j < bonusTextMax; j++)
            {

                // On a Turkish system the Turkish prefab replaces the default one for the same
                // type index, so bonusTextPrefabsTR must have at least as many entries as
                // bonusTextPrefabs.
                if(Application.systemLanguage == SystemLanguage.Turkish)
                    bonusText[i, j] = Instantiate(bonusTextPrefabsTR[i], defaultPos, Quaternion.identity) as GameObject;
                else
                    bonusText[i, j] = Instantiate(bonusTextPrefabs[i], defaultPos, Quaternion.identity) as GameObject;

                bonusTextScript[i, j] = bonusText[i, j].GetComponent<BonusText>();
                bonusText[i, j].transform.parent = this.transform;
                bonusText[i, j].SetActive(false);
            }
        }

    }


    void _ReleaseVariables()
    {
        // Only the references held by this component are cleared; instances already created stay
        // in the pools.
        blockBreakEffectPrefabs = null;

        coinText5Prefab = null;
        coinText10Prefab = null;

        blockBreakHaloPrefabs = null;
        bonusHaloPrefabs = null;

        bonusBreakParticlePrefabs = null;

        bonusTextPrefabs = null;
        bonusTextPrefabsTR = null;

    }



    public static void SetParticle(int type, Vector3 pos)
    {
        instance._SetParticle(type, pos);
    }

    void _SetParticle(int type, Vector3 pos)
    {
        // Deactivating an already active slot first makes the next SetActive(true) fire the
        // effect's OnEnable again, so a reused effect restarts instead of continuing.
        if (blockBreakEffect[type, particlesCurrIndex].activeInHierarchy) blockBreakEffect[type, particlesCurrIndex].SetActive(false);
        blockBreakEffect[type, particlesCurrIndex].SetActive(true);
        blockBreakEffect[type, particlesCurrIndex].transform.position = pos;

        particlesCurrIndex++;
        if (particlesCurrIndex == particlesMax-1) particlesCurrIndex = 0;
    }



    public static void SetCoinText5(Vector3 pos , Vector3 breakedObjectPosition)
    {
        instance._SetCoinText5(pos , breakedObjectPosition);
    }

    void _SetCoinText5(Vector3 pos , Vector3 breakedObjectPosition)
    {
        // A text still on screen is told to hide itself through DisableSelf before its slot is
        // reused.
        if (coinText5[text5CurrIndex].activeInHierarchy) coinText5Script[text5CurrIndex].DisableSelf();
        coinText5[text5CurrIndex].SetActive(true);
        coinText5[text5CurrIndex].transform.position = pos + defaultZ;
        // DestroyText receives the broken block's position, which is separate from the display
        // position pos.
        coinText5Script[text5CurrIndex].DestroyText(breakedObjectPosition);

        text5CurrIndex++;
        if (text5CurrIndex == text5Max - 1) text5CurrIndex = 0;
    }

    public static void SetCoinText10(Vector3 pos, Vector3 breakedObjectPosition)
    {
        instance._SetCoinText10(pos, breakedObjectPosition);
    }

    void _SetCoinText10(Vector3 pos, Vector3 breakedObjectPosition)
    {
        if (coinText10[text10CurrIndex].activeInHierarchy) coinText10Script[text10CurrIndex].DisableSelf();
        coinText10[text10CurrIndex].SetActive(true);
        coinText10[text10CurrIndex].transform.position = pos + defaultZ;
        coinText10Script[text10CurrIndex].DestroyText(breakedObjectPosition);

        text10CurrIndex++;
        if (text10CurrIndex == text10Max - 1) text10CurrIndex = 0;
    }


    public static void SetHalo(int type, Vector3 pos)
    {
        instance._SetHalo(type, pos);
    }

    void _SetHalo(int type, Vector3 pos)
    {
        // On low-grade devices the call is ignored, because the halo pool was never created.
        if (!isDeviceLowGrade)
        {
            if (blockBreakHalo[type, halosCurrIndex].activeInHierarchy) blockBreakHalo[type, halosCurrIndex].SetActive(false);
            blockBreakHalo[type, halosCurrIndex].SetActive(true);
            blockBreakHalo[type, halosCurrIndex].transform.position = pos;

            halosCurrIndex++;
            if (halosCurrIndex == halosMax - 1) halosCurrIndex = 0;

        }
    }


    public static void SetBonushalo(int type)
    {
        instance._SetBonushalo(type);
    }

    void _SetBonushalo(int type)
    {
        if (!isDeviceLowGrade)
        {
            // Bonus halos are shown wherever they already are; no position is set.
            if (bonusHalo[type, bonusHalosCurrIndex].activeInHierarchy) bonusHalo[type, bonusHalosCurrIndex].SetActive(false);
            bonusHalo[type, bonusHalosCurrIndex].SetActive(true);

            bonusHalosCurrIndex++;
            if (bonusHalosCurrIndex == bonusHalosMax - 1) bonusHalosCurrIndex = 0;

        }
    }



    public static void SetBonusParticle(int type, Vector3 pos)
    {
        instance._SetBonusParticle(type, pos);
    }

    void _SetBonusParticle(int type, Vector3 pos)
    {
        if (!isDeviceLowGrade)
        {
            if (bonusBreakParticle[type, bonusBreakParticleCurrIndex].activeInHierarchy) bonusBreakParticle[type, bonusBreakParticleCurrIndex].SetActive(false);
            bonusBreakParticle[type, bonusBreakParticleCurrIndex].SetActive(true);
            bonusBreakParticle[type, bonusBreakParticleCurrIndex].transform.position = pos;

            bonusBreakParticleCurrIndex++;
            if (bonusBreakParticleCurrIndex == bonusBreakParticleMax - 1) bonusBreakParticleCurrIndex = 0;

        }
    }


    public static void SetBonusText(int type, Vector3 pos)
    {
        instance._SetBonusText(type, pos);
    }

    void _SetBonusText(int type, Vector3 pos)
    {

        // Deactivating first lets the text's OnEnable run again on reuse, as with the particles.
        if (bonusText[type, bonusTextCurrIndex].activeInHierarchy) bonusText[type, bonusTextCurrIndex].SetActive(false);
        bonusText[type, bonusTextCurrIndex].SetActive(true);
        bonusText[type, bonusTextCurrIndex].transform.position = pos + defaultZ;
        bonusTextScript[type, bonusTextCurrIndex].DestroyText();

        bonusTextCurrIndex++;
        if (bonusTextCurrIndex == bonusTextMax - 1) bonusTextCurrIndex = 0;
    }



    /// <summary>
    /// True starts the looping completion effects. False only clears the flag, so a running loop
    /// stops after finishing its current group of four bursts. Each true call starts another
    /// coroutine, and all of them stop once the flag is cleared.
    /// </summary>
    public static void SetCompleteLevelEffect(bool isActive)
    {
        if (isActive) instance._StartCompleteLevelEffect();
        else instance.isCompleteLevelEffectsEnabled = false;
    }

    void _StartCompleteLevelEffect()
    {
        isCompleteLevelEffectsEnabled = true;
        StartCoroutine(_SetCompleteLevelEffects());
    }


    IEnumerator _SetCompleteLevelEffects()
    {
        while (isCompleteLevelEffectsEnabled)
        {
            // Uses bonus-halo type 8, so bonusHaloPrefabs must have had at least nine entries; on
            // low-grade devices the call does nothing.
            _SetBonushalo(8);

            // Four bursts 0.3 seconds apart, so the flag is rechecked about every 1.2 seconds.
            for (int i = 0; i < 4; i++)
            {
                // A random point in a 2 by 2 square around the origin, at z = -1.
                Vector3 pos = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), -1);
                _SetParticle(0, pos);

                pos = new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-1.5f, 1.5f), -1);
                _SetBonusParticle(Random.Range(0, bonusBreakParticleMax), pos);
                // Negating mirrors the point through the origin, so the two bonus particles appear
                // on opposite sides; it also flips z from -1 to +1.
                _SetBonusParticle(Random.Range(0, bonusBreakParticleMax), -pos);

                yield return new WaitForSeconds(0.3f);
            }
        }
    }

	
	
}
