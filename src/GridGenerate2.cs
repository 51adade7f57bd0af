/*
 * Runs an ordering board on a 3x6 grid. Start reads the player's choice and the level type,
 * creates the cells, fills a first round and adds MouseClick2 to each cell. Each ShowGrid round
 * places CellShowNumbr tiles; each tile gets a cell from getPosition, a distinct picture from
 * AddingChild and a number from a rising band from NumberOnCell. The shared fields range,
 * bandStart, bandEnd, group and inTurn are reset at the top of ShowGrid and advanced once per
 * tile, so a tile's place in the fill order decides both its cell group and its number band.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class GridGenerate2 : MonoBehaviour
{
    dataMove data;
    public Sprite[] helpsprite;
    public GameObject helpObject;
    GameObject cell;
    GameObject cell1;
    GameObject cell2;
    /// <summary>
    /// Multiplier for type 1 numbers. ShowGrid flips it each time the tile count grows, and once
    /// growing is false NumberOnCell redraws it for each tile.
    /// </summary>
    int sign = 1;
    int range = 1;
    public GameObject[] childs;
    GameObject A;
    public int levelSelect;
    [HideInInspector]
    public int typeOfLevel;
    bool growing = true;
    /// <summary>
    /// CellNum group used for the next tile while inTurn is true.
    /// </summary>
    int group;
    int bandStart, bandEnd;
    int picture;
    public Transform grid2;
    public GameObject GridCell, right, wrong;
    [HideInInspector]
    public List<float> NumArray = new List<float>();
    [HideInInspector]

    List<int> selected = new List<int>();
    [HideInInspector]
    List<int> planetImage = new List<int>();
    int row2 = 3;
    int col2 = 6;
    bool inTurn = true;
    List<GameObject> boxList2 = new List<GameObject>();
    [HideInInspector]
    public List<GameObject> ShowCellList = new List<GameObject>();
    /// <summary>
    /// Cell index is row*6+column. Group 0 is columns 0-1 of all rows, group 1 is columns 4-5,
    /// group 2 is the middle of the top row and group 3 is the middle of the bottom row. Cells 8
    /// and 9 belong to no group, so they never get a tile.
    /// </summary>
    int[][] CellNum = new int[4][];
    [HideInInspector]
    public int CellShowNumbr = 2;
    /// <summary>
    /// Normal rounds played at the current tile count.
    /// </summary>
    int threeTurn;
    // Start is called before the first frame update
    void Start()
    {
        data = FindObjectOfType<dataMove>();
        levelSelect = data.Ascfunctn();
        typeOfLevel = dataMove.LevelType;
        helpObject.GetComponent<Image>().sprite = helpsprite[levelSelect];
        CellNum[0] = new int[]
        {
            0,1,6,7,12,13
        };
        CellNum[1] = new int[]
       {
            4,5,10,11,16,17
       };
        CellNum[2] = new int[]
        {
            2,3 
        };
        CellNum[3] = new int[]
        {
            14,15
        };
        gridInit();
        loop();
    }
    /// <summary>
    /// Redraws the picture index from 0-5 until it is unused this round. At most six tiles are ever
    /// filled, so a free picture always exists.
    /// </summary>
    void AddingChild(int a)
    {
        
            do
            {
                picture = Random.Range(0, 6);

            } while (planetImage.Contains(picture));
        
        planetImage.Add(picture);
        A = Instantiate(childs[picture]).gameObject;
        A.transform.SetParent(grid2.GetChild(a));
        A.transform.SetSiblingIndex(0);
        A.transform.localScale = new Vector3(1, 1, 1);
        A.transform.localPosition = Vector3.zero;

        cell1 = Instantiate(right).gameObject;
        cell1.transform.SetParent(grid2.GetChild(a));
        cell1.transform.SetSiblingIndex(1);
        cell1.transform.localScale = new Vector3(1f, 1f, 1f);
        cell1.transform.localPosition = Vector3.zero;
        cell1.SetActive(false);

        cell2 = Instantiate(wrong).gameObject;
        cell2.transform.SetParent(grid2.GetChild(a));
        cell2.transform.SetSiblingIndex(2);
        cell2.transform.localScale = new Vector3(1f, 1f, 1f);
        cell2.transform.localPosition = Vector3.zero;
        cell2.SetActive(false);



    }
    void gridInit()
    {
        for (int i = 0; i < row2; i++)
        {
            float x = -6.7471f;
            float y = 2.5868f + (i * -2.8168f);
            for (int j = 0; j < col2; j++)
            {
                cell = Instantiate(GridCell);
                cell.gameObject.transform.position = new Vector3(x, y, -1);
                cell.transform.SetParent(grid2);
                cell.name = cell.name + "[" + i + "][" + j + "]";
                boxList2.Add(cell);
                x += 2.6671f;
            }
        }
        ShowGrid(false);
    }
    /// <summary>
    /// Every third normal round adds one tile and flips the sign used for type 1. An undo sets
    /// threeTurn to 1 and does not count as a turn. Once the count reaches 7 it is redrawn at
    /// random between 5 and 6 from then on (growing stays false).
    /// </summary>
    public void ShowGrid(bool undo)
    {
        range = 1;
        inTurn = true;
        bandStart = 1;
        bandEnd = 10;
        if (undo)
        {
            threeTurn = 1;
        }
        // From the start, rounds 1-3 show 2 tiles and round 4 shows 3 and flips sign. After an
        // undo sets threeTurn to 1, the count grows on the third normal round that follows.
        if (threeTurn==3)
        {
            CellShowNumbr++;
            sign *= -1;
            threeTurn =0;
        }

        
        if (CellShowNumbr >= 7 || !growing)
        {
            CellShowNumbr = Random.Range(5, 7);
            growing = false;

        }

        group = 0;
        selected.Clear();
        NumArray.Clear();
        planetImage.Clear();
        // clearGrid only hides cells, so its order relative to destroyChild does not matter.
        clearGrid();
        destroyChild();
        ShowCellList.Clear();

            // Band limits bandStart and bandEnd grow with each tile, so tiles are filled in
            // ascending order by band, not by position.
            for (int i = 0; i < CellShowNumbr; i++)
            {

                int j = getPosition();
                AddingChild(j);
                boxList2[j].SetActive(true);
                ShowCellList.Add(boxList2[j]);
                NumberOnCell(boxList2[j]);
            }
        

        for (int i = 0; i < NumArray.Count; i++)
        {

            Debug.Log(NumArray[i]);
        }
        if (!undo)
        {
            threeTurn++;
        }


    }
    /// <summary>
    /// While inTurn is true, tiles 1 to 4 each take a random cell from groups 0, 1, 2 and 3 in that
    /// order. From the fifth tile on, inTurn is false and each try picks a random group. The loop
    /// retries until the cell is not in selected; with at most six tiles and 16 grouped cells, a
    /// free one exists.
    /// </summary>
    int getPosition()
    {
        int num;
        do
        {
            if (group >= CellNum.Length)
            {
                inTurn = false;
            }
            if (!inTurn)
            {
                group = Random.Range(0, CellNum.Length);

            }
            num = CellNum[group][Random.Range(0, CellNum[group].Length)];
        }
        while (selected.Contains(num));
        selected.Add(num);
        if (inTurn)
        {
            group++;
        }
        return num;
    }


    void destroyChild()
    {

        for (int i = 0; i < boxList2.Count; i++)
        {
            for (int j = 0; j < boxList2[i].transform.childCount; j++)
            {

                Destroy(boxList2[i].transform.GetChild(j).gameObject);
            }
        }
    }

    void clearGrid()
    {

        for (int i = 0; i < boxList2.Count; i++)
        {
            boxList2[i].SetActive(false);
        }
    }

    /// <summary>
    /// Tile n (from 1) draws from band [bandStart, 10n), from the previous band's top.
    /// That gives 1-9, 10-19, 20-29, and so on, so each value is larger than the one before. Type 1
    /// multiplies by sign, so with -1 the order is reversed. Type 2 shows the value divided by ten.
    /// Other types draw up to bandEnd*100, so bands overlap there.
    /// </summary>
    void NumberOnCell(GameObject obj)
    {
        int number;
        int[] signs = { -1, 1 };
        if (CellShowNumbr >= 7 || !growing)
        {
            sign = signs[Random.Range(0, signs.Length)];
        }

        bandEnd = (range * 10);
        

        do
        {
            if(typeOfLevel==1)
            {
                number=(Random.Range(bandStart, bandEnd)*sign);
            }else if(typeOfLevel==3)
            {
                number = Random.Range(bandStart, bandEnd);
            }
            else
            {
                number = Random.Range(bandStart, bandEnd * 100);
            }
        } while (NumArray.Contains(number));

        NumArray.Add(number);
        if (typeOfLevel == 2)
        {
            obj.transform.GetChild(0).GetChild(0).GetComponent<TextMeshPro>().text = (number * 0.1).ToString();
        }
        else if (typeOfLevel == 4)
        {
            obj.transform.GetChild(0).GetChild(0).GetComponent<TextMeshPro>().text = number.ToString();
        }
        else
        {
            obj.transform.GetChild(0).GetChild(0).GetComponent<TextMeshPro>().text = number.ToString();
        }
        obj.transform.tag = "alpha";
        // Sorting keeps NumArray ascending even when type 1 with sign -1 adds values in descending
        // order.
        NumArray.Sort();
        bandStart = bandEnd;
        range++;
    }

  
    /// <summary>
    /// Adds MouseClick2 to each cell once; rounds only replace the cells' children.
    /// </summary>
    void loop()
    {

        for (int i = 0; i < grid2.childCount; i++)
        {
            grid2.transform.GetChild(i).gameObject.AddComponent<MouseClick2>();
        }
    }
}
