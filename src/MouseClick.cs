using UnityEngine;

/// <summary>
/// Added to every cell of the counting screen by GridGenerate.loop(); a tap shows the splash of the
/// character the cell shows (AddingChild's order: splash A at child 2, splash B at child 3).
/// </summary>
public class MouseClick : MonoBehaviour
{
    void OnMouseDown()
    {
        if (gameObject.tag == "alpha")
            transform.GetChild(2).gameObject.SetActive(true);
        else
            transform.GetChild(3).gameObject.SetActive(true);
    }
}
