/*
 * Spawns waves of random enemy prefabs at random spawn points whenever there are fewer
 * Enemy-tagged objects than amountEnemies. The player sets that cap on a difficulty screen shown
 * first. Start launches Spawn, waits SpawnTime, then starts itself again through Restart, so the
 * check repeats every SpawnTime seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SpawnRobots : MonoBehaviour
{
    public Transform[] spawnPoints;
    public GameObject[] enemyPrefabs;
    public int yieldTimeMin;
    public int yieldTimeMax;
    public int enemiesToSpawnAtTheSameTime;
    public GUISkin MyScin;
    private int amountEnemies;
    /// <summary>
    /// Set while a wave is pending, so later Spawn calls skip their check until that wave has been
    /// placed.
    /// </summary>
    private bool wait;
    private int enemys;
    private bool settings;
    public float SpawnTime;
    public bool unlimetedEnemys;
    
    
    public SpawnRobots()
    {
        yieldTimeMin = 2;
        yieldTimeMax = 5;
        enemiesToSpawnAtTheSameTime = 1;
        amountEnemies = 6;
        settings = true;
        unlimetedEnemys = true;
    }
    
    public virtual IEnumerator Start()
    {
        StartCoroutine(Spawn());
        yield return new WaitForSeconds(SpawnTime);
        Restart();
    }
    
    public virtual IEnumerator Spawn()
    {
        if (wait == false)
        {
            enemys = 0;
            GameObject[] enemyArray = GameObject.FindGameObjectsWithTag("Enemy");
            int enemyIndex = 0;
            // The loop leaves enemys equal to the number of Enemy-tagged objects.
            while (enemyIndex < enemyArray.Length)
            {
                enemys += 1;
                enemyIndex++;
            }

            if (amountEnemies > 0 && enemys < amountEnemies)
            {
                wait = true;
                // Integer Random.Range excludes its maximum, so the defaults 2 and 5 give 2, 3 or
                // 4 seconds. This wait runs on scaled time, so it barely advances while the
                // difficulty screen has time slowed.
                yield return new WaitForSeconds(UnityEngine.Random.Range(yieldTimeMin, yieldTimeMax));
                
                for (int i = 0; i < enemiesToSpawnAtTheSameTime; i++)
                {
                    GameObject enemy = enemyPrefabs[UnityEngine.Random.Range(0, enemyPrefabs.Length)];
                    Transform spawn = spawnPoints[UnityEngine.Random.Range(0, spawnPoints.Length)];
                    Instantiate(enemy, spawn.position, spawn.rotation);
                }
              
                
                // With limited enemies, every wave lowers the cap by one, and spawning stops once
                // the cap reaches zero.
                if (unlimetedEnemys == false)
                    amountEnemies -= 1;
                
                wait = false;
            }
            yield return null;
        }
    }
    
    public virtual void Restart()
    {
        StartCoroutine(Start());
    }
    
    public virtual void OnGUI()
    {
        GUI.skin = MyScin;
        if (settings)
        {
            // While the difficulty screen is up, time is slowed almost to a stop and the cursor is
            // freed; Ok restores both and hides the screen for good.
            Time.timeScale = 0.0001f;
            Screen.lockCursor = false;
            GUI.Box(new Rect((Screen.width/2)-300, (Screen.height/2)-175, 600, 350), "Difficulty");
            GUI.Label(new Rect((Screen.width/2)-250, (Screen.height/2)-60, 500, 50),
                      ("max number of robots aloud at once   " + amountEnemies));

            // The slider sets the cap from 1 to 15, cut to an int on every GUI pass.
            amountEnemies = (int)GUI.HorizontalSlider(new Rect((Screen.width / 2) - 250, (Screen.height / 2), 500, 15), amountEnemies, 1, 15);
            if (GUI.Button(new Rect((Screen.width/2)-60, (Screen.height/2)+60, 120, 80), "Ok"))
            {
                Time.timeScale = 1f;
                Screen.lockCursor = true;
                settings = false;
            }
        }
    }
}
