/*
 * Settings window for sound effects and music, each with an on/off toggle and a volume slider.
 * OnShow loads the four values from LocalStorage, defaulting to on and full volume. While the
 * window is open, OnUpdate applies the music toggle and slider every frame, so music changes are
 * heard at once. Only the OK button writes the values back; closing through the shelter leaves the
 * stored records unchanged.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 设置界面
/// </summary>
public class SettingPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;
    private GameObject UITweenContainer_;
    // 设置
    private UISlider AudioSlider_;
    private UIToggle AudioToggle_;
    private UISlider MusicSlider_;
    private UIToggle MusicToggle_;

    private GameObject BtnLanguage_;
    private GameObject BtnOk_;
    /// <summary>
    /// Clicking it closes the window without saving, and it is also registered for the guide.
    /// </summary>
    private GameObject Shelter_;
    
    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        UITweenContainer_ = CenterAnchor_.transform.FindChild("BG").gameObject;

        AudioSlider_ = UITweenContainer_.transform.FindChild("AudioSlider").GetComponent<UISlider>();
        AudioToggle_ = AudioSlider_.transform.FindChild("Toggle").GetComponent<UIToggle>();
        MusicSlider_ = UITweenContainer_.transform.FindChild("MusicSlider").GetComponent<UISlider>();
        MusicToggle_ = MusicSlider_.transform.FindChild("Toggle").GetComponent<UIToggle>();
        BtnLanguage_ = CenterAnchor_.transform.FindChild("BG/BtnsContainer/LanguageButton").gameObject;
        BtnOk_ = CenterAnchor_.transform.FindChild("BG/BtnsContainer/OkButton").gameObject;
        Shelter_ = CenterAnchor_.transform.FindChild("Shelter").gameObject;

        UIEventListener.Get(BtnLanguage_).onClick = OnClickLanguage;
        UIEventListener.Get(BtnOk_).onClick = OnClickOk;
        UIEventListener.Get(Shelter_).onClick = OnClickClose;
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_SettingPanel, Shelter_);
    }

    private void OnClickLanguage(GameObject go)
    {

    }

    private void OnClickOk(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        SaveAudioAndMusic();
        UIManager.OnCloseWindow<SettingPanel>();
    }

    private void OnClickClose(GameObject go)
    {
        UIManager.OnCloseWindow<SettingPanel>();
    }

    private void SaveAudioAndMusic()
    {
        // Toggles are stored as "1" or "0" and sliders as float strings, the formats
        // UpdateAudioAndMusicUI parses back.
        LocalStorage.Instance.SaveRecord("Audio", AudioToggle_.value ? "1" : "0");
        LocalStorage.Instance.SaveRecord("Music", MusicToggle_.value ? "1" : "0");
        LocalStorage.Instance.SaveRecord("AudioVolume", AudioSlider_.value.ToString());
        LocalStorage.Instance.SaveRecord("MusicVolume", MusicSlider_.value.ToString());
    }
    protected override void OnUpdate()
    {
        // Music follows the controls, not storage, every frame. The sound effect controls are not
        // applied here.
        UIGlobal.PlayMusic(MusicToggle_.value);
        UIGlobal.SetUISoundVolume("BGMusicVolume", MusicSlider_.value);
    }

    protected override IEnumerator OnStart()
    {
        PlayUIOpenTween();
        yield break;
    }

    private void PlayUIOpenTween()
    {
        // Starts from zero scale and grows to full size over 0.3 seconds.
        UITweenContainer_.transform.localScale = Vector3.zero;
        iTween.ScaleTo(UITweenContainer_, iTween.Hash("scale", Vector3.one,
                                                      "time", 0.3f,
                                                      "easytype", iTween.EaseType.easeInOutQuad));
    }

    protected override void OnBeginDestroy()
    {

    }

    protected override void OnShow(params object[] args)
    {
        UpdateAudioAndMusicUI();
    }

    private void UpdateAudioAndMusicUI()
    {
        string audioStatus = LocalStorage.Instance.LoadRecord("Audio");
        // A missing or empty record means on; otherwise any nonzero integer reads as on, and text
        // that is not an integer makes int.Parse throw.
        if (string.IsNullOrEmpty(audioStatus))
        {
            AudioToggle_.value = true;
        }
        else
        {
            AudioToggle_.value = int.Parse(audioStatus) == 0 ? false : true;
        }

        string audioVolceme = LocalStorage.Instance.LoadRecord("AudioVolume");
        if (string.IsNullOrEmpty(audioVolceme))
        {
            // Volume defaults to 1, the top of the slider's 0-1 range.
            AudioSlider_.value = 1;
        }
        else
        {
            AudioSlider_.value = float.Parse(audioVolceme);
        }

        string musicStatus = LocalStorage.Instance.LoadRecord("Music");
        if (string.IsNullOrEmpty(musicStatus))
        {
            MusicToggle_.value = true;
        }
        else
        {
            MusicToggle_.value = int.Parse(musicStatus) == 0 ? false : true;
        }

        string musicVolume = LocalStorage.Instance.LoadRecord("MusicVolume");
        if (string.IsNullOrEmpty(musicVolume))
        {
            MusicSlider_.value = 1;
        }
        else
        {
            MusicSlider_.value = float.Parse(musicVolume);
        }
    }

    protected override void OnReShow()
    {

    }

    protected override void OnClose() { }
    protected override void OnRegEvent() { }
    protected override void OnUnregEvent() { }
}
