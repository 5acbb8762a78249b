/*
 * Static UI helpers sit on one persistent MonoBehaviour. They create NGUI prefabs loaded through
 * AssetBundleResources, swap sprites across a list of atlases, place particle effects, tint sprite
 * trees, run a typewriter coroutine and save a camera screenshot. Audio takes one of two paths:
 * names in MusicList_ count as music and use one shared background AudioSource, and every other
 * sound gets a temporary one-shot object that is tracked by name. The on/off switches and volumes
 * are read from LocalStorage records on every play. Effects shown over the UI go through a
 * separate effect camera that is rebuilt on each level load, so effect placement depends on a
 * level having loaded first.
 */
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System;
using UnityEngine;

public class UIGlobal : MonoBehaviour
{

	/// <summary>
	/// Set in Awake. The static SetSprite calls through it, so this component must have awoken
	/// before any sprite is set.
	/// </summary>
	public static UIGlobal Instance { get; private set; }

	/// <summary>
	/// This is the shared source for music, added to this object in Awake. Every music call, pause
	/// and background volume change acts on it.
	/// </summary>
	public static AudioSource AudioSourceBackground_;

    /// <summary>
    /// InitOtherCamera builds this after each level load, destroying the old one first. It stays
    /// null until the first load, and PlayUIEffect and UIPosToEffectPos call GetComponent on it.
    /// </summary>
    private static GameObject EffectCamera = null;
    /// <summary>
    /// CheckIsMusic matches these names exactly. A listed name follows the Music switch and plays
    /// on the background source. Any other name is treated as a sound effect.
    /// </summary>
    private static string[] MusicList_ = { "Goal_Oriented_060_sec_mp3", 
                                           "Marching_Orders_060_sec_mp3", 
                                           "LoadingBG" }; 
    /// <summary>
    /// CheckSprite searches these atlases in order and skips null entries. The first atlas that
    /// holds a sprite name wins.
    /// </summary>
    private List<UIAtlas> AtlastList_ = new List<UIAtlas>();

    public static bool IsNewPlayer = false;
    /// <summary>
    /// Holds the latest one-shot AudioSource for each sound name. Replaying a name overwrites its
    /// entry, so StopAudioSource can only stop the most recent instance.
    /// </summary>
    private static Dictionary<string, AudioSource> AudioDict_ = new Dictionary<string, AudioSource>();



	void Awake()
	{
		Instance = this;

        AudioSourceBackground_ = gameObject.AddComponent<AudioSource>();
        // Background music starts as soon as the component wakes, but PlayUISound still applies
        // the stored Music switch.
        PlayUISound("Goal_Oriented_060_sec_mp3", true);
    }

	// Use this for initialization
	void Start()
	{
        // Keeps this object alive across scene loads, and with it the background source it
        // carries.
        DontDestroyOnLoad(this);
    }

	// Update is called once per frame
	void Update()
	{
	}

    void OnDestroy()
    {

    }

    public static GameObject GetUIEffectCamera()
    {
        return EffectCamera;
    }

	public static GameObject GetUITemplate(string uiName)
	{
        return AssetBundleResources.Instance.GetLocalUIAsset(uiName) as GameObject;
	}

	public static GameObject CreateUI(string uiName, GameObject attachParent = null)
	{
		var go = GetUITemplate(uiName);
        if (go == null)
        {
            return go;
        }

		// NGUITools.AddChild instantiates the template under attachParent. The copy is renamed to
		// uiName, and UIManager later finds windows by that name. A missing template returns null
		// and nothing is created.
		var resultObject = NGUITools.AddChild(attachParent, go);
        resultObject.name = uiName;
		return resultObject;
	}

	public static void ClearChild(GameObject go)
	{
		if (!go) return;

		// Children are collected first because detaching empties the hierarchy and would shift the
		// GetChild indices.
		var itemList = new List<GameObject>();
		for (int i = 0; i < go.transform.childCount; ++i)
		{
			itemList.Add(go.transform.GetChild(i).gameObject);
		}

		// After detaching, childCount reads zero at once, even though Unity finishes destroying
		// the objects at the end of the frame.
		go.transform.DetachChildren();

		for (int i = itemList.Count - 1; i >= 0; --i)
		{
			NGUITools.Destroy(itemList[i]);
			itemList.RemoveAt(i);
		}
	}

	public static void SetSprite(UISprite sprite, string spriteName, bool bReset = false)
	{
        Instance.CheckSprite(sprite, spriteName, bReset);
	}

