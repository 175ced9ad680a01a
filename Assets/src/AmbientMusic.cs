/*
 * Drives background music through an AudioMixer. Start loops three sources and sets a fade target,
 * and Update eases the mixer's "Volume" toward that target every frame. TurnUp and TurnDown only
 * move the target. HoldOn and HoldOff choose a mixer snapshot from the mode flags; the speed,
 * golden and tap setters only store flags, which take effect at the next hold change. Location
 * music plays through the AudioSource on this object itself.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Audio;
using Object = System.Object;

public class AmbientMusic : MonoBehaviour
{
    [SerializeField] private AudioMixer mixer;
    
    [SerializeField] private float quietVolume, maxPitch;
    
    [SerializeField] private AudioSource quiet, rush, golden, tap;

    [SerializeField]
    AudioClip rushMusic, goldenAmbient, tapMusic;

    [SerializeField] private AudioClip[] locationsMusic;
    
    private bool isHold;
    private bool isSpeed = false;
    private bool isGoldenAmbient = false, isTap = false;

    private float pitchLevel = 1f;

    private float rushVolume, goldenVolume, tapVolume, commonVolume, targetVolume;

    private int backgroundsCount;

    public AudioMixerGroup group;
    
    
    void Awake()
    {
        // The rush source's inspector volume is kept as the fade rate that Update uses.
        rushVolume = rush.volume;
        rush.clip = rushMusic;
        golden.clip = goldenAmbient;
        tap.clip = tapMusic;
    }

    // Start is called before the first frame update
    void Start()
    {
        rush.Play();
        golden.Play();
        tap.Play();
        // commonVolume starts at 0, so the music fades in from the -80 dB floor up to the 0.5
        // target.
        TurnUp();
    }

    void Update()
    {
        if (targetVolume > commonVolume)
        {
            
            // The level moves by half of rushVolume per unscaled second, so a zero timeScale does
            // not stop it. With rushVolume 1, going from 0 to 0.5 takes one second. The clamp
            // stops the level at the target instead of overshooting it.
            commonVolume += rushVolume * 0.5f * Time.unscaledDeltaTime;
            commonVolume = Mathf.Clamp(commonVolume, 0f, targetVolume);
        }
        else if (targetVolume < commonVolume)
        {
            commonVolume -= rushVolume * 0.5f * Time.unscaledDeltaTime;
            commonVolume = Mathf.Clamp(commonVolume, targetVolume, 1f);
        }
        
        // Maps the fade level to decibels: each halving of commonVolume lowers the level by 6 dB,
        // from a base of -20 dB. Example: 0.5 gives -20 + (-1 × 6) = -26 dB. At 0 the log is
        // negative infinity, so the level stops at the mixer's floor of -80 dB.
        mixer.SetFloat("Volume", Mathf.Max(-80f, -20 + Mathf.Log(commonVolume, 2) * 6));
        
    }

    public void HoldOn()
    {
        isHold = true;
        UpdateMusic();
    }

    public void HoldOff()
    {
        isHold = false;
        UpdateMusic();
    }

    public void SpeedOn() => isSpeed = true;
    public void SpeedOff() => isSpeed = false;
    public void SetGoldenAmbient(bool enabled) => isGoldenAmbient = enabled;
    public void SetTap(bool enabled) => isTap = enabled;

    private void UpdateMusic()
    {
        // Priority runs hold, then speed, then golden ambient, then tap, then normal, and each
        // switch blends over 0.15 s.
        if (isHold)
            mixer.FindSnapshot("Hold").TransitionTo(0.15f);
        else
        {
            if(isSpeed)
                mixer.FindSnapshot("Speed").TransitionTo(0.15f);
            else
            {
                if (isGoldenAmbient)
                    mixer.FindSnapshot("GoldenAmbient").TransitionTo(0.15f);
                else if (isTap)
                    mixer.FindSnapshot("Tap").TransitionTo(0.15f);
                else
                    mixer.FindSnapshot("Normal").TransitionTo(0.15f);
            }
        }
    }
    
    public void TurnDown() => targetVolume = 0f;

    public void TurnUp()
    {
        targetVolume = 0.5f;
    }

    public void SetMusic(bool enabled)
    {
        // Deactivating the object also halts Update, so the fade freezes where it is.
        gameObject.SetActive(enabled);
    }

    /// <summary>
    /// Index 44 stops playback.
    /// </summary>
    public void TurnLocationMusic(int index)
    {
        if (index == 44)
        {
            GetComponent<AudioSource>().Stop();
            return;
        }
        
        
        RuntimePlatform platform = Application.platform;

        // On Android and iOS no location clip is assigned or started; other platforms index
        // locationsMusic directly.
        if (platform != RuntimePlatform.Android && platform != RuntimePlatform.IPhonePlayer)
        {
            GetComponent<AudioSource>().clip = locationsMusic[index];
            GetComponent<AudioSource>().Play();
        }
    }
}
