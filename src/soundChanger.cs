/*
 * Keeps a music volume slider in step with the saved musicVolume preference, writing 1 on the
 * first run. Slider changes are applied to the global listener volume and saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundChanger : MonoBehaviour
{
    [SerializeField] private Slider volumeSlider;

    private void Start()
    {
        if(!PlayerPrefs.HasKey("musicVolume"))
        {
            // If we haven't used PlayerPrefs, then set music volume to max.
            PlayerPrefs.SetFloat("musicVolume", 1);
        }
        Load();
    }
    public void AdjustVolume()
    {
        AudioListener.volume = volumeSlider.value;
        Save();
    }

    private void Load()
    {
        volumeSlider.value = PlayerPrefs.GetFloat("musicVolume");
    }

    private void Save()
    {
        PlayerPrefs.SetFloat("musicVolume", volumeSlider.value);
    }
}
