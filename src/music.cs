/*
 * Stores music volume in PlayerPrefs under "musicVolume". Start saves 1 when nothing is stored and
 * loads the value into the slider. HoldVolume and Volume set the mixer in decibels and save.
 * AdjustVolume sets the global listener volume from the slider and saves.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class music : MonoBehaviour
{
   public AudioMixer audioMixer;
   public AudioMixerGroup Music;
   public Slider volumeSlider;
 
    //If there is no savefile then the volume will equate to 1
    void Start()
    {
        if(!PlayerPrefs.HasKey("musicVolume"))
       {
           PlayerPrefs.SetFloat("musicVolume",1);
       }
        Load();
    }


   public void HoldVolume(float sliderValue)
{
    // 20·log10 turns the slider's linear value into decibels: 1 gives 0 dB, 0.5 about -6 dB and
    // 0.1 gives -20 dB.
    audioMixer.SetFloat("musicVolume", Mathf.Log10(sliderValue) * 20f); 
    

    

    PlayerPrefs.SetFloat("musicVolume", sliderValue);
}

public void Volume( float sliderValue)
{
    audioMixer.SetFloat("musicVolume",Mathf.Log10(sliderValue) * 20f);
    PlayerPrefs.SetFloat("musicVolume",sliderValue);
}


    //Volume control
    public void AdjustVolume()
    {
        AudioListener.volume = volumeSlider.value;
        Save();
    }

    //Loads save file
    private void Load()
    {
        volumeSlider.value = PlayerPrefs.GetFloat("musicVolume");
    }

    //Save file
    private void Save()
    {
        PlayerPrefs.SetFloat("musicVolume",volumeSlider.value);
    }
    
}