    void CheckSprite(UISprite sprite, string spriteName, bool bReset)
    {
        if (sprite == null)
        {
            return;
        }

        // A null or empty name clears and hides the sprite instead of leaving the old image
        // showing.
        if (string.IsNullOrEmpty(spriteName))
        {
            sprite.spriteName = string.Empty;
            sprite.enabled = false;
            return;
        }

        UIAtlas atlas = null;
        UISpriteData sd = null;
        for (int i = 0; i < AtlastList_.Count; i++)
        {
            atlas = AtlastList_[i];
            if (atlas == null)
            {
                continue;
            }

            sd = atlas.GetSprite(spriteName);
            if (sd != null)
            {
                break;
            }
        }

        // Reached when no atlas held the name, including when the list is empty. The sprite is
        // then cleared and hidden in the same way.
        if (sd == null)
        {
			sprite.spriteName = string.Empty;
			sprite.enabled = false;
			return;
        }

        sprite.atlas = atlas;
		sprite.spriteName = spriteName;
        sprite.enabled = true;
        // With bReset the widget takes the sprite's native pixel size from the atlas. Otherwise it
        // keeps its current width and height.
        if (bReset && atlas)
        {
        	sprite.width = atlas.GetSprite(spriteName).width;
        	sprite.height = atlas.GetSprite(spriteName).height;
        }
    }

    public static GameObject PlayUIEffect(string effName, Vector3 uiPosition)
    {
        if (effName == null || effName.Length == 0)
        {
            return null;
        }

        GameObject prefab = AssetBundleResources.Instance.GetEffect(effName);
        if (prefab == null)
        {
            return null;
        }

        // The UI point is given depth 14 and mapped to viewport coordinates by the UI camera, then
        // back to world space by the effect camera. The effect therefore appears over the same
        // screen spot, and the viewport z carries over as its distance in front of the effect
        // camera.
        Vector3 position = uiPosition;
        position.z = 14;
        Vector3 viewPosition = UIManager.Current.UICamera.WorldToViewportPoint(position);
		position = EffectCamera.GetComponent<Camera>().ViewportToWorldPoint(viewPosition);

        prefab.transform.localScale = Vector3.one;
        prefab.transform.parent = EffectCamera.transform;
        prefab.transform.position = position;
        prefab.transform.localEulerAngles = Vector3.zero;
        // The effect camera culls in only the Player layer, so the effect renders through that
        // camera.
        sjUtility.SetLayerRecursively(prefab, "Player");

        return prefab;
    }

    public static void PlayUISound(string soundName, bool bLoop = false)
    {
        if (soundName == null || soundName.Length == 0)
        {
            return;
        }

        // For music, a stored Music value of "0" pauses the background. A looped request still
        // loads the new clip without playing it, so a later PlayMusic(true) resumes with that
        // clip. A missing record counts as on.
        bool isMusic = CheckIsMusic(soundName);
        string str;
        if (isMusic)
        {
            str = LocalStorage.Instance.LoadRecord("Music");
            if (!string.IsNullOrEmpty(str))
            {
                if (str == "0")
                {
                    PlayMusic(false);
                    if (bLoop)
                    {
                        AudioSourceBackground_.clip = AssetBundleResources.Instance.GetAudio(soundName) as AudioClip;
                        AudioSourceBackground_.loop = true;
                    }
                    return;
                }
            }
        }
        else
        {
            // A stored Audio value of "0" mutes all non-music sounds. A missing record counts as
            // on.
            str = LocalStorage.Instance.LoadRecord("Audio");
            if (!string.IsNullOrEmpty(str))
            {
                if (str == "0")
                {
                    return;
                }
            }
        }

        UnityEngine.Object audio = AssetBundleResources.Instance.GetAudio(soundName);

        if (audio == null)
        {
            return;
        }

        AudioClip clip = audio as AudioClip;
        // bLoop picks the output, not the name. Any looped sound replaces the background clip and
        // restarts it, at the MusicVolume level or 1.0 when that record is unset.
        if (bLoop)
        {
            String strVolume = LocalStorage.Instance.LoadRecord("MusicVolume");
            AudioSourceBackground_.clip = clip;
            AudioSourceBackground_.loop = bLoop;
            AudioSourceBackground_.Play();
            if (!string.IsNullOrEmpty(strVolume))
            {
                AudioSourceBackground_.volume = float.Parse(strVolume);
            }
            else
            {
                AudioSourceBackground_.volume = 1.0f;
            }
        }
        else
        {
            // Each non-looped sound gets a fresh one-shot source at the AudioVolume level, or 1.0
            // when unset, and is remembered by name.
            String strVolume = LocalStorage.Instance.LoadRecord("AudioVolume");
            AudioSource audioSource = null;
            if (!string.IsNullOrEmpty(strVolume))
            {
                audioSource = PlayClipAtPoint(clip, float.Parse(strVolume));
            }
            else
            {
                audioSource = PlayClipAtPoint(clip, 1.0f);

            }
            AddAudioToDict(soundName, audioSource);
        }   
    }

