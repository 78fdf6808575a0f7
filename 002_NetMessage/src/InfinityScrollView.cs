/*
 * Shows a long list in a ScrollRect while keeping only about one screenful of cell objects alive.
 * Initalize builds the content rect at the start corner and derives m_PrefabSpawnCount from the
 * view and prefab sizes. ReLoadData returns every drawn cell to its pool, lays out the rows from
 * AddChild, sizes the content and draws the first cells. Each scroll event then runs
 * OnValueChanged, which finds the first visible index, recycles cells outside the window and
 * spawns missing ones through Spawn. Rows come either from m_CellArray, each with its own size, or
 * from m_Prefab on a uniform grid filled by SetCallback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

/// <summary>
/// The Mask clips cells to this rect, which Initalize also makes the ScrollRect viewport; the Image
/// gives the Mask a graphic to clip with.
/// </summary>
[RequireComponent(typeof(Mask))]
[RequireComponent(typeof(ScrollRect))]
[RequireComponent(typeof(Image))]
public class InfinityScrollView : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// A row added by AddChild: its prefab, the data its cell gets, and the size and place it
    /// takes in the content.
    /// </summary>
    public class CellData
    {
        public GameObject m_Prefab;
        public object[] m_Data;
        public Vector2 m_Size;
        /// <summary>
        /// Signed offset from the start corner, set by SetCellPosition during ReLoadData and zero
        /// until then.
        /// </summary>
        public Vector3 m_Pos;
    }

    public enum ScrollDirection
    {
        Horizontal = 0,
        Vertical =1
    }

    /// <summary>
    /// Fills the cell for index idx when that index has no row in m_CellArray; it runs after the
    /// cell is placed and added to DrawObject.
    /// </summary>
    public delegate void SetData(InfinityCell cell, int idx);

    /// <summary>
    /// Corner the first cell sits in. GetAnchor makes it the anchor and pivot of the content and of
    /// every cell, and GetPos and GetSignedPos flip signs so later cells grow away from it.
    /// </summary>
    public enum eAnchor
    {
        UpperLeft = 0,
        UpperRight,
        LowerLeft,
        LowerRight
    }

    public ScrollDirection m_ScrollDirection;

    public eAnchor m_StartAnchor;

    /// <summary>
    /// Cells per line across the scroll axis, such as the columns of a vertical list; 0 puts one
    /// cell on each line.
    /// </summary>
    public int m_ColumOrRow = 0;

    /// <summary>
    /// Cell used for indexes without a row in m_CellArray; its size sets the grid step and
    /// m_PrefabSpawnCount.
    /// </summary>
    public InfinityCell m_Prefab;

    /// <summary>
    /// Prefabs the controller picks from in AddChild; the first one is the default prefab.
    /// </summary>
    public InfinityCell[] m_Prefabs;

    /// <summary>
    /// Rows added by AddChild. When it holds rows, each row is drawn from its own prefab and size
    /// and its cell gets its data; otherwise every row is m_Prefab filled by SetCallback.
    /// </summary>
    List<CellData> m_CellArray = new List<CellData>();

    int m_CurIndex = 0;

    /// <summary>
    /// BeginScrollCallback fires when a drag starts, EndScrollCallback after a drag's snap leaves
    /// the last index drawn, and SnapComplateCallback at the end of every MoveIndex.
    /// </summary>
    public System.Action BeginScrollCallback;
    public System.Action EndScrollCallback;
    public System.Action SnapComplateCallback;

    /// <summary>
    /// Gap between cells, x horizontally and y vertically; GetContentSize drops the gap after the
    /// last line.
    /// </summary>
    public Vector2 m_padding = Vector2.zero;

    /// <summary>
    /// Read from m_Prefab's rect in Initalize; the grid path of OnValueChanged and the centering in
    /// MoveIndex step by it, even when m_CellArray rows differ in size.
    /// </summary>
    Vector2 m_PrefabSize = Vector2.zero;

    ScrollRect m_ScrollRect;

    RectTransform m_ScrollRectTransform;

    RectTransform m_ContentRectTransform;

    /// <summary>
    /// Number of indexes the view covers. ReLoadData and AddChild take it from m_CellArray when
    /// that list has rows; otherwise a caller sets DataCount before ReLoadData.
    /// </summary>
    int m_DataCount;

    SetData m_SetCallback;

    RectTransform m_PrefabRectTransform;

    /// <summary>
    /// Cells currently drawn, keyed by data index; CreateChild skips indexes already in it.
    /// </summary>
    Dictionary<int, GameObject> m_DrawObject = new Dictionary<int, GameObject>();

    /// <summary>
    /// Inactive instances waiting for reuse, one stack per prefab.
    /// </summary>
    Dictionary<GameObject, Stack<GameObject>> m_ObjectPool = new Dictionary<GameObject, Stack<GameObject>>();

    /// <summary>
    /// Maps each live spawned instance back to its prefab, so Recycle knows which stack to push it
    /// onto; Recycle leaves objects not in it alone.
    /// </summary>
    Dictionary<GameObject, GameObject> m_SpawnPool = new Dictionary<GameObject, GameObject>();

    /// <summary>
    /// Window size in cells; indexes beyond it are not drawn. Initalize overwrites any value set
    /// before it runs.
    /// </summary>
    public int m_PrefabSpawnCount = 0;

    public int DataCount
    {
        get { return m_DataCount; }
        set { m_DataCount = value; }
    }

    public SetData SetCallback
    {
        get { return m_SetCallback; }
        set { m_SetCallback = value; }
    }


    GameObject m_messageObj;
    /// <summary>
    /// Target of InfinityCell.SendMessageObject; while it is null, that call only logs an error.
    /// </summary>
    public GameObject MessageObj
    {
        get { return m_messageObj; }
        set { m_messageObj = value; }
    }

    /// <summary>
    /// Returned live, so callers can clear it before adding rows again.
    /// </summary>
    public List<CellData> CellArray
    {
        get { return m_CellArray; }
    }

    public Dictionary<int, GameObject> DrawObject
    {
        get { return m_DrawObject; }
    }

    /// <summary>
    /// The row the view was last moved or snapped to.
    /// </summary>
    public int CurIndex
    {
        get { return m_CurIndex; }
    }

    public RectTransform ContentsRectTransform
    {
        get { return m_ContentRectTransform; }
    }

    public ScrollRect Scroll
    {
        get { return m_ScrollRect; }
    }

    /// <summary>
    /// Adds a row drawn from prefab, whose cell gets data. The prefab's size at this call is the
    /// row's size, so a controller may size the prefab for each row before adding it.
    /// </summary>
    public void AddChild(GameObject prefab, params object[] data)
    {
        CellData cellData = new CellData();
        cellData.m_Prefab = prefab;
        cellData.m_Data = data;
        // The prefab must carry a RectTransform. When no data is given, params passes an empty
        // array, and the cell still gets SetData.
        RectTransform rt = prefab.GetComponent<RectTransform>();
        cellData.m_Size = new Vector2(rt.rect.width, rt.rect.height);
        m_CellArray.Add(cellData);
        // Positions are not computed here; they wait for SetCellPosition in ReLoadData.
        m_DataCount = m_CellArray.Count;
    }

    /// <summary>
    /// Places the rows added by AddChild: lines follow each other along the scroll axis, each as
    /// long as its longest row.
    /// </summary>
    void SetCellPosition()
    {
        // Example, vertical and UpperLeft, with two per line, padding (10,5) and sizes (100,50),
        // (120,80), (100,60): row 0 goes to (0,0) and row 1 to (110,0). The line height is
        // max(50,80) = 80, so row 2 starts the next line at (0,-85).
        int perLine = m_ColumOrRow != 0 ? m_ColumOrRow : 1;
        float lineStart = 0f;
        for (int i = 0; i < m_CellArray.Count; i += perLine)
        {
            float lineSize = 0f;
            float across = 0f;
            for (int j = i; j < i + perLine && j < m_CellArray.Count; ++j)
            {
                Vector2 size = m_CellArray[j].m_Size;
                // For both directions, x is the horizontal distance and y the vertical one, which
                // is what GetSignedPos expects.
                Vector2 pos = m_ScrollDirection == ScrollDirection.Vertical ? new Vector2(across, lineStart) : new Vector2(lineStart, across);
                m_CellArray[j].m_Pos = GetSignedPos(pos);
                across += (m_ScrollDirection == ScrollDirection.Vertical ? size.x + m_padding.x : size.y + m_padding.y);
                lineSize = Mathf.Max(lineSize, m_ScrollDirection == ScrollDirection.Vertical ? size.y : size.x);
            }
            lineStart += lineSize + (m_ScrollDirection == ScrollDirection.Vertical ? m_padding.y : m_padding.x);
        }
    }

    /// <summary>
    /// pos (x right, y down from the start corner) turned away from the start corner.
    /// </summary>
    Vector3 GetSignedPos(Vector2 pos)
    {
        // Upper corners grow downward (negative y) and right corners grow leftward (negative x),
        // matching the pivot corner that GetAnchor sets.
        switch (m_StartAnchor)
        {
            case eAnchor.UpperLeft: return new Vector3(pos.x, -pos.y, 0f);
            case eAnchor.UpperRight: return new Vector3(-pos.x, -pos.y, 0f);
            case eAnchor.LowerLeft: return new Vector3(pos.x, pos.y, 0f);
            default: return new Vector3(-pos.x, pos.y, 0f);
        }
    }

    /// <summary>
    /// Distance of row index from the start corner along the scroll axis.
    /// </summary>
    float GetLinePos(int index)
    {
        // Works for both row sources, because GetPos returns m_Pos for m_CellArray rows and the
        // grid position otherwise; the absolute value removes the corner's sign.
        Vector3 pos = GetPos(index);
        return m_ScrollDirection == ScrollDirection.Vertical ? Mathf.Abs(pos.y) : Mathf.Abs(pos.x);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (BeginScrollCallback != null)
            BeginScrollCallback();
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Snaps to the row nearest the start of the view; reaching the last row calls
    /// EndScrollCallback.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        // There is nothing to snap to, and returning here keeps MoveIndex from running on an empty
        // list.
        if (DataCount == 0)
            return;

        // The content's anchoredPosition along the axis is how far it has scrolled from the start
        // corner.
        float offset = m_ScrollDirection == ScrollDirection.Vertical ? Mathf.Abs(m_ContentRectTransform.anchoredPosition.y) : Mathf.Abs(m_ContentRectTransform.anchoredPosition.x);
        int nearest = 0;
        // Linear scan over every index. Ties keep the lower index because the test is strict, so
        // the cells of one line resolve to its first cell. Example: with lines every 110 and
        // offset 240, the line at 220 is nearest, and with three per line index 6 wins over 7 and
        // 8.
        for (int i = 1; i < DataCount; ++i)
        {
            if (Mathf.Abs(GetLinePos(i) - offset) < Mathf.Abs(GetLinePos(nearest) - offset))
                nearest = i;
        }
        MoveIndex(nearest, true);

        // Checked after MoveIndex has redrawn the window, so it fires when the snap leaves the
        // last index drawn.
        if (EndScrollCallback != null && m_DrawObject.ContainsKey(DataCount - 1))
            EndScrollCallback();
    }

    /// <summary>
    /// Must run before ReLoadData, MoveIndex or any scroll event, since those read the fields set
    /// here. Calling it again creates a second content object and adds another listener.
    /// </summary>
    public void Initalize()
    {
        m_ScrollRect = GetComponent<ScrollRect>();
        m_ScrollRectTransform = m_ScrollRect.GetComponent<RectTransform>();
        m_ScrollRect.onValueChanged.AddListener(OnValueChanged);

		// The content is created at run time as a child of this view, with anchors and pivot at
		// the start corner so that cell offsets count from there.
		GameObject contentObj = new GameObject();
        contentObj.transform.SetParent(this.transform, false);
        m_ContentRectTransform = contentObj.AddComponent<RectTransform>();
        m_ContentRectTransform.anchorMin = GetAnchor();
        m_ContentRectTransform.anchorMax = GetAnchor();
        m_ContentRectTransform.pivot = GetAnchor();

        m_ScrollRect.viewport = m_ScrollRectTransform;

        m_ScrollRect.content = this.m_ContentRectTransform;

        // Needs m_Prefab or a non-empty m_Prefabs; the first entry of m_Prefabs is used when
        // m_Prefab is unset.
        if (m_Prefab == null && m_Prefabs != null && m_Prefabs.Length > 0)
            m_Prefab = m_Prefabs[0];
        m_PrefabRectTransform = m_Prefab.GetComponent<RectTransform>();
        m_PrefabSize = new Vector2(m_PrefabRectTransform.rect.width, m_PrefabRectTransform.rect.height);

        // Runs last because it divides the view size by m_PrefabSize, read just above.
        SetScrollHorizontalOrVertical();
    }

    public void ReLoadData(bool resetPosition = false)
    {
        // Every drawn cell goes back to its pool first, so a reload redraws from scratch.
        ChildClear();
        // Rows from AddChild set DataCount and get their positions before any cell is created,
        // since CreateChild reads m_Pos.
        if (m_CellArray.Count > 0)
        {
            m_DataCount = m_CellArray.Count;
            SetCellPosition();
        }

        // Draws only the first window; for example, DataCount 5 with a 21-cell window spawns 5
        // cells.
        int spawnCount = m_PrefabSpawnCount;
        if (DataCount < m_PrefabSpawnCount)
            spawnCount = DataCount;

        for (int i = 0; i < spawnCount; i++)
        {
            CreateChild(i);
        }

        m_ContentRectTransform.sizeDelta = GetContentSize(DataCount);

        if (resetPosition)
        {
            m_ContentRectTransform.anchoredPosition = Vector2.zero;
        }

        // Brings the drawn set in line with the current scroll position, which is not the start
        // when resetPosition is false.
        OnValueChanged(m_ContentRectTransform.anchoredPosition);
    }

    Vector2 GetContentSize(int count)
    {
        Vector2 size = Vector2.zero;
        // For rows from AddChild, the content reaches the far edge of the farthest row along the
        // axis and matches the view across it.
        if (m_CellArray.Count > 0)
        {
            float end = 0f;
            for (int i = 0; i < m_CellArray.Count; ++i)
            {
                Vector2 cellSize = m_CellArray[i].m_Size;
                end = Mathf.Max(end, GetLinePos(i) + (m_ScrollDirection == ScrollDirection.Vertical ? cellSize.y : cellSize.x));
            }
            if (m_ScrollDirection == ScrollDirection.Vertical)
                return new Vector2(m_ScrollRectTransform.rect.width, end);
            return new Vector2(end, m_ScrollRectTransform.rect.height);
        }

        // Grid: the line count is count / m_ColumOrRow rounded up. Example, vertical, prefab
        // height 100, padding y 10, 7 cells at 3 per line: 3 lines give 3*110 - 10 = 320, with the
        // last line's trailing gap removed.
        Vector2 CellSize = m_PrefabSize + m_padding;

        int countrow = 0;
        if (m_ColumOrRow != 0)
        {
            if (count % m_ColumOrRow == 0)
            {
                countrow = count / m_ColumOrRow;
            }
            else
            {
                countrow = count / m_ColumOrRow + 1;
            }
        }
        else
        {
            countrow = count;
        }

        switch (m_ScrollDirection)
        {
            case ScrollDirection.Horizontal:
                size = new Vector2(countrow * CellSize.x, m_ScrollRectTransform.rect.height);
                size = new Vector2(size.x - m_padding.x, size.y);
                break;

            case ScrollDirection.Vertical:
                size = new Vector2(m_ScrollRectTransform.rect.width, countrow * CellSize.y);
                size = new Vector2(size.x , size.y - this.m_padding.y);
                break;
        }
        return size;
    }

    void OnValueChanged(Vector2 pos)
    {
        // The window is worked out from the content's current anchoredPosition.
        Vector2 CellSize = m_PrefabSize + m_padding;

        int startIdx = 0;
        int endIdx = 0;

        switch (m_ScrollDirection)
        {
            case ScrollDirection.Horizontal:
                // Same steps as the vertical case below, measured along x.
                startIdx = m_ColumOrRow == 0 ? (int)(Mathf.Abs(m_ContentRectTransform.anchoredPosition.x) / CellSize.x) : (int)(Mathf.Abs(m_ContentRectTransform.anchoredPosition.x) / CellSize.x) * m_ColumOrRow;
                if (m_CellArray.Count > 0)
                    startIdx = GetCellStartIndex(Mathf.Abs(m_ContentRectTransform.anchoredPosition.x));
                if (startIdx < 0)
                {
                    startIdx = 0;
                }

                endIdx = startIdx + m_PrefabSpawnCount;

                if (DataCount <= endIdx)
                    endIdx = DataCount;

                List<int> keys = m_DrawObject.Keys.ToList();
                List<int> removeKey = new List<int>();
                // Keys from startIdx to endIdx inclusive stay drawn. The others are collected
                // first and recycled afterwards, so the dictionary is not changed while it is
                // being read.
                for (int i = 0; i < keys.Count; ++i)
                {
                    if (startIdx <= keys[i] && keys[i] <= endIdx)
                        continue;
                    removeKey.Add(keys[i]);
                }

                for (int i = 0; i < removeKey.Count; ++i)
                {
                    Recycle(m_DrawObject[removeKey[i]]);
                    m_DrawObject.Remove(removeKey[i]);
                }

                // CreateChild skips indexes still drawn, so only newly exposed cells are spawned.
                for (int i = startIdx; i < endIdx; ++i)
                {
                    CreateChild(i);
                }
                break;

            case ScrollDirection.Vertical:
                // Grid path: whole lines scrolled past, times cells per line. Example: offset 250,
                // step 110 and 3 per line give (int)(250/110) = 2 lines, so startIdx is 6.
                startIdx = m_ColumOrRow == 0 ? (int)(Mathf.Abs(m_ContentRectTransform.anchoredPosition.y) / CellSize.y) : (int)(Mathf.Abs(m_ContentRectTransform.anchoredPosition.y) / CellSize.y) * m_ColumOrRow;
                if (m_CellArray.Count > 0)
                    startIdx = GetCellStartIndex(Mathf.Abs(m_ContentRectTransform.anchoredPosition.y));
                if (startIdx < 0)
                {
                    startIdx = 0;
                }
                endIdx = startIdx + m_PrefabSpawnCount;

                if (DataCount < endIdx)
                    endIdx = DataCount;

                List<int> keys2 = this.m_DrawObject.Keys.ToList();
                removeKey = new List<int>();
                for (int i = 0; i < keys2.Count; ++i)
                {
                    if (startIdx <= keys2[i] && keys2[i] <= endIdx)
                        continue;
                    removeKey.Add(keys2[i]);
                }

                for (int i = 0; i < removeKey.Count; ++i)
                {
                    Recycle(m_DrawObject[removeKey[i]]);
                    m_DrawObject.Remove(removeKey[i]);
                }

                for (int i = startIdx; i < endIdx; ++i)
                {
                    CreateChild(i);
                }
                break
            ;
        }
    }

    /// <summary>
    /// First row added by AddChild that is not scrolled fully past offset.
    /// </summary>
    int GetCellStartIndex(float offset)
    {
        // Example at 3 per line: if row 7 is the first whose far edge passes offset, the result is
        // 6, the start of its line, so a partly visible line is drawn whole. Returns 0 when every
        // row ends at or before offset.
        for (int i = 0; i < m_CellArray.Count; ++i)
        {
            Vector2 size = m_CellArray[i].m_Size;
            if (GetLinePos(i) + (m_ScrollDirection == ScrollDirection.Vertical ? size.y : size.x) > offset)
                return m_ColumOrRow != 0 ? i - i % m_ColumOrRow : i;
        }
        return 0;
    }

    /// <summary>
    /// Normalised anchor of the start corner: (0,1) upper-left, (1,1) upper-right, (0,0)
    /// lower-left, (1,0) lower-right.
    /// </summary>
    private Vector2 GetAnchor()
    {
        Vector2 anchor ;
        anchor = new Vector2();
        switch (m_StartAnchor)
        {
            case eAnchor.UpperLeft:
                anchor = new Vector2(0f, 1f);
                break;
            case eAnchor.UpperRight:
                anchor = new Vector2(1f, 1f);
                break;

            case eAnchor.LowerLeft:
                anchor = new Vector2(0f, 0f);
                break;

            case eAnchor.LowerRight:
                anchor = new Vector2(1f, 0f);
                break;

            default:
                anchor = new Vector2(0.5f, 0.5f);
                break;
        }

        return anchor;
    }

    void SetScrollHorizontalOrVertical()
    {
        // Example, vertical: view height 500 and prefab height 100 give floor(5) + 2 = 7 lines,
        // and 3 per line makes 21 cells. This draws two more lines than fit exactly.
        switch (m_ScrollDirection)
        {
            case ScrollDirection.Horizontal:
                m_ScrollRect.horizontal = true;
                m_ScrollRect.vertical = false;
                m_PrefabSpawnCount = Mathf.FloorToInt(m_ScrollRectTransform.rect.width / m_PrefabSize.x) + 2;
                break;

            case ScrollDirection.Vertical:
                m_ScrollRect.horizontal = false;
                m_ScrollRect.vertical = true;
                m_PrefabSpawnCount = Mathf.FloorToInt(m_ScrollRectTransform.rect.height / m_PrefabSize.y) + 2;
                break;

        }

        // Clamped keeps the content from being dragged past its ends.
        m_ScrollRect.movementType = ScrollRect.MovementType.Clamped;

        if (m_ColumOrRow != 0)
            m_PrefabSpawnCount *= this.m_ColumOrRow;
    }

    void CreateChild(int Index)
    {
        if (m_DrawObject.ContainsKey(Index) == true)
        {
            return;
        }

        // Rows from AddChild use their own prefab; every other index uses m_Prefab.
        GameObject child = Spawn(m_CellArray.Count > Index ? m_CellArray[Index].m_Prefab : m_Prefab.gameObject);
        // SetParent keeps the world transform, so the scale is reset to one afterwards. Anchors
        // and pivot go to the start corner, so GetPos offsets count from the content's matching
        // corner.
        child.transform.SetParent(m_ContentRectTransform);
        child.transform.localScale = Vector3.one;
        RectTransform childRectTransform = child.GetComponent<RectTransform>();
        childRectTransform.anchorMin = GetAnchor();
        childRectTransform.anchorMax = GetAnchor();
        childRectTransform.pivot = GetAnchor();

        childRectTransform.localPosition = GetPos(Index);

        // The spawned object must carry an InfinityCell.
        InfinityCell Cell = child.GetComponent<InfinityCell>();
        Cell.Index = Index;
        Cell.ScrollView = this;

        child.name = string.Format("Cell_{0}", Index);
        // Registered before its data is set, so the cell is already in DrawObject when SetData or
        // the callback runs.
        m_DrawObject.Add(Index, child);

        if (m_CellArray.Count > Index)
        {
            // m_Data is passed as a single object: the whole object[] array.
            Cell.SetData(m_CellArray[Index].m_Data);
        }
        else if (m_SetCallback != null)
        {
            m_SetCallback(Cell, Index);
        }
    }

    /// <summary>
    /// In the grid math, col counts lines along the scroll axis and row counts the slot across it.
    /// Example, vertical, UpperLeft, 3 per line, step (110,110): index 7 gives col 2 and row 1, so
    /// the position is (110,-220).
    /// </summary>
    Vector3 GetPos(int index)
    {
        Vector3 pos = Vector3.zero;
        if (m_CellArray.Count > index)
            return m_CellArray[index].m_Pos;

        Vector2 CellSize = m_PrefabSize + m_padding; ;

        int col = 0;
        if (m_ColumOrRow != 0)
            col = index / m_ColumOrRow;
        else
            col = index;

        int row = 0;
        if (m_ColumOrRow != 0)
            row = index % m_ColumOrRow;

        switch (m_ScrollDirection)
        {
            case ScrollDirection.Horizontal:
                switch (m_StartAnchor)
                {
                    case eAnchor.UpperLeft:
                        pos = new Vector3(CellSize.x * col, -(CellSize.y * row), 0f);
                        break;
                    case eAnchor.UpperRight:
                        pos = new Vector3(-(CellSize.x * col), -(CellSize.y * row), 0f);
                        break;

                    case eAnchor.LowerLeft:
                        pos = new Vector3(CellSize.x * col, (CellSize.y * row), 0f);
                        break;

                    case eAnchor.LowerRight:
                        pos = new Vector3(-(CellSize.x * col), (CellSize.y * row), 0f);
                        break;
                }
                break;
            case ScrollDirection.Vertical:
                switch (m_StartAnchor)
                {
                    case eAnchor.UpperLeft:
                        pos = new Vector3(CellSize.x * row, -(CellSize.y * col), 0f);
                        break;
                    case eAnchor.UpperRight:
                        pos = new Vector3(-(CellSize.x * row), -(CellSize.y * col), 0f);
                        break;

                    case eAnchor.LowerLeft:
                        pos = new Vector3(CellSize.x * row, (CellSize.y * col), 0f);
                        break;

                    case eAnchor.LowerRight:
                        pos = new Vector3(-(CellSize.x * row), (CellSize.y * col), 0f);
                        break;
                }
                break;
        }

        return pos;
    }

    public void MoveIndex(int i, bool bAni = false)
    {
        // Clamped to 0..DataCount-1, and left unchanged when there is no data.
        if (DataCount > 0)
            m_CurIndex = Mathf.Clamp(i, 0, DataCount - 1);

        Vector3 pos = GetPos(i);

        Vector2 CenterPos = (m_PrefabSize + m_padding) * 0.5f;
        Vector2 ViewRectCenterPos = new Vector2(m_ScrollRectTransform.rect.width * 0.5f, m_ScrollRectTransform.rect.height * 0.5f);
        Vector2 PrefabSizeCenter = m_PrefabSize *0.5f;
        Vector2 movePos = Vector2.zero;
        Vector2 limitPos = Vector2.zero;

        // Negating the cell offset gives the content position that would put the cell at the start
        // corner. Each branch then shifts by half the view minus half a cell to centre the cell,
        // and clamps between 0 and the content's overflow.
        Vector3 getpos = pos * -1f;


        switch (m_ScrollDirection)
        {
            case ScrollDirection.Horizontal:
                switch (m_StartAnchor)
                {
                    case eAnchor.UpperLeft:
                    case eAnchor.LowerLeft:
                        // Left-anchored content scrolls with negative x, so the limit is minus the
                        // overflow and movex stays between that limit and 0.
                        limitPos = new Vector2(-(m_ContentRectTransform.rect.width - m_ScrollRectTransform.rect.width), m_ContentRectTransform.rect.height - m_ScrollRectTransform.rect.height);

                        float movex = getpos.x + (ViewRectCenterPos.x - PrefabSizeCenter.x);
                        if (movex > 0)
                        {
                            movePos = new Vector3(0, 0f, 0);
                        }
                        else if (limitPos.x > movex)
                        {
                            movePos = new Vector2(limitPos.x, 0);
                        }
                        else
                        {
                            movePos = new Vector2(movex, 0);
                        }
                        this.m_ContentRectTransform.anchoredPosition = new Vector2(movePos.x, this.m_ContentRectTransform.anchoredPosition.y);
                        break;

                    case eAnchor.UpperRight:
                    case eAnchor.LowerRight:
                        limitPos = new Vector2(m_ContentRectTransform.rect.width - m_ScrollRectTransform.rect.width, m_ContentRectTransform.rect.height - m_ScrollRectTransform.rect.height);

                        float movex2 = getpos.x - (ViewRectCenterPos.x - PrefabSizeCenter.x);
                        if (movex2 < 0)
                        {
                            movePos = new Vector2(0, 0f);
                        }
                        else if (limitPos.x < movex2)
                        {
                            movePos = new Vector2(limitPos.x, 0);
                        }
                        else
                        {
                            movePos = new Vector2(movex2, 0);
                        }
                        break;
                }
                this.m_ContentRectTransform.anchoredPosition = new Vector2(movePos.x, this.m_ContentRectTransform.anchoredPosition.y);
                break;

            case ScrollDirection.Vertical:
                switch (m_StartAnchor)
                {
                    case eAnchor.UpperLeft:
                    case eAnchor.UpperRight:
                        limitPos = new Vector2(m_ContentRectTransform.rect.width - m_ScrollRectTransform.rect.width, m_ContentRectTransform.rect.height - m_ScrollRectTransform.rect.height);

                        // Example: cell at y -330, view height 500, prefab height 100 gives movey
                        // = 330 - (250 - 50) = 130. With content 1000 high the limit is 500, so
                        // the content moves to 130 and the cell's centre sits at the view's
                        // centre.
                        float movey = getpos.y - (ViewRectCenterPos.y - PrefabSizeCenter.y);
                        if (movey < 0)
                        {
                            movePos = new Vector2(0, 0f);
                        }
                        else if (limitPos.y < movey)
                        {
                            movePos = new Vector2(0, limitPos.y);
                        }
                        else
                        {
                            movePos = new Vector2(0, movey);
                        }
                        break;

                    case eAnchor.LowerLeft:
                    case eAnchor.LowerRight:
                        limitPos = new Vector2(m_ContentRectTransform.rect.width - m_ScrollRectTransform.rect.width, -(m_ContentRectTransform.rect.height - m_ScrollRectTransform.rect.height));

                        float movey2 = getpos.y + (ViewRectCenterPos.y - PrefabSizeCenter.y);
                        if (movey2 > 0)
                        {
                            movePos = new Vector2(0, 0f);
                        }
                        else if (limitPos.y > movey2)
                        {
                            movePos = new Vector2(0, limitPos.y);
                        }
                        else
                        {
                            movePos = new Vector2(0, movey2);
                        }
                        break;
                }
                this.m_ContentRectTransform.anchoredPosition = new Vector2(this.m_ContentRectTransform.anchoredPosition.x, movePos.y);
                break;
        }

        // The rows at the new place are drawn at once; the move is not animated.
        OnValueChanged(m_ContentRectTransform.anchoredPosition);
        if (SnapComplateCallback != null)
            SnapComplateCallback();
    }

    GameObject Spawn(GameObject prefab)
    {
        // Reuses the top of the prefab's stack, activating it and recording it in m_SpawnPool;
        // otherwise it instantiates a new copy. The first request for a prefab creates its empty
        // stack, which Recycle later pushes onto.
        if (m_ObjectPool.ContainsKey(prefab) == true)
        {
            if (m_ObjectPool[prefab].Count > 0)
            {
                m_ObjectPool[prefab].Peek().SetActive(true);
                m_SpawnPool.Add(m_ObjectPool[prefab].Peek(), prefab);
                return m_ObjectPool[prefab].Pop();
            }
        }
        else
        {
            m_ObjectPool.Add(prefab, new Stack<GameObject>());
        }

        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        m_SpawnPool.Add(go, prefab);

        return go;
    }

    void Recycle(GameObject obj, bool destory = false)
    {
        // The destroy path removes the object from the map and destroys it at once, without
        // pooling it.
        if (destory == true)
        {
            m_SpawnPool.Remove(obj);
            GameObject.DestroyImmediate(obj);
        }
        else
        {
            GameObject prefab;
            if (m_SpawnPool.TryGetValue(obj, out prefab))
            {
                m_ObjectPool[prefab].Push(obj);
                m_SpawnPool.Remove(obj);
                // Pooled objects move back under this view, outside the content, and are
                // deactivated.
                obj.transform.SetParent(transform, false);
                obj.SetActive(false);
            }
        }

    }

    public void ChildClear(bool destory = false)
    {
        // Recycle changes only the pools and not m_DrawObject, so enumerating here is unaffected;
        // the dictionary is cleared afterwards.
        var enumerator = this.m_DrawObject.GetEnumerator();
        while (enumerator.MoveNext())
        {
            Recycle(enumerator.Current.Value, destory);
        }

        m_DrawObject.Clear();
    }

    public void Clear()
    {
        // Empties both maps, so later Spawn calls instantiate new copies and Recycle ignores
        // instances spawned before this call.
        m_ObjectPool.Clear();
        m_SpawnPool.Clear();
    }

    void OnDestory()
    {
        Clear();
    }
}
