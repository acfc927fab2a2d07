/*
 * Runs one round over a set of cells. It picks a random subset, marks the first pick as the main
 * target, slides the picks into a row, and after a delay moves each pick to another pick's
 * recorded position. CalCulatedRandomIndex picks and activates the cells. The first pick's
 * CPatten9ShowCount flashes, then calls back into CheckPatten9SelectCount, which starts the row
 * moves, records the positions in a random order through a TypeN method and schedules
 * CheckPatten9SelectEnd. The EndMove methods read that list backwards, so the final layout depends
 * on both the TypeN order and the reversal. Only rounds of two to five picks move.
 */
using System.Collections.Generic;
using UnityEngine;

public class CPatten9 : MonoBehaviour
{
    /// <summary>
    /// Pool of candidate cells. Every cell that can be picked needs a CPatten9ShowCount component,
    /// and the pool must hold at least Patten9TargetCount + 1 cells for a round to fill.
    /// </summary>
    public GameObject[] _Patten9s;

    /// <summary>
    /// Cells picked this round, in pick order. Index 0 is the cell that received ShowMainTargeting,
    /// and the index also fixes which recorded position each cell takes in the EndMove methods.
    /// </summary>
    List<GameObject> _Patten9SelectList;
    /// <summary>
    /// Positions captured by the TypeN methods in a random order; EndMove sends cell i to entry
    /// Count-1-i. Only the x component is used, because CalcuLatedDistAndMove moves along x only.
    /// </summary>
    List<Vector2> _Pattent9StandardVectorList;

    /// <summary>
    /// Guards CheckPatten9SelectEnd so the end moves run once; nothing in this class sets it back
    /// to false.
    /// </summary>
    public bool _isEnd;
    /// <summary>
    /// Seconds between the start moves and the end moves. It is counted by Invoke, so it stretches
    /// or stops with Time.timeScale.
    /// </summary>
    public float Patten9MidDelayTime;

    /// <summary>
    /// Overwritten in Start with TargetIndexNum - 1. Patten9SortStart then picks one more than
    /// this, so the round picks TargetIndexNum cells: TargetIndexNum 3 gives 2 here and 3 picks.
    /// </summary>
    public int Patten9TargetCount;
    CStageLoadInfoManager _StageLoadInfo;

    // Use this for initialization
    void Start()
    {

        // Requires a GameObject named StageLoadInfoManager with a CStageLoadInfoManager component
        // in the scene when Start runs.
        _StageLoadInfo = GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>();
        Patten9TargetCount = _StageLoadInfo.TargetIndexNum - 1;
    }
    /// <summary>
    /// Starts a round. It copies the pool into a throwaway list so that removals during picking
    /// leave _Patten9s intact, and it replaces both round lists so the previous round's picks and
    /// positions are dropped.
    /// </summary>
    public void CalCulatedRandomIndex()
    {
        int Index = Patten9TargetCount;
        Debug.Log("인덱스 : " + Index);

        List<GameObject> CellList = new List<GameObject>();

        _Pattent9StandardVectorList = new List<Vector2>();
        _Patten9SelectList = new List<GameObject>();

        for (int i = 0; i < _Patten9s.Length; i++)
        {
            CellList.Add(_Patten9s[i]);
        }

        Patten9SortStart(Index, CellList);
    }
    /// <summary>
    /// Draws index + 1 distinct cells at random from _Patten9List, activating each and appending it
    /// to _Patten9SelectList. The passed list is consumed as it goes, and only the first draw
    /// becomes the main target.
    /// </summary>
    public void Patten9SortStart(int index, List<GameObject> _Patten9List)
    {
        //index = 갯수 
        for (int i = 1; i < index +2 ; i++)
        {
            // The int overload of Range excludes the upper bound, so rand is always a valid index
            // into what remains of the list.
            int rand = Random.Range(0, _Patten9List.Count);
            if (i == 1)
            {
                _Patten9List[rand].GetComponent<CPatten9ShowCount>().ShowMainTargeting();
            }
            _Patten9List[rand].SetActive(true);
            _Patten9SelectList.Add(_Patten9List[rand]);
            // Removing the drawn cell keeps later draws from repeating it; with index 1 the loop
            // runs twice and the pool shrinks by two.
            _Patten9List.Remove(_Patten9List[rand]);
        }

    }

