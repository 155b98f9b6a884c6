/*
 * Holds team1 statically and loads the scene named MainMenu.
 */
using UnityEngine.SceneManagement;

public class ControllerScript {

    public static int team1;

    public static void LoadMainMenuScene()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
