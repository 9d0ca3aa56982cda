/*
 * Loads a scene by its build index, or quits the application and logs a message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangementScene : MonoBehaviour
{
    public void Changement2Scene(int index)
    {
        SceneManager.LoadScene(index);
    }
    public void QuitterLeJeu()
    {
        Application.Quit();
        Debug.Log("Quitter !");
    }
}
