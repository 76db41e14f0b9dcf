/*
 * Saves a sound-effects slider under the Sounds preference key, defaulting to 1 on the first run,
 * and applies its value to the global listener or to a mixer parameter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class soundeffects : MonoBehaviour
{
    public AudioMixer audioMixer;
    public AudioMixerGroup SFX;
    public Slider sfxSlider;

    void Start()
    {
        if (!PlayerPrefs.HasKey("Sounds"))
        {
            // If we haven't used PlayerPrefs, then set sound volume to max.
            PlayerPrefs.SetFloat("Sounds", 1);
        }
        Load();
    }

    public void HoldVolume(float sliderValue)
    {
        // Converts the linear slider value to decibels: 1 gives 0 dB, 0.5 gives about -6 dB, and 0
        // gives negative infinity.
        audioMixer.SetFloat("Sounds", Mathf.Log10(sliderValue) * 20);
        PlayerPrefs.SetFloat("Sounds", sliderValue);
    }

    public void AdjustVolume()
    {
        AudioListener.volume = sfxSlider.value;
        Save();
    }

    private void Load()
    {
        sfxSlider.value = PlayerPrefs.GetFloat("Sounds");
    }

    private void Save()
    {
        PlayerPrefs.SetFloat("Sounds", sfxSlider.value);
    }
}