    /// <summary>
    /// Slides the two picks to world x 0.3 and -0.3. The Vector2 is a target position, not an
    /// offset, because CalcuLatedDistAndMove subtracts the current x from it.
    /// </summary>
    public void Patten9StartMove2()
    {
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(0.3f,0f));
        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(-0.3f, 0f));
    }
    /// <summary>
    /// Three picks go to x 0.3, 0 and -0.3, with pick 0 on the positive side.
    /// </summary>
    public void Patten9StartMove3()
    {
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(0.3f, 0f));
        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(0f, 0f));
        _Patten9SelectList[2].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(-0.3f, 0f));
    }
    /// <summary>
    /// Four picks go to x 0.6, 0.3, -0.3 and -0.6, which leaves no cell at x 0.
    /// </summary>
    public void Patten9StartMove4()
    {
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(0.6f, 0f));
        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(0.3f, 0f));
        _Patten9SelectList[2].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(-0.3f, 0f));
        _Patten9SelectList[3].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(-0.6f, 0f));
    }
    /// <summary>
    /// Five picks are spaced 0.3 apart, from 0.6 down to -0.6.
    /// </summary>
    public void Patten9StartMove5()
    {
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(0.6f, 0f));
        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(0.3f, 0f));
        _Patten9SelectList[2].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(0f, 0f));
        _Patten9SelectList[3].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(-0.3f, 0f));
        _Patten9SelectList[4].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(new Vector2(-0.6f, 0f));
    }

    /// <summary>
    /// Called back by the main target's CPatten9ShowCount after its flash. Each TypeN reads
    /// transform.position just after the moves above have started, so it records where the cells
    /// stand at that instant, not their row targets.
    /// </summary>
    public void CheckPatten9SelectCount()
    {
        switch (_Patten9SelectList.Count)
        {
            case 2:
                Patten9StartMove2();
                Type2();
                break;
            case 3:
                Patten9StartMove3();
                Type3();
                break;
            case 4:
                Patten9StartMove4();
                Type4();
                break;
            case 5:
                Patten9StartMove5();
                Type5();
                break;
        }
        // The end step is scheduled even for counts outside 2 to 5, where both switches do
        // nothing.
        Invoke("CheckPatten9SelectEnd", Patten9MidDelayTime);
    }

    /// <summary>
    /// Runs once, Patten9MidDelayTime after the start moves. Each cell's running move is stopped
    /// and the cell is sent to one of the recorded positions.
    /// </summary>
    public void CheckPatten9SelectEnd()
    {
        if (!_isEnd)
        {
            _isEnd = true;
            switch (_Patten9SelectList.Count)
            {
                case 2:
                    Patten9EndMove2();
                    break;
                case 3:
                    Patten9EndMove3();
                    break;
                case 4:
                    Patten9EndMove4();
                    break;
                case 5:
                    Patten9EndMove5();
                    break;
            }
        }


    }
    /// <summary>
    /// Cell i goes to entry Count-1-i. With Type2 rand 0 the list is [p0, p1], so cell 0 goes to
    /// p1, cell 1 goes to p0, and they swap. With rand 1 the list is [p1, p0] and each cell returns
    /// to its own position.
    /// </summary>
    public void Patten9EndMove2()
    {
        // StopAllCoroutines on the cell ends any move still running from the start step, so two
        // move coroutines never translate the same cell at once.
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[1]);

        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[0]);

    }
    /// <summary>
    /// With Type3 rand 0 the outer cells swap and rand 1 leaves all in place. Rand 2 gives [p1, p0,
    /// p2], which sends cell 0 to p2, cell 1 to p0 and cell 2 to p1.
    /// </summary>
    public void Patten9EndMove3()
    {
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[2]);

        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[1]);

        _Patten9SelectList[2].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[2].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[0]);
    }
    /// <summary>
    /// With Type4 rand 0 the order reverses and rand 1 leaves every cell in place. Rand 2 gives
    /// [p1, p0, p3, p2], which sends cells 0 to 3 to p2, p3, p0 and p1.
    /// </summary>
    public void Patten9EndMove4()
    {
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[3]);

        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[2]);

        _Patten9SelectList[2].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[2].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[1]);

        _Patten9SelectList[3].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[3].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[0]);
    }
    /// <summary>
    /// With Type5 rand 0 the row reverses and rand 4 leaves it unchanged. Rand 1 gives [p1, p2, p3,
    /// p4, p0], which sends cells 0 to 4 to p0, p4, p3, p2 and p1.
    /// </summary>
    public void Patten9EndMove5()
    {
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[0].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[4]);

        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[1].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[3]);

        _Patten9SelectList[2].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[2].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[2]);

        _Patten9SelectList[3].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[3].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[1]);

        _Patten9SelectList[4].GetComponent<CPatten9ShowCount>().StopAllCoroutines();
        _Patten9SelectList[4].GetComponent<CPatten9ShowCount>().CalcuLatedDistAndMove(_Pattent9StandardVectorList[0]);
    }

    /// <summary>
    /// Appends the two picks' current positions in one of two orders with equal chance; the EndMove
    /// methods read this list backwards.
    /// </summary>
    void Type2()
    {
        // Yields 0 or 1, so exactly one branch always adds both positions.
        int rand = Random.Range(0, 2);

        if (rand == 0)
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
        }
        else if (rand == 1)
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
        }

    }
    /// <summary>
    /// Offers three of the six possible orders, each equally likely.
    /// </summary>
    void Type3()
    {
        int rand = Random.Range(0, 3);

        if (rand == 0)
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
        }
        else if (rand == 1)
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
        }
        else
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
        }
    }
    /// <summary>
    /// Offers four orders, one for each rand value from 0 to 3.
    /// </summary>
    void Type4()
    {
        int rand = Random.Range(0, 4);

        if (rand == 0)
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[3].transform.position);
        }
        else if (rand == 1)
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[3].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
        }
        else if (rand == 2)
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[3].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
        }
        else
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[3].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
        }
    }
    /// <summary>
    /// Offers five orders. Rand 4 stores the reverse order, which the backwards read in
    /// Patten9EndMove5 turns into no movement.
    /// </summary>
    void Type5()
    {
        int rand = Random.Range(0, 5);

        if (rand == 0)
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[3].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[4].transform.position);
        }
        else if (rand == 1)
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[3].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[4].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
        }
        else if (rand == 2)
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[3].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[4].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
        }
        else if (rand == 3)
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[3].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[4].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
        }
        else
        {
            _Pattent9StandardVectorList.Add(_Patten9SelectList[4].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[3].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[2].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[1].transform.position);
            _Pattent9StandardVectorList.Add(_Patten9SelectList[0].transform.position);
        }
    }
}
