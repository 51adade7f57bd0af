using UnityEngine;
using TMPro;

/// <summary>
/// Added to every cell of the ordering screen by GridGenerate2.loop(). A tap is right when the tile
/// shows the next number in the asked order; once every shown tile is right, the next round starts.
/// </summary>
public class MouseClick2 : MonoBehaviour
{
    GridGenerate2 grid;

    void Start()
    {
        grid = FindObjectOfType<GridGenerate2>();
    }

    void OnMouseDown()
    {
        if (transform.GetChild(1).gameObject.activeSelf)
            return;
        int done = 0;
        for (int i = 0; i < grid.ShowCellList.Count; i++)
        {
            if (grid.ShowCellList[i].transform.GetChild(1).gameObject.activeSelf)
                done++;
        }
        // NumArray is sorted, so ascending reads it from the start and descending from the end.
        float next = grid.NumArray[done];
        if (grid.levelSelect == 1)
            next = grid.NumArray[grid.NumArray.Count - 1 - done];
        // Written the same way as GridGenerate2.NumberOnCell writes the tile.
        string shown = next.ToString();
        if (grid.typeOfLevel == 2)
            shown = (next * 0.1).ToString();
        if (transform.GetChild(0).GetChild(0).GetComponent<TextMeshPro>().text != shown)
        {
            transform.GetChild(2).gameObject.SetActive(true);
            return;
        }
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(false);
        if (done + 1 == grid.ShowCellList.Count)
            grid.ShowGrid(false);
    }
}
