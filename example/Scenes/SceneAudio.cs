// The audio settings scene (<C>SceneAudio) as its scene file holds it: a label and a slider a volume, the back button, focus links.
using UnityEngine;

public static partial class Scenes
{
    public static void SceneAudio()
    {
        // The three label and slider pairs sit under the SceneAudio object. Each slider covers 0
        // to 100 and starts at 0.
        SceneAudio audio = Build.Add<SceneAudio>("SceneAudio");
        audio.selectedColor = Color.yellow;
        audio.textMusicSourceVolume = Build.Text("TextLabelMusicVolume", "", audio.gameObject);
        audio.textSoundSourceVolume = Build.Text("TextLabelSFXVolume", "", audio.gameObject);
        audio.textAmbienceSourceVolume = Build.Text("TextLabelAmbienceVolume", "", audio.gameObject);
        audio.sliderMusicSourceVolume = Build.Slider("SliderMusicVolume", audio.gameObject, 0, 100, 0);
        audio.sliderSoundSourceVolume = Build.Slider("SliderSFXVolume", audio.gameObject, 0, 100, 0);
        audio.sliderAmbienceSourceVolume = Build.Slider("SliderAmbienceVolume", audio.gameObject, 0, 100, 0);
        // Focus runs as a vertical chain: music, sound, ambience, back. The first becomes
        // focusedBtn, each next one is linked below the previous, and the chain does not wrap.
        SceneAudioUIElement previous = null;
        foreach (UnityEngine.UI.Selectable s in new UnityEngine.UI.Selectable[] { audio.sliderMusicSourceVolume, audio.sliderSoundSourceVolume,
            audio.sliderAmbienceSourceVolume, Build.Button("BtnBack", audio.gameObject, audio.BtnBack) })
        {
            // The new value is ignored; OnSliderValueChanged is called without it.
            if (s is UnityEngine.UI.Slider slider) slider.onValueChanged.AddListener(v => audio.OnSliderValueChanged());
            SceneAudioUIElement element = s.gameObject.AddComponent<SceneAudioUIElement>();
            if (previous == null) audio.focusedBtn = element;
            else { previous.down = element; element.up = previous; }
            previous = element;
        }
    }
}
