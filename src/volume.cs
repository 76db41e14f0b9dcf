/*
 * Sets the music and SFX mixer levels in decibels from slider values and saves each under its own
 * key; the musicVolume key is shared with soundChanger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
public class volume : MonoBehaviour
{
    public AudioMixer audioMixer;
    public AudioMixerGroup Music;
    public Slider slider;

    void Start()
    {
        // A missing key yields 0.75, which is roughly -2.5 dB once converted.
        slider.value = PlayerPrefs.GetFloat("musicVolume", 0.75f);
    }

    public void HoldVolume(float sliderValue)
    {
        audioMixer.SetFloat("musicVolume", Mathf.Log10(sliderValue) * 20);
        PlayerPrefs.SetFloat("musicVolume", sliderValue);
    }

    public void Volume(float sliderValue)
    {
        audioMixer.SetFloat("SFX", Mathf.Log10(sliderValue) * 20);
        PlayerPrefs.SetFloat("SFX", sliderValue);
    }
}
