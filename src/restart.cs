/*
 * Pressing R reloads the active scene by its build index, and pressing M loads the scene at build
 * index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class restart : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown (KeyCode.R)) {

            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		}
        if (Input.GetKeyDown (KeyCode.M)) {

            Application.LoadLevel(0);
		}
    }
}
