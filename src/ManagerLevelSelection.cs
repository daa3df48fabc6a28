/*
 * Drives the level-selection screen. Each frame it shows or hides the lock images for levels 2
 * through 10 from the LevelN flags written by ManagerGame: level n+1 unlocks once LevelN equals 1.
 * Each LevelNN button stores its number in the Level preference and loads the next scene in build
 * order, where ManagerGame reads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ManagerLevelSelection : MonoBehaviour
{
    /// <summary>
    /// Level 1 has no lock image, and lock image k covers level k.
    /// </summary>
    public GameObject LevelLockImage2, LevelLockImage3, LevelLockImage4, LevelLockImage5, LevelLockImage6, LevelLockImage7, LevelLockImage8,
                            LevelLockImage9, LevelLockImage10;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Any value other than 1, including the 0 returned for an unset key, keeps the lock shown.
        // The check runs every frame, so the locks follow the stored flags without any refresh
        // call.
        if (PlayerPrefs.GetInt("Level1") == 1)
        {
            LevelLockImage2.SetActive(false);
        }
        else
        {
            LevelLockImage2.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            LevelLockImage3.SetActive(false);
        }
        else
        {
            LevelLockImage3.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            LevelLockImage4.SetActive(false);
        }
        else
        {
            LevelLockImage4.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            LevelLockImage5.SetActive(false);
        }
        else
        {
            LevelLockImage5.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            LevelLockImage6.SetActive(false);
        }
        else
        {
            LevelLockImage6.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            LevelLockImage7.SetActive(false);
        }
        else
        {
            LevelLockImage7.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level7") == 1)
        {
            LevelLockImage8.SetActive(false);
        }
        else
        {
            LevelLockImage8.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level8") == 1)
        {
            LevelLockImage9.SetActive(false);
        }
        else
        {
            LevelLockImage9.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level9") == 1)
        {
            LevelLockImage10.SetActive(false);
        }
        else
        {
            LevelLockImage10.SetActive(true);
        }

    }

    /// <summary>
    /// Loading buildIndex + 1 requires the gameplay scene to come directly after this one in the
    /// build list. Nothing here reads the LevelN flags; locking rests only on the images.
    /// </summary>
    public void Level01()
    {
        PlayerPrefs.SetInt("Level", 1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Level02()
    {
        PlayerPrefs.SetInt("Level", 2);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Level03()
    {
        PlayerPrefs.SetInt("Level", 3);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Level04()
    {
        PlayerPrefs.SetInt("Level", 4);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Level05()
    {
        PlayerPrefs.SetInt("Level", 5);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Level06()
    {
        PlayerPrefs.SetInt("Level", 6);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Level07()
    {
        PlayerPrefs.SetInt("Level", 7);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Level08()
    {
        PlayerPrefs.SetInt("Level", 8);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Level09()
    {
        PlayerPrefs.SetInt("Level", 9);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Level10()
    {
        // Level 10 is the last; ManagerGame hides Next when the stored level equals its number of
        // level objects.
        PlayerPrefs.SetInt("Level", 10);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
