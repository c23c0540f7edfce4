/*
 * Keeps one Core alive across scene loads and destroys any later copy. It then opens the current
 * lobby scene and advances UTimer once per frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Core : MonoBehaviour
{
    public static Core Instance;

    void Start()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(this);
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        SceneManager.LoadScene(Globals.CurrentLobby.ToString());

    }

    void Update()
    {
        UTimer.Update();
    }
}
