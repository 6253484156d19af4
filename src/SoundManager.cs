/*
 * Plays layered music and effects through static wrappers over the instance set in Awake. Awake
 * loads every clip from Resources; Start restores the saved mute flags, starts the three layered
 * tracks and starts the menu music. While shouldPlayingSounds is true, Update sets the beat layer
 * volume from GameManager's block-break rate and the arpeggio volume from the player's progress
 * through a jump; bass stays at full volume. SetRandomSoundSet picks the clips the layers use, and
 * the slow-motion coroutine ramps the pitch of the music and effect sources. Mute flags persist
 * through CryptoPlayerPrefsX under two keys.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;
    private AudioClip[] hitSounds;
    public AudioClip[] bonusSounds;

    private PlayerBehaviour.State playerState;
    private Vector3 playerPosition;
    private AudioClip gameOverSound;
    private AudioClip jumpSound;
    private AudioClip coinBonusSound;
    private AudioClip sweeperSound;
    private AudioClip lockedSound;

    private AudioClip[] bassAudios;
    private AudioClip[] arpeggioAudios;
    private AudioClip[] beatAudios;

    private float bassVolume;
    private float arpeggioVolume;
    private float beatVolume;

    private float playerJumpStartLoc;
    private float playerCurrentLoc;

    private int blockBreakRate;
    private bool isPlayingMenuMusic;

    private int playSet = 0;
    /// <summary>
    /// Number of layered sound sets; _LoadSounds loads this many clips per layer in Awake, so the
    /// serialized value must be set by then.
    /// </summary>
    public int soundSetAmount = 0;
    private int soundSetLastPlayed;
    /// <summary>
    /// Starts at -1, so the first SetRandomSoundSet call increments it to 0 and picks a set.
    /// </summary>
    private int playedCountSongForLevel = -1;

    /// <summary>
    /// Gates all of Update's volume logic; only _SetSounds changes it.
    /// </summary>
    private bool shouldPlayingSounds;

    private bool isSoundsMuted;
    private bool isMusicsMuted;

    private bool isSlowMoActive;

    public AudioSource bass;
    public AudioSource arpeggio;
    public AudioSource beat;
    public AudioSource hitSoundPlayer;
    public AudioSource actionSoundPlayer;
    public AudioSource menuMusic;
    public AudioSource bonusSoundPlayer;

    private float blockBreakVolume = 0.5f;
    private float jumpSoundVolume = 0.2f;
    private float menuMusicVolume;

    /// <summary>
    /// Marks that the start location was captured for the current jump.
    /// </summary>
    bool isJumpStarting;

    void Awake()
    {
        instance = this;

        _LoadSounds();
    }
    void Start()
    {
        // Both flags default to false when nothing is saved.
        isSoundsMuted = CryptoPlayerPrefsX.GetBool("IsMuted", false);
        isMusicsMuted = CryptoPlayerPrefsX.GetBool("IsMusicMuted", false);

        _SetMute(isSoundsMuted);
        _SetMusicMute(isMusicsMuted);

        // Writing the flags back straight away stores the defaults on first launch.
        _SaveMuteState();
        _SaveMusicMuteState();

        // The layered tracks and the menu music are both started here.
        _SetSounds(true);
        _SetMenuMusic(true);

    }

    private void _LoadSounds()
    {
        hitSounds = new AudioClip[10];
        // Loads hit1 to hit8 into slots 0 to 7; _PlayRandomHitSound draws only from those eight.
        for (int i = 0; i < 8; i++)
        {
            hitSounds[i] = Resources.Load("Sounds/Hit/hit" + (i + 1)) as AudioClip;
        }
        bonusSounds = new AudioClip[9];
        bassAudios = new AudioClip[soundSetAmount];
        arpeggioAudios = new AudioClip[soundSetAmount];
        beatAudios = new AudioClip[soundSetAmount];
        // Each path appends the 1-based index after a literal 0, e.g. i = 2 loads bass03, arpg03
        // and beat03.
        for (int i = 0; i < soundSetAmount; i++)
        {
            bassAudios[i] = Resources.Load("Sounds/ingame/bass0" + (i + 1)) as AudioClip;
            arpeggioAudios[i] = Resources.Load("Sounds/ingame/arpg0" + (i + 1)) as AudioClip;
            beatAudios[i] = Resources.Load("Sounds/ingame/beat0" + (i + 1)) as AudioClip;
        }
        // Bonus clips are named 0 to 8 and indexed directly by _PlayBonusSound.
        for (int i = 0; i < 9; i++)
        {
            bonusSounds[i] = Resources.Load("Sounds/Bonus/" + i) as AudioClip;
        }
        
        lockedSound = Resources.Load("Sounds/ballLocked") as AudioClip;
        sweeperSound = Resources.Load("Sounds/sweep") as AudioClip;
        gameOverSound = Resources.Load("Sounds/neon gameover") as AudioClip;
        jumpSound = Resources.Load("Sounds/jump") as AudioClip;
        coinBonusSound = Resources.Load("Sounds/neon coin") as AudioClip;
    }

    private bool isJumpSoundPlayed;
    void Update()
    {
        
        if (shouldPlayingSounds)
        {
            // State is polled every frame; the start location is captured once per jump, on its
            // first Jumped frame.
            playerState = PlayerBehaviour.getPlayerState();

            _UpdateBeatVolume();


            if (playerState == PlayerBehaviour.State.Jumped)
            {
                if (!isJumpStarting)
                {
                    playerJumpStartLoc = PlayerBehaviour.getPlayerStartJumpLocation();
                    isJumpStarting = true;
                }
                else
                {

                }
                _UpdateArpeggioVolume();
            }
            else if (playerState == PlayerBehaviour.State.NaN)
            {
                //do nothing
            }
            else
            {
                // Outside a jump the start location keeps refreshing and the arpeggio is silenced,
                // so the next jump begins from the latest value.
                playerJumpStartLoc = PlayerBehaviour.getPlayerStartJumpLocation();
                arpeggio.volume = 0;
                isJumpStarting = false;
            }
        }
    }

    public static void ResetSoundAudioClips()
    {
        instance._ResetSoundAudioClips();
    }
    private void _ResetSoundAudioClips()
    {
        bass.clip = null;
        arpeggio.clip = null;
        beat.clip = null;
    }

    public static void SetRandomSoundSet()
    {
        instance._SetRandomSoundSet();
    }
    private void _SetRandomSoundSet()
    {

        playedCountSongForLevel++;
        // The set changes on the first call and then on every fifth.
        if (playedCountSongForLevel % 5 == 0)
        {
            // Both fields start at 0, so set 0 is never picked first, and each new set always
            // differs from the one before it.
            while (playSet == soundSetLastPlayed)
            {
                playSet = Random.Range(0, soundSetAmount);
            }

            soundSetLastPlayed = playSet;
            // Resetting the count means the next change comes on the fifth call after this one.
            playedCountSongForLevel = 0;
        }

        // Clips are only assigned here; this method starts no playback.
        bass.clip = bassAudios[playSet];
        arpeggio.clip = arpeggioAudios[playSet];
        beat.clip = beatAudios[playSet];
    }

    public static void SetSounds(bool play)
    {
        instance._SetSounds(play);
    }
    private void _SetSounds(bool play)
    {
        shouldPlayingSounds = play;
        // Play resumes the paused layers, then volumes reset to bass 1 with arpeggio and beat at 0
        // until Update raises them.
        if (play)
        {
            arpeggio.Play();
            beat.Play();
            bass.Play();
            _ResetSoundVolumes();
        }
        else
        {
            arpeggio.Pause();
            beat.Pause();
            bass.Pause();
        }
    }

    public static void ForceEndSlowMoEffect()
    {
        instance._ForceEndSlowMoEffect();
    }
    private void _ForceEndSlowMoEffect()
    {
        // Restores normal pitch at once and stops any running ramp, which SlowMoEffect started by
        // name so it can be stopped by that name.
        _SetPitches(1);
        isSlowMoActive = false;
        StopCoroutine("_SlowMoEffect");
    }

    public static void SlowMoEffect(bool isActive)
    {
        // Started by name so _ForceEndSlowMoEffect can stop it with the same string.
        instance.StartCoroutine("_SlowMoEffect", isActive);
    }
    IEnumerator _SlowMoEffect(bool activate)
    {
        float pitch;


        // The ramp down runs only when not yet slow and the ramp up only when slow, so repeated
        // calls with the same flag do nothing.
        if (activate && !isSlowMoActive)
        {
            isSlowMoActive = true;

            // Eleven steps 0.1 s apart lerp the pitch from 1 to 0.5, e.g. step 4 gives 0.8; the
            // whole ramp takes about 1.1 s.
            for (int i = 0; i <= 10; i++)
            {
                pitch = Mathf.Lerp(1, 0.5f, i / 10f);
                _SetPitches(pitch);
                yield return new WaitForSeconds(0.1f);
            }

            // Once the ramp reaches 0.5, the pitch drops straight to 0.33.
            _SetPitches(0.33f);
        }
        else if(!activate && isSlowMoActive)
        {
            // The ramp up starts from 0.5 rather than 0.33, so the pitch jumps before rising to 1.
            for (int i = 0; i <= 10; i++)
            {
                pitch = Mathf.Lerp(0.5f, 1, i / 10f);
                _SetPitches(pitch);
                yield return new WaitForSeconds(0.1f);
            }
            _SetPitches(1);
            // The flag clears only after the ramp ends, so an activation that arrives during the
            // ramp up is ignored.
            isSlowMoActive = false;
            
        }
    }

    /// <summary>
    /// Applies to the three layers and to the hit and action players; menuMusic and
    /// bonusSoundPlayer keep their pitch.
    /// </summary>
    private void _SetPitches(float pitch)
    {
        bass.pitch = pitch;
        arpeggio.pitch = pitch;
        beat.pitch = pitch;
        hitSoundPlayer.pitch = pitch;
        actionSoundPlayer.pitch = pitch;
    }
    private void _ResetSoundVolumes()
    {
        bass.volume = 1f;
        arpeggio.volume = 0f;
        beat.volume = 0f;
    }

    public static void SetMenuMusic(bool shouldPlay)
    {
        instance._SetMenuMusic(shouldPlay); 
    }
    private void _SetMenuMusic(bool shouldPlay)
    {
        // Play is called only when switching from off to on, so repeated true calls don't restart
        // the track; false always stops it.
        if(shouldPlay && !isPlayingMenuMusic)
        {
            menuMusic.Play();
            isPlayingMenuMusic = true;
        }
        else if(shouldPlay && isPlayingMenuMusic)
        {

        }
        else
        {
            menuMusic.Stop();
            isPlayingMenuMusic = false;
        }

    }

    public static void UpdateBeatVolume()
    {
        instance._UpdateBeatVolume();
    }

    private void _UpdateBeatVolume()
    {
        blockBreakRate = GameManager.GetBlockBreakRate();

        if (blockBreakRate >= 0)
        {
            // The rate maps to volume in tenths, e.g. a rate of 4 gives 0.4.
            beatVolume = blockBreakRate / 10f;

            Mathf.Clamp(beatVolume, 0f, 1f);
            beat.volume = beatVolume;
        }
        else
        {
            // A negative rate is expected in the menu, so it is logged only in other states.
            if (GameStateManager.GetGameState() != GameStateManager.State.menu)
            {
                Debug.LogError("Error on _UpdateBeatVolume, blockBreakRate =  " + blockBreakRate);
            }
        }

    }

    private void _UpdateArpeggioVolume()
    {
        // A positive start location is needed because the ratio below divides by it.
        if (playerJumpStartLoc > 0)
        {
            playerPosition = PlayerBehaviour.getPlayerPosition();
            playerCurrentLoc = Mathf.Pow(playerPosition.x, 2) + Mathf.Pow(playerPosition.y, 2);

            // Volume falls from 1.5 at ratio 0 to 0.2 at ratio 1, and Lerp clamps the ratio; e.g.
            // a current value of 2 against a start of 4 gives 0.85.
            arpeggioVolume = Mathf.Lerp(1.5f, 0.2f, (playerCurrentLoc / playerJumpStartLoc));

            if (arpeggioVolume < 0)
            {
                arpeggioVolume *= (-1);
            }

            Mathf.Clamp(arpeggioVolume, 0f, 1f);
            arpeggio.volume = arpeggioVolume;
        }
        else
        {
            if (GameStateManager.GetGameState() != GameStateManager.State.menu)
            {
                Debug.LogError("Error on _UpdateArpeggioVolume, playerJumpStartLoc =  " + playerJumpStartLoc);
            }
        }
    }

    public static void SetMusicMute(bool isMuted)
    {
        instance._SetMusicMute(isMuted);
    }
    private void _SetMusicMute(bool isMuted)
    {
        // Music mute covers the three layers and the menu music; the new flag is saved at once.
        isMusicsMuted = isMuted;
        bass.mute = isMusicsMuted;
        arpeggio.mute = isMusicsMuted;
        beat.mute = isMusicsMuted;
        menuMusic.mute = isMusicsMuted;
        _SaveMusicMuteState();
    }

    public static void SetMute(bool isMuted)
    {
        instance._SetMute(isMuted);
    }
    private void _SetMute(bool isMuted)
    {
        // Effect mute covers only hitSoundPlayer and actionSoundPlayer; the bonus play methods
        // check isSoundsMuted themselves.
        isSoundsMuted = isMuted;
        hitSoundPlayer.mute = isSoundsMuted;
        actionSoundPlayer.mute = isSoundsMuted;
        _SaveMuteState();
    }

    public static bool ReadMusicMuteState()
    {
        return instance._ReadMusicMuteState();
    }
    private bool _ReadMusicMuteState()
    {
        // Refreshes the cached flag from storage as well as returning it.
        isMusicsMuted = CryptoPlayerPrefsX.GetBool("IsMusicMuted");
        return isMusicsMuted;
    }
    public static void SaveMusicMuteState()
    {
        instance._SaveMusicMuteState();
    }
    private void _SaveMusicMuteState()
    {
        CryptoPlayerPrefsX.SetBool("IsMusicMuted", isMusicsMuted);
    }

    public static bool ReadMuteState()
    {
        return instance._ReadMuteState();
    }
    private bool _ReadMuteState()
    {
        isSoundsMuted = CryptoPlayerPrefsX.GetBool("IsMuted");
        return isSoundsMuted;
    }
    public static void SaveMuteState()
    {
        instance._SaveMuteState();
    }
    private void _SaveMuteState()
    {
        CryptoPlayerPrefsX.SetBool("IsMuted", isSoundsMuted);
    }

    public static void PlayCoinBonusSound()
    {
        instance._PlayCoinBonusSound();
    }
    private void _PlayCoinBonusSound()
    {
        // Each effect method skips playback while effects are muted; the coin sound goes through
        // hitSoundPlayer.
        if (!isSoundsMuted)
        {
            hitSoundPlayer.PlayOneShot(coinBonusSound, 1f);
        }
    }

    public static void PlaySweeperSound()
    {
        instance._PlaySweeperSound();
    }
    private void _PlaySweeperSound()
    {
        if (!isSoundsMuted)
        {
            bonusSoundPlayer.PlayOneShot(sweeperSound, 1f);
        }
    }

    public static void PlayLockedSound()
    {
        instance._PlayLockedSound();
    }
    private void _PlayLockedSound()
    {
        if (!isSoundsMuted)
        {
            bonusSoundPlayer.PlayOneShot(lockedSound, 1f);
        }
    }

    public static void PlayBonusSound(int index)
    {
        instance._PlayBonusSound(index);
    }
    private void _PlayBonusSound(int index)
    {
        if (!isSoundsMuted)
        {
            // The index must be 0 to 8 to match the loaded bonus clips.
            bonusSoundPlayer.PlayOneShot(bonusSounds[index]);
        }
    }

    public static void PlayRandomHitSound()
    {
        instance._PlayRandomHitSound();
    }
    private void _PlayRandomHitSound()
    {
        if (!isSoundsMuted)
        {
            // Integer Random.Range excludes its maximum, so one of the eight loaded hit clips
            // plays at 0.5 volume.
            hitSoundPlayer.PlayOneShot(hitSounds[Random.Range(0, 8)], blockBreakVolume);
        }
    }

    public static void PlayJumpSound()
    {
        instance._PlayJumpSound();
    }
    private void _PlayJumpSound()
    {
        if (!isSoundsMuted)
        {
            actionSoundPlayer.PlayOneShot(jumpSound, jumpSoundVolume);
        }
    }

    public static void PlayGameOverSound()
    {
        instance._PlayGameOverSound();
    }
    private void _PlayGameOverSound()
    {
        // The layers are silenced by volume, not paused, and the game-over clip plays without
        // checking isSoundsMuted.
        bass.volume = 0;
        arpeggio.volume = 0;
        beat.volume = 0;

        actionSoundPlayer.PlayOneShot(gameOverSound);
    }


}
