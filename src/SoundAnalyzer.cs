/*
 * Broadcasts a static TimeTick event on a coroutine rhythm and runs a timed slow-motion mode.
 * Start sets the tick period to timeTickInterval and the slow-mo period to twice that, then loops
 * _TriggerTimeTick, which fires TimeTick and waits whichever period slowMoActive selects.
 * ActivateSlowMo and DisableSlowMo are static entry points through the instance set in Awake. They
 * drive SlowMoEffect, which switches SoundManager's pitch ramp and the player's bonusTimeEffect
 * object on and off. Slow motion lasts slowMoTime seconds, and each activation during it adds one
 * more wait.
 */
using UnityEngine;
using System.Collections;

public class SoundAnalyzer : MonoBehaviour {

    /// <summary>
    /// Set in Awake; the static slow-mo methods go through it, so they need an awake SoundAnalyzer
    /// in the scene.
    /// </summary>
    public static SoundAnalyzer instance;

    public delegate void TimeTickEvent();
    public static event TimeTickEvent TimeTick;

	public AudioSource aSource;
	public float[] samples = new float[64];
	public int indexMax;
	public int indexMin;
    public float peak;
	float sumOfValue;
	public FFTWindow fftmode = FFTWindow.BlackmanHarris;
	public float timeLimit = 0.01f;

    int checkPeakRate = 10;
    int checkPeakRateCurrent;
    float peakPeriodAverage;
    float timeTickInterval = 1f;
    float peakLastTime;
    float timeAtTick;

    int slowMoTime = 7;
    /// <summary>
    /// True from the start of SlowMoEffect until it finishes or DisableSlowMo runs;
    /// _TriggerTimeTick reads it to choose the slower period.
    /// </summary>
    bool slowMoActive;
    /// <summary>
    /// Re-armed by each activation during slow motion; SlowMoEffect clears it before each wait and
    /// stops looping when it is still false afterwards.
    /// </summary>
    bool isInSlowMo;
    float peakPeriodSlowMo;

	// Use this for initialization
	void Awake () {
        instance = this;
	}
	void Start () {
        checkPeakRateCurrent = 0;
        if(checkPeakRate != 0)
        {
        }


        checkPeakRate = 10;
        peakPeriodAverage = 0;
        peakLastTime = 0;

        // The tick period starts at 1 s and the slow-mo period at 2 s, halving the tick rate while
        // slow motion is active.
        peakPeriodAverage = timeTickInterval;
        peakPeriodSlowMo = peakPeriodAverage * 2;
        StartCoroutine(_TriggerTimeTick());
	}

	// Update is called once per frame
    void Update()
    {
	}

    /// <summary>
    /// Nothing calls it. It would add each gap between spectrum peaks to
    /// peakPeriodAverage without dividing by a count.
    /// </summary>
    void SoundAnalyzerUpdate()
    {
        aSource.GetSpectrumData(samples, 0, fftmode);

        sumOfValue = 0f;
        for (int index = indexMin; index < indexMax; index++)
        {
            sumOfValue = sumOfValue + samples[index];
        }

        if (sumOfValue > peak && timeAtTick + timeLimit < Time.time)
        {
            timeAtTick = Time.time;
            if (peakLastTime > 0)
            {
                peakPeriodAverage += timeAtTick - peakLastTime;
                checkPeakRateCurrent++;
            }
            peakLastTime = Time.time;
            TriggerTimeTick();
        }

    }

    IEnumerator _TriggerTimeTick()
    {
        while (true)
        {
            TriggerTimeTick();
            // The flag is read once per tick, so a change only takes effect after the current wait
            // ends, up to one full period later.
            if(slowMoActive)
            {
                yield return new WaitForSeconds(peakPeriodSlowMo);
            }
            else
            {
                yield return new WaitForSeconds(peakPeriodAverage);
            }
            
        }
    }

    public static void DisableSlowMo()
    {
        instance._DisableSlowMo();
    }
    private void _DisableSlowMo()
    {
        // Stops the coroutine by its string name, which works because _ActivateSlowMo started it
        // with the same string.
        instance.StopCoroutine("SlowMoEffect");
        isInSlowMo = false;
        slowMoActive = false;
        SoundManager.ForceEndSlowMoEffect();

        PlayerBehaviour.instance.bonusTimeEffect.SetActive(false);
    }

    public static void ActivateSlowMo()
    {
        instance._ActivateSlowMo();
    }

    private void _ActivateSlowMo()
    {
        // The first activation starts the timer; later ones only set isInSlowMo, so the running
        // loop waits another slowMoTime.
        if (!slowMoActive)
        {
            StartCoroutine("SlowMoEffect");
        }
        else
        {
            isInSlowMo = true;
        }
    }

    IEnumerator SlowMoEffect()
    {
        isInSlowMo = true;
        slowMoActive = true;
        SoundManager.SlowMoEffect(true);

        PlayerBehaviour.instance.bonusTimeEffect.SetActive(true);

        // Example: activation at t = 0 waits until t = 7; a second activation at t = 3 sets
        // isInSlowMo, so the loop runs once more and slow motion ends at t = 14.
        while (isInSlowMo)
        {
            isInSlowMo = false;
            yield return new WaitForSeconds(slowMoTime);
        }
        if (slowMoActive)
        {
            slowMoActive = false;
            SoundManager.SlowMoEffect(false);
            PlayerBehaviour.instance.bonusTimeEffect.SetActive(false);
        }
        
    }

    public static void TriggerTimeTick()
    {
        // Invoking a C# event with no subscribers would throw, hence the null check.
        if (TimeTick != null)
        {
            TimeTick();
        }
    }
}
