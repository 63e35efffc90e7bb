/*
 * swit loads the scene at build index v; quit exits the application.
 */
using UnityEngine;

public class switchtovoyager1 : MonoBehaviour
{
    public void swit(int v){
        Application.LoadLevel(v);
    }
    public void quit() {
        Debug.Log("Game is exiting");
        Application.Quit();
    }
}
