/*
 * Restarts every particle system and legacy Animation on this object and its children, inactive
 * ones included, either looping or playing once. Start plays them once, and both modes can also be
 * triggered from the component's context menu in the editor.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        PlayOnce();
	}

    [ContextMenu("Play Loop")]
    public void PlayLoop()
    {
        // Passing true also collects components on inactive children, so their loop setting is
        // changed too.
        ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem item in particleSystems)
        {
            item.loop = true;
            item.Play();
        }

        Animation[] animations = GetComponentsInChildren<Animation>(true);
        foreach (Animation item in animations)
        {
            // WrapMode.Loop makes the default clip repeat until something stops it, matching the
            // looping particles set above.
            item.wrapMode = WrapMode.Loop;
            item.Play();
        }
    }

    [ContextMenu("Play Once")]
    public void PlayOnce()
    {
        ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem item in particleSystems)
        {
            item.loop = false;
            item.Play();
        }

        Animation[] animations = GetComponentsInChildren<Animation>(true);
        foreach (Animation item in animations)
        {
            // WrapMode.Once plays each default clip a single time.
            item.wrapMode = WrapMode.Once;
            item.Play();
        }
    }
}
