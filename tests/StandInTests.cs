using PathologicalGames;
using UnityEngine;
using Xunit;

// Stand-in rules the jobs rest on that no scene test reaches (the GAF clip's stop and the refused receipt have theirs).
public class StandInTests
{
    [Fact]
    public void SpawnPoolReusesADespawnedClone()
    {
        TestKit.Reset();
        SpawnPool pool = new GameObject("Pool").AddComponent<SpawnPool>();
        Transform prefab = new GameObject("Fx").transform;
        EngineHost.MakePrefab(prefab.gameObject);

        Transform first = pool.Spawn(prefab, Vector3.zero, Quaternion.identity);
        Transform second = pool.Spawn(prefab, Vector3.zero, Quaternion.identity);
        pool.Despawn(first);
        Assert.False(first.gameObject.activeSelf);
        Transform again = pool.Spawn(prefab, Vector3.one, Quaternion.identity);
        Assert.True(again == first && again != second && again.gameObject.activeSelf);
        Assert.Equal(Vector3.one, again.position);
        Assert.Same(pool, PoolManager.Pools["Pool"]);
    }
}
