/*
 * Drives the settings panel. Start fills resolutionDropdown from Screen.resolutions and preselects
 * the current one, and the public setters apply resolution, mixer volume, quality level and
 * fullscreen choices.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class SettingsMenu : MonoBehaviour {

    public AudioMixer soundsAudio;
    public AudioMixer radioAudio;
    public Dropdown resolutionDropdown;

    Resolution[] resolutions;

    void Start()
    {
        resolutions = Screen.resolutions;

        resolutionDropdown.ClearOptions();

        List<string> options = new List<string>();

        int currentResolutionIndex = 0;
        // Several entries can share a size at different refresh rates, so the last match wins;
        // index 0 stays selected if none match.
        for (int i = 0; i < resolutions.Length; i++)
        {
            string option = resolutions[i].width + " x " + resolutions[i].height + " " + resolutions[i].refreshRate + "Hz";
            options.Add(option);

            if(resolutions[i].width == Screen.currentResolution.width)
            {
                if(resolutions[i].height == Screen.currentResolution.height)
                {
                    currentResolutionIndex = i;
                }
            }
        }
        resolutionDropdown.AddOptions(options);
        resolutionDropdown.value = currentResolutionIndex;
        resolutionDropdown.RefreshShownValue();

    }



	public void SetResolution(int resolutionIndex)
    {
        // The dropdown index maps straight into resolutions, so the option list must be built in
        // the same order as in Start. The current fullscreen state is kept.
        Resolution resolution = resolutions[resolutionIndex];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }


	public void SetSoundsVolume (float soundsVolume)
    {
        // Sets the mixer parameter exposed under this name; SetFloat returns false if no parameter
        // is exposed under it.
        soundsAudio.SetFloat("soundsAudio", soundsVolume);
    }

    public void SetRadioVolume(float radioVolume)
    {
        radioAudio.SetFloat("radioAudio", radioVolume);
    }

    public void SetQuality (int qualityIndex)
    {
        QualitySettings.SetQualityLevel(qualityIndex);
    }

    public void SetFullscreen (bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
    }
   

}
