/*
 * Runs a number-comparison board. Start reads the player's choice and the level type from
 * dataMove, lays out two grids of hidden GridCell tiles, fills the first round, and then wakes a
 * random shown tile every 1.5 seconds. Each ShowGrid round picks a target and writes the question.
 * It then rebuilds every cell's picture and right/wrong markers and picks one of ten tile shapes,
 * never the same as the last. It fills that shape's tiles through NumberOnCell, NumberOnCell1 or
 * NumberOnCell2, depending on the level type. The three fillers share NumArray, count, count2 and
 * NoOfColorCell, which ShowGrid resets first, and they tag the tiles whose number fits the
 * question "alpha" and the rest "beta".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class GridGenerate1 : MonoBehaviour
{
    dataMove data;
    GameObject cell;
    GameObject cell1;
    GameObject cell2;
    int levelSelect;
    [HideInInspector]
    public int typeOfLevel;
    /// <summary>
    /// Type 2 target, rounded to one decimal in ShowGrid; only type 2 reads it for the question and
    /// the tiles.
    /// </summary>
    float decimalValue;
    string SelectChar;
    public Transform grid;
    public Transform grid2;
    public GameObject GridCell, right, wrong;

    public Text QuestionText;

    
    private string[] character = { "char1", "char2" };

    
    /// <summary>
    /// Every value placed in the current round, starting with the target, so each filler redraws a
    /// candidate already shown; integers are stored as floats.
    /// </summary>
    List<float> NumArray = new List<float>();
    /// <summary>
    /// Tiles given tags[0] this round. count2 counts tags[1] tiles and is capped at listNo -
    /// NoOfColorCell.
    /// </summary>
    int count;
    int count2;

    /// <summary>
    /// How many shown tiles get tags[0]; the fillers' branch order makes count end exactly at this
    /// value.
    /// </summary>
    int NoOfColorCell;

    /// <summary>
    /// grid is 4x7 (28 cells) and grid2 is 5x6 (30 cells). A cell's index in its list is
    /// row*col+column, so row 2, column 3 of grid is 2*7+3 = 17.
    /// </summary>
    int row=4;
    int col=7;
    int row2 = 5;
    int col2 =6;
    /// <summary>
    /// Cells in creation order, so CellNum indices address them row by row.
    /// </summary>
    List<GameObject> boxList = new List<GameObject>();
    List<GameObject> boxList2 = new List<GameObject>();
    [HideInInspector]
    public List<GameObject> ShowCellList = new List<GameObject>();

    /// <summary>
    /// Starts at 10 and keeps its last value for level types that have no branch in ShowGrid.
    /// </summary>
    int targetNo = 10;
    public GameObject[] childs;
    public Sprite[] helpsprite;
    public GameObject helpObject;
    int listNo;
    /// <summary>
    /// Index of the previous shape, so ShowGrid never shows the same shape twice in a row; its
    /// start value of 0 also keeps shape 0 out of the first round.
    /// </summary>
    int lastNo;
    /// <summary>
    /// Ten tile shapes given as cell indices: shapes 0-4 index boxList (grid) and 5-9 index
    /// boxList2 (grid2). For example, {3,10,17,24} is column 3 of all four rows of grid.
    /// </summary>
    int[][] CellNum = new int[10][];
    /// <summary>
    /// ShowCellList index of the tile whose animator animationControl last enabled; ShowGrid resets
    /// it to 0.
    /// </summary>
    int lastAnim;
    // Start is called before the first frame update
    void Start()
    {
        data = FindObjectOfType<dataMove>();
        levelSelect = data.Grefunctn();
        typeOfLevel = dataMove.LevelType;
        // Level type 1 swaps 0 and 1 for ShowGrid's flipped question wording for negative numbers;
        // the help sprite follows the choice itself, as on the other types.
        if(typeOfLevel==1)
        {
            if(levelSelect==0)
            {
                levelSelect = 1;
            }
            else if(levelSelect==1)
            {
                levelSelect = 0;
            }

        }
        // The help sprite is indexed with the unswapped choice, so helpsprite needs an entry for
        // each value Grefunctn returns.
        helpObject.GetComponent<Image>().sprite = helpsprite[data.Grefunctn()];
        CellNum[0] = new int[]
        {
        3, 10,17,24
        };
        CellNum[1] = new int[]
        {
            9,10,11,16,17,18 
        };
        CellNum[2] = new int[]
        {
            2,3,4,9,10,11,16,17,18,23,24,25
        };
        CellNum[3] = new int[]
        {
            8,9,10,11,12,15,16,17,18,19
        };
        CellNum[4] = new int[]
        {
            1,2,3,4,5,8,12,15,19,22,23,24,25,26
        };
        CellNum[5] = new int[]
        {
            2,3,8,9,14,15,20,21,26,27
        };
        CellNum[6] = new int[]
        {
            13,14,15,16
        };
        CellNum[7] = new int[]
        {
            8,9,14,15,20,21
        };
        CellNum[8] = new int[]
        {
            7,8,9,10,13,14,15,16,19,20,21,22
        };
        CellNum[9] = new int[]
        {
            12,13,14,15,16,17
        };

        // gridInit must run before loop, which adds MouseClick1 to the cells it creates. gridInit
        // also fills the first round, so ShowCellList has tiles before animationControl first runs
        // at one second.
        gridInit();
        loop();
        InvokeRepeating("animationControl", 1f, 1.5f);
    }
    GameObject A;
    /// <summary>
    /// Gives every cell of both grids, shown or not, a fresh picture at sibling 0 and hidden right
    /// and wrong markers at siblings 1 and 2. clearGrid and animationControl reach the picture as
    /// GetChild(0).
    /// </summary>
    void AddingChild()
    {
        
        int beginning = 0;
        int end = 2;
        // SelectChar is never assigned here, so unless set elsewhere the range stays beginning=0,
        // end=2, i.e. childs[0] or childs[1].
        if(SelectChar=="char2")
        {
            beginning = 4;
            end = 8;
        }
        // Integer Random.Range excludes the upper bound, so n1 is 0 or 1 here, or 4 to 7 for
        // char2.
        int n1 = Random.Range(beginning, end);
        int n2;
        
        // n2 is drawn distinct from n1 with at least two choices in each range, so the loop ends.
        do
        {
            n2 = Random.Range(beginning, end);
        }
        while (n2 == n1);
        
        for (int p = 0; p < grid.childCount; p++)
        {
            // Every cell in both grids gets the same picture, childs[n1], this round.
            A = Instantiate(childs[n1]).gameObject;
            A.transform.SetParent(grid.GetChild(p));
            // Sibling index 0 puts the new picture ahead of the old children, which Destroy only
            // removes at the end of the frame, so GetChild(0) finds the new one.
            A.transform.SetSiblingIndex(0);
            A.transform.localScale = new Vector3(3, 3, 1);
            A.transform.localPosition = Vector3.zero;
           
            cell1 = Instantiate(right).gameObject;
            cell1.transform.SetParent(grid.GetChild(p));
            cell1.transform.SetSiblingIndex(1);
            cell1.transform.localScale = new Vector3(1f, 1f, 1f);
            cell1.transform.localPosition = Vector3.zero;
            cell1.SetActive(false);

            cell2 = Instantiate(wrong).gameObject;
            cell2.transform.SetParent(grid.GetChild(p));
            cell2.transform.SetSiblingIndex(2);
            cell2.transform.localScale = new Vector3(1f, 1f, 1f);
            cell2.transform.localPosition = Vector3.zero;
            cell2.SetActive(false);

        }

        for (int p = 0; p < grid2.childCount; p++)
        {
            A = Instantiate(childs[n1]).gameObject;
            A.transform.SetParent(grid2.GetChild(p));
            A.transform.SetSiblingIndex(0);
            A.transform.localScale = new Vector3(3, 3, 1);
            A.transform.localPosition = Vector3.zero;

            cell1 = Instantiate(right).gameObject;
            cell1.transform.SetParent(grid2.GetChild(p));
            cell1.transform.SetSiblingIndex(1);
            cell1.transform.localScale = new Vector3(1f, 1f, 1f);
            cell1.transform.localPosition = Vector3.zero;
            cell1.SetActive(false);

            cell2 = Instantiate(wrong).gameObject;
            cell2.transform.SetParent(grid2.GetChild(p));
            cell2.transform.SetSiblingIndex(2);
            cell2.transform.localScale = new Vector3(1f, 1f, 1f);
            cell2.transform.localPosition = Vector3.zero;
            cell2.SetActive(false);

        }

    }
    void gridInit()
    {


        for (int i = 0; i < row; i++)
        {
            float x = -4.778f;
            // Rows step down 1.726 from y 2.466 and columns step right 1.611 from x -4.778, so
            // cell [3][6] sits near (4.888, -2.712).
            float y = 2.466f + (i * -1.726f);
            for (int j = 0; j < col; j++)
            {
                cell = Instantiate(GridCell);
                cell.gameObject.transform.position = new Vector3(x, y, -1);
                cell.transform.SetParent(grid);
                cell.name = cell.name + "[" + i + "][" + j + "]";
                boxList.Add(cell);
                // Cells start hidden; ShowGrid shows only the chosen shape's cells.
                cell.SetActive(false);
                x += 1.6110f;
            }
        }
        for (int i = 0; i < row2; i++)
        {
            float x = -4.004089f;
            float y = 3.121838f + (i * -1.743898f);
            for (int j = 0; j < col2; j++)
            {
                cell = Instantiate(GridCell);
                cell.gameObject.transform.position = new Vector3(x, y, -1);
                cell.transform.SetParent(grid2);
                cell.name = cell.name + "[" + i + "][" + j + "]";
                boxList2.Add(cell);
                cell.SetActive(false);
                x += 1.610999f;
            }
        }
        ShowGrid();
    }
    
    public void ShowGrid()
    {
        
        NumArray.Clear();
        // Integer Random.Range excludes the upper bound, so type 1 targets run from -20 to 19
        // without 0, type 3 from 20 to 49 and type 4 from 100 to 1199.
        if (typeOfLevel == 1)
        {
            do
            {
                targetNo = Random.Range(-20, 20);
            }
            while (targetNo == 0);
        }
        else if (typeOfLevel == 2)
        {
            decimalValue = Random.Range(10.0f, 40f);
        }
        else if (typeOfLevel == 3)
        {
            targetNo = Random.Range(20, 50);
        }
        else if (typeOfLevel == 4)
        {
            targetNo = Random.Range(100, 1200);
        }
        
        // Rounding matters for type 2 only; for example, 23.46 becomes 23.5, and the question
        // shows that rounded value.
        decimalValue = Mathf.Round(decimalValue * 10f) / 10f;
        Debug.Log("greater number= "+targetNo);
        // The shown target goes into NumArray first so no tile can show the target itself.
        NumArray.Add(typeOfLevel == 2 ? decimalValue : targetNo);

        // With Start's swap for type 1, the raw choice 0 reads "Greater than" and 1 reads "Less
        // than" on every level type.
        QuestionText.text = "Greater than " + targetNo;
        if (levelSelect == 1)
        {
            QuestionText.text = "Less than " + targetNo;
        }
        if (typeOfLevel == 1)
        {
            QuestionText.text = "Less than " + targetNo;
            if (levelSelect == 1)
            {
                QuestionText.text = "Greater than " + targetNo;
            }
        }
        if (typeOfLevel == 2)
        {
            QuestionText.text = "Greater than " + decimalValue;
            if (levelSelect == 1)
            {
                QuestionText.text = "Less than " + decimalValue;
            }
        }

        // AddingChild must run before clearGrid: in the first round the cells have no children
        // yet, and clearGrid reads GetChild(0).
        destroyChild();
        AddingChild();
        lastAnim = 0;
        ShowCellList.Clear();
        clearGrid();

        count = 0;
        count2 = 0;

        int j;
        // Redraws until the shape differs from the previous one; with ten shapes there is always
        // another choice.
        do
        {

            j = Random.Range(0, CellNum.Length);
        } while (j == lastNo);
        lastNo = j;
        listNo = CellNum[j].Length;
        // Integer Random.Range gives listNo/2-1 to listNo/2+1. For a six-tile shape, 2, 3 or 4
        // tiles get tags[0]; for a four-tile shape, 1 to 3.
        NoOfColorCell = Random.Range((listNo / 2) - 1, (listNo / 2) + 2);
        // Shapes 0-4 fit the 28 cells of grid and shapes 5-9 the 30 cells of grid2, so only one
        // grid is shown per round.
        if (j < 5)
        {
            grid2.gameObject.SetActive(false);
            grid.gameObject.SetActive(true);
            for (int i = 0; i < CellNum[j].Length; i++)
            {
                boxList[CellNum[j][i]].SetActive(true);
                ShowCellList.Add(boxList[CellNum[j][i]]);
                if (typeOfLevel == 2)
                {
                    NumberOnCell2(boxList[CellNum[j][i]]);
                }
                else if(typeOfLevel==1)
                {
                    NumberOnCell1(boxList[CellNum[j][i]]);
                }else
                {
                    NumberOnCell(boxList[CellNum[j][i]]);
                }
            }
        }
        else
        {
            grid2.gameObject.SetActive(true);
            grid.gameObject.SetActive(false);
            for (int i = 0; i < CellNum[j].Length; i++)
            {
                boxList2[CellNum[j][i]].SetActive(true);
                ShowCellList.Add(boxList2[CellNum[j][i]]);
                if (typeOfLevel == 2)
                {
                    NumberOnCell2(boxList2[CellNum[j][i]]);
                }
                else if(typeOfLevel==1)
                {
                    NumberOnCell1(boxList2[CellNum[j][i]]);
                }else
                {
                    NumberOnCell(boxList2[CellNum[j][i]]);
                }
            }
            
        }

    }
    /// <summary>
    /// Empties every cell of both grids. Destroy removes objects at the end of the frame, so
    /// childCount stays fixed during the loop and every child is reached.
    /// </summary>
    void destroyChild()
    {

        for (int i = 0; i < boxList.Count; i++)
        {
            for (int j = 0; j < boxList[i].transform.childCount; j++)
            {
                Destroy(boxList[i].transform.GetChild(j).gameObject);
            }
        }

        for (int i = 0; i < boxList2.Count; i++)
        {
            for (int j = 0; j < boxList2[i].transform.childCount; j++)
            {
                Destroy(boxList2[i].transform.GetChild(j).gameObject);
            }
        }
    }

    /// <summary>
    /// Hides all cells and resets each picture's sound and animation and each cell's collider for
    /// the new round.
    /// </summary>
    void clearGrid()
    {

        for (int i = 0; i < boxList.Count; i++)
        {
            boxList[i].SetActive(false);
            boxList[i].transform.GetChild(0).GetComponent<AudioSource>().enabled = false;
            boxList[i].transform.GetChild(0).GetComponent<Animator>().enabled = false;
            boxList[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        for (int i = 0; i < boxList2.Count; i++)
        {
            boxList2[i].SetActive(false);
            boxList2[i].transform.GetChild(0).GetComponent<AudioSource>().enabled = false;
            boxList2[i].transform.GetChild(0).GetComponent<Animator>().enabled = false;
            boxList2[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    /// <summary>
    /// Used for every level type except 1 and 2. Both candidates are drawn and redrawn until new to
    /// NumArray, though only one is placed. For target 20, GreaterNo is 21 to 59 and LessNo is 0 to
    /// 19.
    /// </summary>
    void NumberOnCell(GameObject obj)
    {
        int GreaterNo;
        do
        {
            GreaterNo = Random.Range(targetNo + 1, 3 * targetNo);
        } while (NumArray.Contains(GreaterNo));
        int LessNo;
        do
        {
            LessNo = Random.Range(0, targetNo);
        } while (NumArray.Contains(LessNo));

        // tags[0] goes to GreaterNo. Choice 1 swaps the tags, so the numbers that fit the question
        // are always "alpha".
        int k = Random.Range(0, 2);
        string[] tags = { "alpha", "beta" };
        if (levelSelect == 1)
        {
            tags[0] = "beta";
            tags[1] = "alpha";
        }

        // Branch order fixes the split. Once count reaches NoOfColorCell, tiles go to the tags[1]
        // side until its quota is full; once that quota is full, tiles go to tags[0]. A round
        // therefore ends with exactly NoOfColorCell tags[0] tiles, e.g. three and three for six
        // tiles with NoOfColorCell 3.
        if (count == NoOfColorCell && count2 < listNo - NoOfColorCell)
        {
            obj.transform.GetChild(0).GetComponentInChildren<TextMeshPro>().text = LessNo.ToString();
            NumArray.Add(LessNo);
            obj.transform.tag = tags[1];
            count2++;
        }
        else
        if (k == 0 && count2 < listNo - NoOfColorCell)
        {
            obj.transform.GetChild(0).GetComponentInChildren<TextMeshPro>().text = LessNo.ToString();
            NumArray.Add(LessNo);
            obj.transform.tag = tags[1];
            count2++;
        }
        else
        {
            obj.transform.GetChild(0).GetComponentInChildren<TextMeshPro>().text = GreaterNo.ToString();
            NumArray.Add(GreaterNo);
            obj.transform.tag = tags[0];
            count++;
        }
    }
    /// <summary>
    /// Used for type 1. LessNo lies below the target and GreaterNo above it. For target -5:
    /// LessNo from -50 to -7, GreaterNo from -4 to 49. For target 5: LessNo from -50 to 4,
    /// GreaterNo from 6 to 49. A side whose quota is full is not redrawn, as target 1 has only
    /// eight numbers above.
    /// </summary>
    void NumberOnCell1(GameObject obj)
    {
        Debug.Log("im here");
        int LessNo;
        do
        {
            if (targetNo < 0)
            {
                LessNo = Random.Range(10 * targetNo, targetNo - 1);
            }
            else
            {
                LessNo = Random.Range(-10 * targetNo, targetNo);
            }
        } while (NumArray.Contains(LessNo) && count < NoOfColorCell);

        int GreaterNo;
        do
        {

            if (targetNo < 0)
            {
                GreaterNo = Random.Range(targetNo + 1, -10 * targetNo);
            }
            else
            {
                GreaterNo = Random.Range(targetNo + 1, 10 * targetNo);
            }
        } while (NumArray.Contains(GreaterNo) && count2 < listNo - NoOfColorCell);
        Debug.Log("length "+NumArray.Count);
        // k gives each tile an even chance of the tags[1] side while that side's quota lasts.
        int k = Random.Range(0, 2);
        string[] tags = { "alpha", "beta" };
        if (levelSelect == 1)
        {
            tags[0] = "beta";
            tags[1] = "alpha";
        }
        // Here the tags[1] side gets GreaterNo and tags[0] gets LessNo, the reverse of the other
        // fillers. Together with Start's swap, this again tags the numbers fitting the question
        // "alpha".
        if (count == NoOfColorCell && count2 < listNo - NoOfColorCell)
        {
            obj.transform.GetChild(0).GetComponentInChildren<TextMeshPro>().text = GreaterNo.ToString();
            NumArray.Add(GreaterNo);
            obj.transform.tag = tags[1];
            count2++;
        }
        else
        if (k == 0 && count2 < listNo - NoOfColorCell)
        {
            obj.transform.GetChild(0).GetComponentInChildren<TextMeshPro>().text = GreaterNo.ToString();
            NumArray.Add(GreaterNo);
            obj.transform.tag = tags[1];
            count2++;
        }
        else
        {
            obj.transform.GetChild(0).GetComponentInChildren<TextMeshPro>().text = LessNo.ToString();
            NumArray.Add(LessNo);
            obj.transform.tag = tags[0];
            count++;
        }
    }

    /// <summary>
    /// Used for type 2. Each call rounds both candidates to either one or two decimals, chosen at
    /// random per tile. For target 12.3 with 10: GreaterNo falls in 13.3-36.9 and LessNo in 0-12.3.
    /// </summary>
    void NumberOnCell2(GameObject obj)
    {
        int[] scales = { 10, 100 };
        int scale = Random.Range(0, scales.Length);

        float GreaterNo;
        do
        {
            GreaterNo = Random.Range(decimalValue + 1f, 3 * decimalValue);
            // Rounding can lift LessNo up to the target itself, and the target is already in
            // NumArray, so the loop then redraws.
            GreaterNo = Mathf.Round(GreaterNo * scales[scale]) / scales[scale];

        }
        while (NumArray.Contains(GreaterNo));
        float LessNo;
        do
        {
            LessNo = Random.Range(0f, decimalValue);
            LessNo = Mathf.Round(LessNo * scales[scale]) / scales[scale];
        }
        while (NumArray.Contains(LessNo));
        int k = Random.Range(0, 2);
        string[] tags = { "alpha", "beta" };
        if (levelSelect == 1)
        {
            tags[0] = "beta";
            tags[1] = "alpha";
        }
        // Same split as NumberOnCell: LessNo takes the tags[1] side and GreaterNo the tags[0]
        // side.
        if (count == NoOfColorCell && count2 < listNo - NoOfColorCell)
        {
            obj.transform.GetChild(0).GetComponentInChildren<TextMeshPro>().text = LessNo.ToString();
            NumArray.Add(LessNo);
            obj.transform.tag = tags[1];
            count2++;
        }
        else
        if (k == 0 && count2 < listNo - NoOfColorCell)
        {
            obj.transform.GetChild(0).GetComponentInChildren<TextMeshPro>().text = LessNo.ToString();
            NumArray.Add(LessNo);
            obj.transform.tag = tags[1];
            count2++;
        }
        else
        {
            obj.transform.GetChild(0).GetComponentInChildren<TextMeshPro>().text = GreaterNo.ToString();
            NumArray.Add(GreaterNo);
            obj.transform.tag = tags[0];
            count++;

        }
    }

    /// <summary>
    /// Adds MouseClick1 to every cell of both grids, once, from Start. ShowGrid replaces only the
    /// cells' children, so these components stay across rounds.
    /// </summary>
    void loop()
    {

        for (int i = 0; i < grid.childCount; i++)
        {
            grid.transform.GetChild(i).gameObject.AddComponent<MouseClick1>();
        }
        for (int i = 0; i < grid2.childCount; i++)
        {
            grid2.transform.GetChild(i).gameObject.AddComponent<MouseClick1>();
        }
    }
    /// <summary>
    /// Runs every 1.5 seconds. It stops the animation and sound on the previous tile's picture and
    /// starts the animator of another shown tile. Every shape has at least four tiles, so the
    /// do-while finds a different index. After ShowGrid resets lastAnim to 0, the next call turns
    /// off tile 0 of the new shape.
    /// </summary>
    void animationControl()
    {
        int playanim;
        do
        {
            playanim = Random.Range(0, ShowCellList.Count);
        } while (playanim == lastAnim);
        ShowCellList[lastAnim].transform.GetChild(0).GetComponent<Animator>().enabled = false;
        ShowCellList[lastAnim].transform.GetChild(0).GetComponent<AudioSource>().enabled = false;

        ShowCellList[playanim].transform.GetChild(0).GetComponent<Animator>().enabled = true;
        lastAnim = playanim;
    }



}
