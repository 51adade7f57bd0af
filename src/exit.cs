/*
 * Quits the application; in the Unity editor the call does nothing.
 */
using UnityEngine;

public class exit : MonoBehaviour
{
    public void Exit()
    {
        Application.Quit();
    }
}
