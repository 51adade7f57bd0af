using UnityEngine;

/// <summary>
/// Added to every cell of the comparison screen by GridGenerate1.loop(). A tap switches the cell's
/// collider off (clearGrid switches it back on) and shows its right mark (child 1) or wrong mark
/// (child 2); once every answer tile is right, the next round starts.
/// </summary>
public class MouseClick1 : MonoBehaviour
{
    GridGenerate1 grid;

    void Start()
    {
        grid = FindObjectOfType<GridGenerate1>();
    }

    void OnMouseDown()
    {
        // The tags follow the choice, so the answers are always the "alpha" tiles.
        string answer = "alpha";
        GetComponent<BoxCollider2D>().enabled = false;
        if (gameObject.tag != answer)
        {
            transform.GetChild(2).gameObject.SetActive(true);
            return;
        }
        transform.GetChild(1).gameObject.SetActive(true);
        for (int i = 0; i < grid.ShowCellList.Count; i++)
        {
            if (grid.ShowCellList[i].tag == answer && !grid.ShowCellList[i].transform.GetChild(1).gameObject.activeSelf)
                return;
        }
        grid.ShowGrid();
    }
}
