/// <summary>
/// Spawns random prefabs at random spawn points in timed batches, looping for as long as the object
/// lives. Start runs one Spawn, waits SpawnTime, then calls Restart, which starts Start again, so a
/// new spawn attempt begins every SpawnTime seconds. The wait flag is the state they share: it
/// keeps a new attempt from spawning while an earlier one is still waiting.
/// </summary>
[System.Serializable]
public class SpawnPoints : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform[] spawnPoints;
    public UnityEngine.GameObject[] prefabs;
    public int amountObjects;
    public int yieldTimeMin;
    public int yieldTimeMax;
    public int objectsToSpawnAtTheSameTime;
    private bool wait;
    public float SpawnTime;
    public bool unlimetedObjects;
    public SpawnPoints() {
        this.amountObjects = 20;
        this.yieldTimeMin = 2;
        this.yieldTimeMax = 5;
        this.objectsToSpawnAtTheSameTime = 1;
        this.unlimetedObjects = true;
    }
    public virtual System.Collections.IEnumerator Start() {
        // Spawn runs on its own, so Start does not wait for its random delay before timing the
        // next round.
        this.StartCoroutine_Auto(this.Spawn());
        yield return new UnityEngine.WaitForSeconds(this.SpawnTime);
        this.Restart();
    }
    public virtual System.Collections.IEnumerator Spawn() {
        // An attempt made while an earlier one is still waiting ends at once rather than stacking
        // another batch.
        if (this.wait) {
            yield break;
        }
        if (this.amountObjects <= 0) {
            yield break;
        }
        this.wait = true;
        // The int overload excludes the maximum: with 2 and 5 the delay is 2, 3 or 4 seconds.
        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(this.yieldTimeMin, this.yieldTimeMax));
        // Each spawn in the batch picks its prefab and spawn point independently, so a batch can
        // reuse a point.
        for (int i = 0; i < this.objectsToSpawnAtTheSameTime; ++i) {
            UnityEngine.GameObject prefab = this.prefabs[UnityEngine.Random.Range(0, this.prefabs.Length)];
            UnityEngine.Transform point = this.spawnPoints[UnityEngine.Random.Range(0, this.spawnPoints.Length)];
            UnityEngine.Object.Instantiate(prefab, point.position, point.rotation);
        }
        if (this.unlimetedObjects == false) {
            // The count drops once per batch, not per object: 20 batches of 3 give 60 objects
            // before spawning stops.
            this.amountObjects = this.amountObjects - 1;
        }
        this.wait = false;
    }
    public virtual void Restart() {
        this.StartCoroutine_Auto(this.Start());
    }
    public virtual void Main() {
    }
}
