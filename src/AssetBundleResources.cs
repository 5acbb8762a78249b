/*
 * Looks up UI, effect and audio assets by name. Effects and audio are taken first from the loaded
 * bundle dictionaries, whose keys are the name plus ".assetbundle". Otherwise they, like UI, come
 * from the path in the local resource list, loaded with Resources.Load. LocalResourceList_ must be
 * assigned before any lookup reaches it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleResources
{
	public Dictionary<string, AssetBundle> AudioAssets_ = new Dictionary<string, AssetBundle>();
	public Dictionary<string, AssetBundle> EffectAsset_ = new Dictionary<string, AssetBundle>();
	
	/// <summary>
	/// Created on first access to Instance and shared by every caller afterwards.
	/// </summary>
	static AssetBundleResources instance = null;
	public static AssetBundleResources Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AssetBundleResources();
			}
			return instance;
		}
	}

	public XmlResourceList LocalResourceList_ = null;
	public XmlResourceList RemoteResourceList_ = null;

	//프리팹 리턴
	public UnityEngine.Object GetLocalUIAsset(string name)
	{
		XmlResourceList.Item item = LocalResourceList_.GetItemByName(name);
		if(item == null)
		{
			GameLog.LogError("ResrouceList Error UI Not Found: " + name);
			return null;
		}
		string path = item.Path;
		// Resources.Load takes the path without its extension, e.g. "UI/Main.prefab" becomes
		// "UI/Main".
		path = path.Replace(".prefab", "");
		UnityEngine.Object prefab = Resources.Load(path);
		if(null == prefab)
		{
			GameLog.LogError("Error UI Not Found: " + name);
		}
		return prefab;
	}

	//이펙트 게임 오브젝트 리턴
	public GameObject GetEffect(string name)
	{
		if(name.Length == 0) return null;
		UnityEngine.Object prefab = null;
		// A name such as "Fire" matches the key "Fire.assetbundle".
		if(EffectAsset_.ContainsKey(name + ".assetbundle") == true)
		{
			prefab = EffectAsset_[name + ".assetbundle"].mainAsset;
		}
		else
		{
			XmlResourceList.Item item = LocalResourceList_.GetItemByName(name);
			if (item != null)
			{
				string path = item.Path;
				path = path.Replace(".prefab", "");
				prefab = Resources.Load(path);
			}
		}
		if(prefab == null) return null;
		// Each call returns a new copy, or null if the asset is not a GameObject.
		GameObject effect = UnityEngine.Object.Instantiate(prefab) as GameObject;
		return effect;
	}

	public UnityEngine.Object GetAudio(string name)
	{
		if(name.Length == 0) return null;
		UnityEngine.Object audio = null;
		if(AudioAssets_.ContainsKey(name + ".assetbundle") == true)
		{
			audio = AudioAssets_[name + ".assetbundle"].mainAsset;
		}
		else
		{
			XmlResourceList.Item item = LocalResourceList_.GetItemByName(name);
			if (item != null)
			{
				string path = item.Path;
				// Audio assets are returned as loaded, without being instantiated.
				path = path.Replace(".mp3", "");
				audio = Resources.Load(path);
			}
		}
		return audio;
	}
}
