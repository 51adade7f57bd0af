/*
 * Stores the button's numRange in the static dataMove.eggNum and loads the scene four build
 * indexes after the active one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class eggRange : MonoBehaviour
{
    public int numRange;
    dataMove data;

    void Start()
    {
        data = FindObjectOfType<dataMove>();
    }

    public void onclick()
    {
        dataMove.eggNum = numRange;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+4);
    }    
}
