using UnityEngine;

/// <summary>
/// Coroutines to be joined on an owner. Only its creation is used: AppInitializer makes one for
/// the downloads, then runs them one after another itself.
/// </summary>
public class CoroutineJoin
{
    private MonoBehaviour Owner_;

    public CoroutineJoin(MonoBehaviour owner)
    {
        Owner_ = owner;
    }
}