    public static AudioSource PlayClipAtPoint(AudioClip clip, float volume = 1.0f)
    {
        // Each call makes its own GameObject at the origin. Because spatialBlend is 1, the sound
        // is fully 3D and its loudness also depends on the listener's distance from the origin.
        GameObject go = new GameObject("One shot audio");
        go.transform.position = Vector3.zero;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        //one shot audio 3D
        source.spatialBlend = 1.0f;
        source.volume = volume;
        source.Play();
        // Lifetime is the clip length times the time scale, with the scale floored at 0.01. A 2 s
        // clip is destroyed after 2 s at timeScale 1 and after 0.02 s at timeScale 0.
        Destroy(go, clip.length * (Time.timeScale < 0.01f ? 0.01f : Time.timeScale));
        return source;
    }

    static void AddAudioToDict(string soundName, AudioSource audioSource)
    {
        if (AudioDict_.ContainsKey(soundName))
        {
            AudioDict_[soundName] = audioSource;
        }
        else
        {
            AudioDict_.Add(soundName, audioSource);
        }

    }

    public static void StopAudioSource(string soundName)
    {
        // Destroyed sources compare equal to null in Unity, so stopping a finished or already
        // stopped sound does nothing. The dictionary entry stays in place.
        if (AudioDict_.ContainsKey(soundName) && AudioDict_[soundName] != null)
        {
            DestroyImmediate(AudioDict_[soundName].gameObject);
        }
        return;
    }

	static bool CheckIsMusic(string soundname)
	{
        for (int i = 0; i < MusicList_.Length; i++)
        {
            if (MusicList_[i] == soundname)
            {
                return true;
            }
        }
        return false;
	}

    public static void SetUISoundVolume(string key,float volume)
    {
        // Every key is saved, but only BGMusicVolume is applied to the background source right
        // away.
        LocalStorage.Instance.SaveRecord(key, volume.ToString());
        if (key == "BGMusicVolume")
        {
            AudioSourceBackground_.volume = volume;
        }
    }

    public static void PauseBGMusic()
    {
        AudioSourceBackground_.Pause();
    }

    public static void PlayMusic(bool play)
    {
        // The switch is saved only when the playing state actually changes. Calling with the
        // current state writes nothing.
        if (play)
        {
            if (!AudioSourceBackground_.isPlaying)
            {
                LocalStorage.Instance.SaveRecord("Music", "1");
                AudioSourceBackground_.Play();
            }
        }
        else
        {
            if (AudioSourceBackground_.isPlaying)
            {
                LocalStorage.Instance.SaveRecord("Music", "0");
                AudioSourceBackground_.Pause();
            }
        }
    }

    void OnLevelWasLoaded(int level)
    {
        InitOtherCamera();
    }

    void InitOtherCamera()
    {
        //특별고가 첨부된 Particle System, 따라잡다System, Trail Renderer使用需要让它自己的Camera能Culling他
        if (EffectCamera != null)
        {
            Destroy(EffectCamera);
            EffectCamera = null;
        }
        EffectCamera = new GameObject();
        EffectCamera.name = "EffectCamera";
        Camera effCamera = EffectCamera.AddComponent<Camera>();
        EffectCamera.transform.position = new Vector3(0, 10000, 0);
        EffectCamera.transform.eulerAngles = EffectCamera.transform.eulerAngles;
        // The camera renders only the Player layer at depth 5 and clears just depth. Effects
        // therefore draw over lower-depth cameras without wiping their image.
        effCamera.depth = 5;
        effCamera.fieldOfView = 53;
        effCamera.clearFlags = CameraClearFlags.Depth;
        effCamera.cullingMask = (1 << LayerMask.NameToLayer("Player"));
    }

