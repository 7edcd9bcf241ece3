using UnityEngine;
using System.Collections;

public enum PoolNames
{
    Effects
}

/// <summary>
/// Score particles spawned from the Effects pool; they go back to the pool once they have stopped.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class ScoreFx : MonoBehaviour
{
    public void Play()
    {
        particleSystem.Play();
        StartCoroutine(DespawnWhenStopped());
    }

    IEnumerator DespawnWhenStopped()
    {
        yield return null;
        while (particleSystem.isPlaying)
        {
            yield return null;
        }
        PathologicalGames.PoolManager.Pools[PoolNames.Effects.ToString()].Despawn(transform);
    }
}
