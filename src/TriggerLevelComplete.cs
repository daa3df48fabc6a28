using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Counts the objects tagged "Zombie" every frame and logs the total.
/// </summary>
public class TriggerLevelComplete : MonoBehaviour
{
    bool LevelCompleted;
    int TotalEnemies;

    // Use this for initialization
    void Start()
    {
        //Level Complete
        LevelCompleted = false;
    }

    // Update is called once per frame
    void Update()
    {
        TotalEnemies = GameObject.FindGameObjectsWithTag("Zombie").Length;
        print("Enemiess " + TotalEnemies);
    }

    protected void OnTriggerEnter(Collider Object)
    {

    }

}