    static public Vector3 UIPosToEffectPos(Vector3 uiPos)
    {
        Vector3 position = uiPos;
        // Uses the same mapping as PlayUIEffect but with depth 16, and moves no object. The effect
        // camera must already exist.
        position.z = 16;
        Vector3 viewPosition = UIManager.Current.UICamera.WorldToViewportPoint(position);
        position = EffectCamera.GetComponent<Camera>().ViewportToWorldPoint(viewPosition);

        return position;
    }

    public static T CreateNew<T>(GameObject parent) where T : Component
    {
		// The template is looked up by the component type's name. Without a template, T is added
		// directly to parent and no child is created.
		var go = GetUITemplate(typeof(T).Name);
		if (null == go) 
		{
            return parent.AddComponent<T>();
		}
		var resultObject = NGUITools.AddChild(parent, go);
        // The new child takes the parent's layer and is reset to zero local position and unit
        // scale.
        NGUITools.SetLayer(resultObject, parent.layer);
		T resultComponent = resultObject.AddComponent<T>() as T;
        resultObject.transform.localPosition = new Vector3(0, 0, 0);
        resultObject.transform.localScale = new Vector3(1, 1, 1);
        return resultComponent;
    }

    public static IEnumerator TypewriterDialog(UILabel label, string content, int charsPerSecond = 60)
    {
        label.text = string.Empty;

        var subText = string.Empty;
        var offset = 0;
        var nextChar = 0.0f;

        var text = content;
        while (offset < text.Length)
        {
            if (nextChar <= Time.time)
            {
                // The rate is clamped to at least one character per second and recomputed for each
                // character. At 60 the delay is about 0.0167 s, and four times that after '.',
                // '!', '?' or a newline.
                charsPerSecond = Mathf.Max(1, charsPerSecond);
                var delay = 1.0f / charsPerSecond;

                var c = text[offset];
                if (c == '.' || c == '\n' || c == '!' || c == '?')
                    delay *= 4;
                else if (c == '[')
                {
                    // A bracketed run is revealed in one step. In "Hi[b]x" the '[' at index 2
                    // finds ']' at 4, offset becomes 4, and the label next shows "Hi[b]". With no
                    // closing bracket the '[' is shown alone.
                    var index = text.IndexOf(']', offset);
                    if (index > 0)
                        offset = index;
                }

                nextChar = Time.time + delay;
                label.text = text.Substring(0, ++offset);
            }
            // Yields every frame, so at most one step is taken per frame even when the delay is
            // shorter.
            yield return null;
        }

        // Set the final text just in case
        label.text = content;
    }

    public static void CaptureCamera(Camera camera, Rect rect)
    {
        // Sizes come from rect truncated to int. The camera renders once into a temporary target,
        // which is made active so ReadPixels copies from it.
        RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
        camera.targetTexture = rt;
        camera.Render();
        RenderTexture.active = rt;

        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();

        camera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);


        byte[] bytes = screenShot.EncodeToPNG();
        // Each capture overwrites the same Screenshot.png in the persistent data folder.
        string filename = Application.persistentDataPath + "/Screenshot.png";
        System.IO.File.WriteAllBytes(filename, bytes);
        GameLog.Log(string.Format("截屏了一张照片: {0}", filename));
    }

    public static void SetSpriteColor(UnityEngine.GameObject obj, Color color)
    {
        List<UISprite> spriteList = new List<UISprite>();
        UISprite sprite = obj.GetComponent<UISprite>();
        if (sprite != null)
        {
            spriteList.Add(sprite);
        }

        // Collects the object's own sprite and then every descendant depth-first, and tints them
        // all.
        GetChildSprite(obj, spriteList);
        for (int i = 0; i < spriteList.Count; i++)
        {
            UISprite sp = spriteList[i];
            sp.color = color;
        }
    }

    public static void GetChildSprite(GameObject go, List<UISprite> spriteList)
    {
        int iChildCount = go.transform.childCount;
        for (int i = 0; i < iChildCount; i++)
        {
            GameObject obj = go.transform.GetChild(i).gameObject;
            UISprite spr = obj.GetComponent<UISprite>();
            if (spr != null)
            {
                spriteList.Add(spr);
            }
            GetChildSprite(obj, spriteList);
        }
    }

    public static GameObject AddUIEffect(GameObject parentObj, string effectName)
    {
        GameObject obj = AssetBundleResources.Instance.GetEffect(effectName);
        if (obj != null)
        {
            // Unlike PlayUIEffect, the effect is parented at the origin of a UI object and moved
            // to the UI layer.
            obj.transform.parent = parentObj.transform;
            obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            obj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            sjUtility.SetLayerRecursively(obj, "UI");
        }
        return obj;
    }

}
