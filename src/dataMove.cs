/*
 * Holds menu choices in static fields, which outlive scene loads, and loads scenes by offset from
 * the active scene's build index. greater and Less set GreLess, ascending and descending set
 * IncDec, and each also sets comparing; the level-type buttons then set LevelType and load the
 * scene two ahead when comparing is true, three ahead otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class dataMove : MonoBehaviour
{
    public static int IncDec = 0, GreLess = 0, eggNum = 1, LevelType = 4;
    static bool comparing = true;

    public void scene1() { SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1); }
    public void scene3() { SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 2); }
    public void scene4() { SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 3); }

    public void _2Digit() { LevelType = 3; sceneSelect(); }

    public void _3or4Digit() { LevelType = 4; sceneSelect(); }

    public void Negetive() { LevelType = 1; sceneSelect(); }

    public void Decimal() { LevelType = 2; sceneSelect(); }

    void sceneSelect() {
        if (comparing)
            scene3();
        else
            scene4();
    }

    public void greater() { GreLess = 0; comparing = true; }

    public void Less() { GreLess = 1; comparing = true; }

    public void ascending() { IncDec = 0; comparing = false; }

    public void descending() { IncDec = 1; comparing = false; }

    public int Ascfunctn() { return IncDec; }

    public int Grefunctn() { return GreLess; }
}
