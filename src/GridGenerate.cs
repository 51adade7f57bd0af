/*
 * Builds two hidden grids of cells, a 4×7 grid under grid and a 5×6 grid under grid2, then shows
 * one of ten preset cell patterns on one of them each round. Each round (ShowGrid) destroys the
 * children of every cell, refills every cell with two new sprites from childs and two from splash,
 * hides everything, then activates the pattern's cells and marks each one alpha or beta. The shown
 * cells are kept in ShowCellList, which animationControl reads every 1.5 seconds to move animation
 * and audio from one shown cell to another. Children 0 and 1 of each cell are the alpha and beta
 * sprites, and the methods rely on that order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;

public class GridGenerate : MonoBehaviour {
    private GameObject cell;
    private string[] character = new string[] { "char1", "char2" };
    /// <summary>
    /// Grid sizes; boxList and boxList2 are filled row by row, so a cell's list index is row * col
    /// + column.
    /// </summary>
    private int row = 4, col = 7;
    private int row2 = 5, col2 = 6;
    public GameObject[] childs;
    private GameObject A,B;
    private List<GameObject> boxList = new List<GameObject>();
    private List<GameObject> boxList2 = new List<GameObject>();
    [HideInInspector]
    public List<GameObject> ShowCellList = new List<GameObject>();
    private GameObject cell1, cell2;
    public GameObject[] splash;
    private int [][] CellNum = new int[10][];
    
    private string SelectChar;

    public Transform grid, grid2;
    public Sprite[] sprite;
    public GameObject GridCell;

    /// <summary>
    /// count and count2 tally alpha and beta cells placed this round, NoOfColorCell is the alpha
    /// target, listNo the pattern size, lastNo the previous pattern, and lastAnim an index into
    /// ShowCellList.
    /// </summary>
    private int count, count2, NoOfColorCell, listNo, lastNo;
    private int lastAnim;
   
    void Start()
    {
        // Indexes are row-major: in the 4×7 grid, pattern 0 {3, 10, 17, 24} is column 3 of rows 0
        // to 3; in the 5×6 grid, pattern 6 {13 to 16} is row 2, columns 1 to 4. ShowGrid sends
        // patterns 0 to 4 to boxList and 5 to 9 to boxList2, so the first five must stay below 28
        // and the rest below 30.
        CellNum[0] = new int[] { 3, 10, 17, 24 };
        CellNum[1] = new int[] { 9, 10, 11, 16, 17, 18 };
        CellNum[2] = new int[] { 2, 3, 4, 9, 10, 11, 16, 17, 18, 23, 24, 25 };
        CellNum[3] = new int[] { 8, 9, 10, 11, 12, 15, 16, 17, 18, 19 };
        CellNum[4] = new int[] { 1, 2, 3, 4, 5, 8, 12, 15, 19, 22, 23, 24, 25, 26 };
        CellNum[5] = new int[] { 2, 3, 8, 9, 14, 15, 20, 21, 26, 27 };
        CellNum[6] = new int[] { 13, 14, 15, 16 };
        CellNum[7] = new int[] { 8, 9, 14, 15, 20, 21 };
        CellNum[8] = new int[] { 7, 8, 9, 10, 13, 14, 15, 16, 19, 20, 21, 22 };
        CellNum[9] = new int[] { 12, 13, 14, 15, 16, 17 };
        // gridInit creates the cells and runs the first round, loop then adds MouseClick to those
        // cells, and ShowCellList is filled before animationControl first runs one second later.
        gridInit();
        loop();
        InvokeRepeating("animationControl", 1, 1.5f);
    }

    void AddingChild()
    {
        // Picks two different sprite indexes from 0 to 3, or from 4 to 7 when SelectChar is
        // "char2"; the do-while ends because each range holds four values. The same indexes select
        // from splash, so splash must be as long as childs.
        int beginning = 0, end = 4;
        if (SelectChar == "char2") { beginning = 4; end = 8; }
        int n1 = Random.Range(beginning, end);
        int n2 = 0;
        do {
             n2 = Random.Range(beginning, end);
        } while (n2 == n1);
        // Every cell gets four inactive children in fixed sibling order: 0 the alpha sprite, 1 the
        // beta sprite, 2 and 3 their splashes. Destroy in destroyChild only takes effect at the
        // end of the frame, so old children are still in the hierarchy; placing the new ones first
        // makes GetChild(0) and GetChild(1) reach them.
        for (int i = 0; i < grid.childCount; i++)
        {
            A = Instantiate(childs[n1]).gameObject;
            B = Instantiate(childs[n2]).gameObject;
            A.tag = "alpha";
            B.tag = "beta";
            A.transform.SetParent(grid.GetChild(i));
            A.transform.SetSiblingIndex(0);
            A.transform.localScale = new Vector3(3, 3, 1);
            A.transform.localPosition = Vector3.zero;
            A.SetActive(false);
            B.transform.SetParent(grid.GetChild(i));
            B.transform.SetSiblingIndex(1);
            B.transform.localPosition = Vector3.zero;
            B.transform.localScale = new Vector3(3, 3, 1);
            B.SetActive(false);

            cell1 = Instantiate(splash[n1]).gameObject;
            cell1.transform.SetParent(grid.GetChild(i));
            cell1.transform.SetSiblingIndex(2);
            cell1.transform.localScale = new Vector3(1, 1, 1);
            cell1.transform.localPosition = new Vector3(0, 0, -1);
            cell1.SetActive(false);
            cell2 = Instantiate(splash[n2]).gameObject;
            cell2.transform.SetParent(grid.GetChild(i));
            cell2.transform.SetSiblingIndex(3);
            cell2.transform.localScale = new Vector3(1, 1, 1);
            cell2.transform.localPosition = new Vector3(0, 0, -1);
            cell2.SetActive(false);
        }
        // Same set-up for grid2, using the same n1 and n2, so both grids share one sprite pair per
        // round.
        for (int i = 0; i < grid2.childCount; i++)
        {
            A = Instantiate(childs[n1]).gameObject;
            B = Instantiate(childs[n2]).gameObject;
            A.tag = "alpha";
            B.tag = "beta";
            A.transform.SetParent(grid2.GetChild(i));
            A.transform.SetSiblingIndex(0);
            A.transform.localScale = new Vector3(3, 3, 1);
            A.transform.localPosition = Vector3.zero;
            A.SetActive(false);
            B.transform.SetParent(grid2.GetChild(i));
            B.transform.SetSiblingIndex(1);
            B.transform.localPosition = Vector3.zero;
            B.transform.localScale = new Vector3(3, 3, 1);
            B.SetActive(false);

            cell1 = Instantiate(splash[n1]).gameObject;
            cell1.transform.SetParent(grid2.GetChild(i));
            cell1.transform.SetSiblingIndex(2);
            cell1.transform.localScale = new Vector3(1, 1, 1);
            cell1.transform.localPosition = new Vector3(0, 0, -1);
            cell1.SetActive(false);
            cell2 = Instantiate(splash[n2]).gameObject;
            cell2.transform.SetParent(grid2.GetChild(i));
            cell2.transform.SetSiblingIndex(3);
            cell2.transform.localScale = new Vector3(1, 1, 1);
            cell2.transform.localPosition = new Vector3(0, 0, -1);
            cell2.SetActive(false);
        }
    }
    void gridInit()
    {
        for (int i = 0; i < row; i++)
        {
            float startX = -4.778f;
            // Row i starts at y = 2.466 − 1.726·i and x steps by 1.611, so cell [1][2] sits at
            // about (−1.556, 0.740).
            float startY = 2.466f + (i * -1.726f);
            for (int j = 0; j < col; j++)
            {
                cell = Instantiate(GridCell).gameObject;
                cell.gameObject.transform.position = new Vector3(startX, startY, 0f);
                cell.transform.SetParent(grid);
                cell.name = cell.name + "[" + i + "][" + j + "]";
                boxList.Add(cell);
                cell.SetActive(false);
                startX += 1.611f;
            }
        }
        for (int i = 0; i < row2; i++)
        {
            // grid2 has its own origin and spacing and sits at z −1.
            float startX = -4.004089f;
            float startY = 3.121838f + (i * -1.743898f);
            for (int j = 0; j < col2; j++)
            {
                cell = Instantiate(GridCell).gameObject;
                cell.gameObject.transform.position = new Vector3(startX, startY, -1.0f);
                cell.transform.SetParent(grid2);
                cell.name = cell.name + "[" + i + "][" + j + "]";
                boxList2.Add(cell);
                cell.SetActive(false);
                startX += 1.610999f;
            }
        }
        ShowGrid();
    }

    /// <summary>
    /// destroyChild must come before AddingChild, and clearGrid needs the new children at indexes 0
    /// and 1; lastAnim is reset and the list cleared before refilling, so animationControl never
    /// indexes a stale entry.
    /// </summary>
    public void ShowGrid()
    {
        destroyChild();
        AddingChild();
        lastAnim = 0;
        ShowCellList.Clear();
        clearGrid();
        count = 0;
        count2 = 0;

        int n;
        // Repeats until the pattern differs from the previous round; since lastNo starts at 0, the
        // first round never shows pattern 0.
        do {
            n = Random.Range(0, CellNum.Length);
        } while (n == lastNo);
        lastNo = n;
        Debug.Log("cellnum= " + n);
        listNo = CellNum[n].Length;
        Debug.Log("list no " + listNo);
        // Random.Range on ints excludes the upper bound, so the alpha target is listNo/2 − 1 to
        // listNo/2 + 1; for a 12-cell pattern that is 5, 6 or 7.
        NoOfColorCell = Random.Range(listNo / 2 - 1, listNo / 2 + 2);
        Debug.Log(NoOfColorCell);
        // Only the grid the chosen pattern belongs to is left active.
        if (n < 5)
        {
            grid2.gameObject.SetActive(false);
            grid.gameObject.SetActive(true);
            for (int i = 0; i < CellNum[n].Length; i++)
            {
                boxList[CellNum[n][i]].SetActive(true);
                ShowCellList.Add(boxList[CellNum[n][i]]);
                ColorCell(boxList[CellNum[n][i]]);
            }
        }
        else
        {
            grid2.gameObject.SetActive(true);
            grid.gameObject.SetActive(false);
            for (int i = 0; i < CellNum[n].Length; i++)
            {
                boxList2[CellNum[n][i]].SetActive(true);
                ShowCellList.Add(boxList2[CellNum[n][i]]);
                ColorCell(boxList2[CellNum[n][i]]);
            }
        }
    }

    /// <summary>
    /// Because Destroy is deferred to the end of the frame, childCount stays fixed during the loop
    /// and each old child is visited once.
    /// </summary>
    void destroyChild()
    {
        for (int i = 0; i < boxList.Count; i++)
        {
            for (int k = 0; k < boxList[i].transform.childCount; k++)
            {
                GameObject.Destroy(boxList[i].transform.GetChild(k).gameObject);
            }
        }
        for (int i = 0; i < boxList2.Count; i++)
        {
            for (int k = 0; k < boxList2[i].transform.childCount; k++)
            {
                GameObject.Destroy(boxList2[i].transform.GetChild(k).gameObject);
            }
        }
    }
    /// <summary>
    /// Hides every cell and both of its sprites and turns off their Animator and AudioSource;
    /// children 0 and 1 must exist, which AddingChild ensures.
    /// </summary>
    void clearGrid()
    {
        for (int i = 0; i < boxList.Count; i++)
        {
            boxList[i].SetActive(false);
            boxList[i].transform.GetChild(0).gameObject.SetActive(false);
            boxList[i].transform.GetChild(0).GetComponent<AudioSource>().enabled = false;
            boxList[i].transform.GetChild(0).GetComponent<Animator>().enabled = false;
            boxList[i].transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
            boxList[i].transform.GetChild(1).gameObject.SetActive(false);
            boxList[i].transform.GetChild(1).GetComponent<Animator>().enabled = false;
        }
        for (int i = 0; i < boxList2.Count; i++)
        {
            boxList2[i].SetActive(false);
            boxList2[i].transform.GetChild(0).gameObject.SetActive(false);
            boxList2[i].transform.GetChild(0).GetComponent<AudioSource>().enabled = false;
            boxList2[i].transform.GetChild(0).GetComponent<Animator>().enabled = false;
            boxList2[i].transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
            boxList2[i].transform.GetChild(1).gameObject.SetActive(false);
            boxList2[i].transform.GetChild(1).GetComponent<Animator>().enabled = false;
        }
    }

    void loop()
    {
        for (int i = 0; i < grid.childCount; i++)
        {
            grid.transform.GetChild(i).gameObject.AddComponent<MouseClick>();
        }
        for (int i = 0; i < grid2.childCount; i++)
        {
            grid2.transform.GetChild(i).gameObject.AddComponent<MouseClick>();
        }
    }

    /// <summary>
    /// Beta is forced once count reaches NoOfColorCell, taken on a coin flip while fewer than
    /// listNo − NoOfColorCell betas exist, and alpha otherwise. Whenever count equals NoOfColorCell
    /// there is still room for a beta, so a pattern ends with exactly NoOfColorCell alphas: 4 cells
    /// with a target of 2 give 2 alpha and 2 beta in random order.
    /// </summary>
    void ColorCell(GameObject obj)
    {
        int i = Random.Range(0, 2);
        if (count== NoOfColorCell && count2< listNo - NoOfColorCell)
        {
            obj.transform.GetChild(1).gameObject.SetActive(true);
            obj.transform.tag = "beta";
            count2++;
        }
        else if (i == 0 && count2 < listNo - NoOfColorCell)
        {
            obj.transform.GetChild(1).gameObject.SetActive(true);
            obj.transform.tag = "beta";
            count2++;
        }
        else
        {
            obj.transform.GetChild(0).gameObject.SetActive(true);
            obj.transform.tag = "alpha";
            count++;
        }
    }

    /// <summary>
    /// Turns off Animator and AudioSource on both sprites of the previous cell and turns them on
    /// for a different random shown cell. The do-while needs at least two shown cells to end; each
    /// pattern has at least four.
    /// </summary>
    void animationControl()
    {
        int n;
        do {
            n = Random.Range(0, ShowCellList.Count);
        } while (n == lastAnim);
        Debug.Log("x= "+n);
        ShowCellList[lastAnim].transform.GetChild(0).GetComponent<Animator>().enabled = false;
        ShowCellList[lastAnim].transform.GetChild(0).GetComponent<AudioSource>().enabled = false;
        ShowCellList[lastAnim].transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
        ShowCellList[lastAnim].transform.GetChild(1).GetComponent<Animator>().enabled = false;
        ShowCellList[n].transform.GetChild(0).GetComponent<Animator>().enabled = true;
        ShowCellList[n].transform.GetChild(0).GetComponent<AudioSource>().enabled = true;
        ShowCellList[n].transform.GetChild(1).GetComponent<Animator>().enabled = true;
        ShowCellList[n].transform.GetChild(1).GetComponent<AudioSource>().enabled = true;
        lastAnim = n;

    }
}
