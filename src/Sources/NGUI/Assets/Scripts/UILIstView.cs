/*
 * Keeps a fixed pool of cloned item objects inside an NGUI scroll view and re-binds them to data
 * indices as the panel moves, so only a few more objects exist than fit on screen. Init measures
 * the template, works out how many rows and columns fit, adds extra lines along the scroll axis,
 * builds the pool in a LinkedList and calls Reset to lay it out from index zero. Every clip move
 * of the panel runs Update, which moves whole lines from one end of the list to the other, shifts
 * their index by the pool size and asks OnUpdateItem to refill them. The list stays ordered with
 * the lowest index first, and OnGetItemCount and OnUpdateItem must be set before Init. Refresh,
 * SetFocus and GetContentsSize use the same counts to clamp and spring the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UIListView
{
    /// <summary>
    /// Applied both to the measured template size and to each pooled clone's localScale, so spacing
    /// matches the drawn size.
    /// </summary>
    public Vector3 m_ItemScale = Vector3.one;
    public GameObject m_ItemList;    //scrollview가 붙어있는 오브젝트
    public GameObject m_Item;        //관리되는 오브젝트 자식으로 생성됨
    public Vector2 m_ItemPadding;    //item의 사이 padding
    protected UIPanel m_Panel;       //scrollview의 panel          
    protected UIScrollView m_ScrollView;

    private Vector2 m_ItemSize;     //m_Item의 size, m_ItemPadding은 미포함
    private Vector3 m_TotalItemSize;       //m_Item의 size에 m_ItemPadding포함
    private Vector3 m_InitPosition;    //m_Item 정렬 시작 position                        
    private float m_InitBound;      //초기 scrollView의 bound

    /// <summary>
    /// scroll 방향이 수직일 때,    
    /// rowCount는 패칭의 기준이 됨, columnCount는 계산에 의해 increase 됨
    /// scrollview 방향이 수평일 때
    /// colCount는 패칭의 기준이 됨, rowCount는 계산에 의해 increase 됨 
    /// </summary>
    private int m_rowCount;        //scroll에 영향 받지 않는 방향의 item개수    
    private int m_columnCount;     //scroll에 영향 받는 방향의 item개수
    private int m_MaxItemCountInView; //계산에 의해 m_RowCount X m_ColumnCount
    private int m_MaxItemCount;    //계산에 의해 m_RowCount X m_ColumnCount    

    /// <summary>
    /// Extra lines added to the pool along the scroll direction only, so lines can be recycled
    /// while off screen; with the default 2 and five visible rows, a vertical list holds seven
    /// rows.
    /// </summary>
    public int m_AddRowORColumn = 2;
    public float m_ExtentX2;       //계산에 의해 만들어진 m_TotalItemSize.x * m_ColumnCount
    public float m_ExtentY2;       //계산에 의해 만들어진 m_TotalItemSize.y * m_RowCount
    public float m_ExtentX;        //계산에 의해 만들어진 m_TotalItemSize.x * m_ColumnCount * 0.5f
    public float m_ExtentY;        //계산에 의해 만들어진 m_TotalItemSize.y * m_RowCount * 0.5f    
    private bool m_bHorizontal;
    /// <summary>
    /// Pool of item slots in display order: First holds the lowest bound index and Last the
    /// highest, which Update relies on when it picks the line to recycle.
    /// </summary>
    protected LinkedList<ListViewItem> m_listItem = new LinkedList<ListViewItem>();

    //실제 담당 배치되는 item들
    public Action<Transform, Vector3>   SetSeparatorSprite;
    public Action<int, GameObject>      OnUpdateItem;   //item갱신 될 때 호출되는 delegate
    public Action<GameObject, Vector3, Vector3> OnMakeBtnObj;
    /// <summary>
    /// Called repeatedly during layout and scrolling without a null check, so it must be set before
    /// Init.
    /// </summary>
    public Func<int>                    OnGetItemCount; //현재 갱신 할 list item 개수
    /// <summary>
    /// Optional; when set, ResetScrollRangeSprite stretches it to cover the full content height.
    /// </summary>
    public UISprite                     scrollRangeSprite_;
    
    /// <summary>
    /// Extra vertical space inserted before the item at scrollGapRealIndex; GetContentsSize and
    /// ResetScrollRangeSprite add it to the vertical total even when no gap index is set.
    /// </summary>
    public float scrollGapY = 40.0f;
    /// <summary>
    /// -1 means no gap; otherwise items at this index and after are shifted down by scrollGapY, and
    /// the item just before it places the separator sprite.
    /// </summary>
    public int scrollGapRealIndex = -1;

    /// <summary>
    /// 기존 scrollview center는 유지한 상태로 item의 pivor을 center로 만들었음.
    /// 이걸 기존 방식 처럼 pivot을 left-top으로 변환해 주는 계산에 사용됨.
    /// </summary>
    private float _objPivotDiffX = 0;
    /// <summary>
    /// Both stay zero unless the template is named CardBase, in which case they hold the absolute
    /// local offset of its frame child.
    /// </summary>
    private float _objPivotDiffY = 0;

#region prop
    public UIPanel Panel        { get { return m_Panel; } }
    public UIScrollView ScrollView { get { return m_ScrollView; } }
    public int ColumCount       { get { return m_columnCount; } }
    public int RowCount         { get { return m_rowCount; } }
#endregion region

     /// <summary>
    /// itemPivot을 UIWidget.Pivot.Center로 설정 해 주세요,
    /// UIListView_Left를 사용해 주세요,
    /// scrollWuew 방향은 ScrollView.movement으로 설정 하세요
    /// </summary>
    public void Init()
    {
        // Destroys any earlier pool first, so calling Init again rebuilds the pool rather than
        // adding more objects.
        Clear();
        if (m_ItemList == null || m_Item == null)
            return;

        // Both components must be on m_ItemList; the code below uses them without null checks.
        m_ScrollView = m_ItemList.GetComponent<UIScrollView>();
        m_Panel = m_ItemList.GetComponent<UIPanel>();
        //panel의 event
        m_Panel.onClipMove = OnMove;
        Vector4 correntRegion = m_Panel.baseClipRegion;
        Vector2 viewSize = new Vector2(correntRegion.z, correntRegion.w);

        //item size를 결정
        Bounds tmpRelativeBounds = new Bounds();
        _objPivotDiffX = 0.0f;
        _objPivotDiffY = 0.0f;

        // Some templates are measured by a child widget instead of the whole hierarchy; for
        // CardBase the child's offset is kept and added back into the start position.
        if (m_Item.name == "CardBase")
        {
            Transform tmpTransform = m_Item.transform.FindChild("CardFrame").FindChild("CardFrame_App");
            tmpRelativeBounds      = NGUIMath.CalculateRelativeWidgetBounds(tmpTransform, true);

            _objPivotDiffX          = Mathf.Abs(tmpTransform.localPosition.x);
            _objPivotDiffY          = Mathf.Abs(tmpTransform.localPosition.y);

        }
        else if (m_Item.name == "TeamInfoPlayerListBatter" ||
                 m_Item.name == "TeamInfoPlayerListPitcher" ||
                 m_Item.name == "TeamInfoPlayerListStaff")
        {
            Transform container     = m_Item.transform.FindChild("BG_ViewCommon").FindChild("Center");
            tmpRelativeBounds       = NGUIMath.CalculateRelativeWidgetBounds(container, true);
        }
        else
        {
            tmpRelativeBounds       = NGUIMath.CalculateRelativeWidgetBounds(m_Item.transform, true);
        }

        m_ItemSize  = new Vector2(tmpRelativeBounds.size.x * m_ItemScale.x, tmpRelativeBounds.size.y * m_ItemScale.y);

        

        //item size에 padding을 추가
        m_TotalItemSize = m_ItemSize + m_ItemPadding;

        // Both sizes are truncated to int before dividing, so a total item size under 1 on either
        // axis divides by zero. Example: a 400x600 view and a 200x110 total item size give 2
        // columns and 5 rows.
        m_columnCount = (int)viewSize.x / (int)m_TotalItemSize.x;
        m_rowCount = (int)viewSize.y / (int)m_TotalItemSize.y;
        m_MaxItemCountInView = m_columnCount * m_rowCount;

        Debug.Log(string.Format("m_ItemSize : {0}, m_TotalItemSize : {1}, m_columnCount : {2}, m_rowCount : {3}, m_MaxItemCountInView : {4}, viewSize : {5}", m_ItemSize, m_TotalItemSize, m_columnCount, m_rowCount, m_MaxItemCountInView, viewSize));

        //UIScrollView움직임 방향에 수평이면
        if (m_ScrollView.movement == UIScrollView.Movement.Horizontal)
        {
            m_bHorizontal = true;
            m_columnCount += m_AddRowORColumn;
            // The first item starts half an item in from the left edge of the view, and the rows
            // are centred around y.
            m_InitPosition.x = -(viewSize.x * 0.5f) + (m_TotalItemSize.x * 0.5f);
            m_InitPosition.y = (m_TotalItemSize.y * (m_rowCount - 1) * 0.5f) + _objPivotDiffY * m_ItemScale.y;
            // m_InitBound records the view edge where content starts; Refresh and SetFocus measure
            // scroll targets from it.
            m_InitBound = -(viewSize.x * 0.5f);
        }
        //UIScrollView움직임 방향에 수직이면
        else if (m_ScrollView.movement == UIScrollView.Movement.Vertical)
        {
            m_bHorizontal = false;
            // Extra lines go only along the scroll axis; the first item sits half an item below
            // the top edge, and the columns are centred on x.
            m_rowCount += m_AddRowORColumn;
            m_InitPosition.x = -(m_TotalItemSize.x * (m_columnCount - 1) * 0.5f) + _objPivotDiffX * m_ItemScale.x;
            m_InitPosition.y = (viewSize.y * 0.5f) - m_TotalItemSize.y * 0.5f - _objPivotDiffY * m_ItemScale.y;
            m_InitBound = (viewSize.y * 0.5f);
        }

        // Continuing the example, a vertical list gets 7 rows, so m_MaxItemCount is 14, m_ExtentY2
        // is 770 and m_ExtentY is 385; a line is recycled once it sits more than 385 units from
        // the clip centre.
        m_MaxItemCount = m_columnCount * m_rowCount;
        m_ExtentX2 = m_TotalItemSize.x * m_columnCount;
        m_ExtentY2 = m_TotalItemSize.y * m_rowCount;
        m_ExtentX = m_ExtentX2 * 0.5f;
        m_ExtentY = m_ExtentY2 * 0.5f;

        ListViewItem uiItem = null;
        // One temporary clone is passed to OnMakeBtnObj before the pool is filled, so whatever the
        // callback adds is copied into every pooled item; the clone is destroyed afterwards.
        GameObject aItem = (GameObject.Instantiate(m_Item) as GameObject);    

        aItem.SetActive(false);
        if (OnMakeBtnObj != null)
            OnMakeBtnObj(aItem, new Vector3(tmpRelativeBounds.size.x, tmpRelativeBounds.size.y, 0), new Vector3(_objPivotDiffX, 0));

        //item pool 생성
        for (int i = 0; i < m_MaxItemCount; i++)
        {
            uiItem = new ListViewItem();
            uiItem.m_Index = i;
            uiItem.m_GameObject = NGUITools.AddChild(m_ItemList, aItem);
            uiItem.m_GameObject.transform.localScale = m_ItemScale;
            m_listItem.AddLast(uiItem);
        }

        GameObject.DestroyObject(aItem);

        // Reset binds slots to indices 0 up to the pool size and places them, which needs
        // OnGetItemCount and OnUpdateItem.
        Reset();
    }

    private void Clear()
    {
        foreach (ListViewItem uiItem in m_listItem)
        {
            GameObject.Destroy(uiItem.m_GameObject);
        }

        m_listItem.Clear();
    }

    //scrollview event
    void OnMove(UIPanel panel)
    {
        Update();
    }

    //patch
    private void Update()
    {
        // Each branch runs two loops: the first moves lines that left the view on the start side
        // to the far end, and the second does the reverse. Each loop repeats while its end line
        // still lies outside the extent, so a fast scroll can move several lines in one call.
        int realIndex = 0;
        bool bContinue = true;
        float tmpValue = 0.0f;
        Vector3 localPos;

        Vector4 camp = m_Panel.finalClipRegion;
        Transform tfPivotItem = null;
        ListViewItem itemItem = null;

        if (m_bHorizontal)
        {
            //scroll의 항목이 달라질 정도로 움직였는 가?
            while (bContinue)
            {
                itemItem = m_listItem.First.Value;
                tfPivotItem = itemItem.m_GameObject.transform;
                localPos = tfPivotItem.localPosition;
                // Distance of the leftmost line from the clip centre; below -m_ExtentX, it has
                // scrolled out on the left.
                tmpValue = localPos.x - camp.x;

                if (tmpValue < -m_ExtentX)
                {
                    for (int i = 0; i < m_rowCount; i++)
                    {
                        itemItem = m_listItem.First.Value;
                        tfPivotItem = itemItem.m_GameObject.transform;
                        localPos = tfPivotItem.localPosition;
                        // A slot jumps forward by the whole pool size. Example: with a pool of 14,
                        // slot 3 becomes index 17 and is placed one full pool span further along.
                        realIndex = itemItem.m_Index + m_MaxItemCount;

                        //0점 아랫줄은 계산할 필요 없이 넘어감
                        if (i == 0 && realIndex >= OnGetItemCount())
                        {
                            bContinue = false;
                            break;
                        }

                        // Only the first item of a line can stop the loop; later items in the same
                        // line that pass the count are still moved but hidden, keeping the line
                        // whole.
                        itemItem.m_Index = realIndex;
                        localPos.x += m_ExtentX2;
                        tfPivotItem.localPosition = localPos;
                        tfPivotItem.name = realIndex.ToString();

                        if (realIndex < OnGetItemCount())
                        {
                            OnUpdateItem(realIndex, itemItem.m_GameObject);
                            itemItem.m_GameObject.SetActive(true);
                        }
                        else
                            itemItem.m_GameObject.SetActive(false);

                        //순서 변경
                        m_listItem.RemoveFirst();
                        m_listItem.AddLast(itemItem);
                        m_ScrollView.InvalidateBounds();
                    }
                }
                else
                    break;
            }

            bContinue = true;

            while (bContinue)
            {
                itemItem = m_listItem.Last.Value;
                tfPivotItem = itemItem.m_GameObject.transform;
                localPos = tfPivotItem.localPosition;
                tmpValue = localPos.x - camp.x;

                if (tmpValue > m_ExtentX)
                {
                    for (int i = 0; i < m_rowCount; i++)
                    {
                        itemItem = m_listItem.Last.Value;
                        tfPivotItem = itemItem.m_GameObject.transform;
                        localPos = tfPivotItem.localPosition;
                        // The slot moves back one pool span; the loop stops at index 0 or at the
                        // count, leaving the line where it is.
                        realIndex = itemItem.m_Index - m_MaxItemCount;

                        if (realIndex >= 0 && realIndex < OnGetItemCount())
                        {
                            itemItem.m_Index = realIndex;
                            localPos.x -= m_ExtentX2;
                            tfPivotItem.localPosition = localPos;
                            tfPivotItem.name = realIndex.ToString();
                            OnUpdateItem(realIndex, itemItem.m_GameObject);
                            itemItem.m_GameObject.SetActive(true);

                            //순서 변경
                            m_listItem.RemoveLast();
                            m_listItem.AddFirst(itemItem);
                            m_ScrollView.InvalidateBounds();
                        }
                        else
                        {
                            bContinue = false;
                            break;
                        }
                    }
                }
                else
                    break;
            }
        }
        else
        {
            //scroll의 항목이 달라질 정도로 움직였는 가?
            while (bContinue)
            {
                itemItem = m_listItem.First.Value;  //가장 윗 줄
                tfPivotItem = itemItem.m_GameObject.transform;
                localPos = tfPivotItem.localPosition;
                // Vertical y grows upward, so the top line has left the view once it sits more
                // than m_ExtentY above the clip centre.
                tmpValue = localPos.y - camp.y;

                if (tmpValue > m_ExtentY)
                {
                    for (int i = 0; i < m_columnCount; i++)
                    {
                        itemItem = m_listItem.First.Value;
                        tfPivotItem = itemItem.m_GameObject.transform;
                        localPos = tfPivotItem.localPosition;
                        realIndex = itemItem.m_Index + m_MaxItemCount;

                        //0점 아랫줄은 계산할 필요 없이 넘어감
                        if (i == 0 && realIndex >= OnGetItemCount())
                        {
                            bContinue = false;
                            break;
                        }

                        itemItem.m_Index = realIndex;
                        localPos.y -= m_ExtentY2;

                        // The moved slot came from realIndex minus the pool size, which lay above
                        // the gap; if its new index is at or past the gap, it must also drop by
                        // scrollGapY. Example: with the gap at 20 and a pool of 14, index 8
                        // becoming 22 moves down 770 plus 40.
                        if (scrollGapRealIndex != -1 && realIndex >= scrollGapRealIndex && realIndex < scrollGapRealIndex + m_MaxItemCount)
                        {
                            localPos.y -= scrollGapY;
                        }

                        tfPivotItem.localPosition = localPos;
                        tfPivotItem.name = realIndex.ToString();

                        if (realIndex < OnGetItemCount())
                        {
                            OnUpdateItem(realIndex, itemItem.m_GameObject);
                            itemItem.m_GameObject.SetActive(true);
                        }
                        else
                            itemItem.m_GameObject.SetActive(false);

                        //순서 변경
                        m_listItem.RemoveFirst();
                        m_listItem.AddLast(itemItem);
                        m_ScrollView.InvalidateBounds();
                    }
                }
                else
                    break;
            }

            bContinue = true;

            while (bContinue)
            {
                itemItem = m_listItem.Last.Value;   //가장 아랫줄
                tfPivotItem = itemItem.m_GameObject.transform;
                localPos = tfPivotItem.localPosition;
                tmpValue = localPos.y - camp.y;

                if (tmpValue < -m_ExtentY)
                {
                    for (int i = 0; i < m_columnCount; i++)
                    {
                        itemItem = m_listItem.Last.Value;
                        tfPivotItem = itemItem.m_GameObject.transform;
                        localPos = tfPivotItem.localPosition;
                        // Reads the index back from the object name, which Reset and every recycle
                        // step keep equal to m_Index.
                        realIndex = int.Parse(tfPivotItem.name) - m_MaxItemCount;

                        if (realIndex >= 0 && realIndex < OnGetItemCount())
                        {
                            itemItem.m_Index = realIndex;
                            localPos.y += m_ExtentY2;

                            // Mirror of the forward case: a slot crossing back from below the gap
                            // to above it is raised by scrollGapY.
                            if (scrollGapRealIndex != -1 && realIndex < scrollGapRealIndex && realIndex + m_MaxItemCount >= scrollGapRealIndex)
                            {
                                localPos.y += scrollGapY;
                            }

                            tfPivotItem.localPosition = localPos;
                            tfPivotItem.name = realIndex.ToString();
                            OnUpdateItem(realIndex, itemItem.m_GameObject);
                            itemItem.m_GameObject.SetActive(true);

                            //순서 변경
                            m_listItem.RemoveLast();
                            m_listItem.AddFirst(itemItem);
                            m_ScrollView.InvalidateBounds();
                        }
                        else
                        {
                            bContinue = false;
                            break;
                        }
                    }
                }
                else
                    break;
            }
        }

    }


    //item의 갯수가 변경되면 이전 상태로 돌림
    public void Reset()
    {
        // Called with a null transform before layout; a second call with the scroll view transform
        // follows only for the item just before the gap.
        if (SetSeparatorSprite != null)
            SetSeparatorSprite(null, Vector3.zero);
        
        int realIndex = 0;
        int row = 0;
        int col = 0;
        Vector3 itemPivotPosition = new Vector3();

        // Slots are re-bound in list order to indices 0, 1, 2 and so on, which restores the
        // ordering Update expects.
        foreach (ListViewItem item in m_listItem)
        {
            item.m_Index = realIndex;
            item.m_GameObject.name = realIndex.ToString();

            if (realIndex < OnGetItemCount())
            {
                item.m_GameObject.SetActive(true);
                OnUpdateItem(realIndex, item.m_GameObject);
            }
            else
                item.m_GameObject.SetActive(false);

            // Horizontal lists fill down each column first, and vertical lists fill across each
            // row. Example: a vertical list with 2 columns puts index 5 at row 2, column 1.
            if (m_bHorizontal)
            {
                row = realIndex % m_rowCount;
                col = realIndex / m_rowCount;
            }
            else
            {
                row = realIndex / m_columnCount;
                col = realIndex % m_columnCount;
            }

            itemPivotPosition.x = m_InitPosition.x + m_TotalItemSize.x * col;
            itemPivotPosition.y = m_InitPosition.y - m_TotalItemSize.y * row;

            // Every item at or after the gap index is pushed down by the gap.
            if (scrollGapRealIndex != -1 && realIndex >= scrollGapRealIndex)
            {
                itemPivotPosition.y -= scrollGapY;
            }

            if (((scrollGapRealIndex - 1) == realIndex) && SetSeparatorSprite != null)
            {
                Vector3 pos = itemPivotPosition;
                // The separator sits half a line below the centre of the last item before the gap.
                pos -= new Vector3(0, m_TotalItemSize.y * 0.5f, 0);

                SetSeparatorSprite(m_ScrollView.transform, pos);
            }

            item.m_GameObject.transform.localPosition = itemPivotPosition;
            realIndex++;
        }

        // Snaps the scroll view back to its start, matching the slots now bound from index 0.
        m_ScrollView.ResetPosition();
        ResetScrollRangeSprite();
    }

    public void Refresh()
    {
        // Keeps the current bindings and only asks again for data and visibility, so the scroll
        // position stays unless it now lies past the end of the content.
        foreach (ListViewItem item in m_listItem)
        {
            if (item.m_Index < OnGetItemCount())
            {
                OnUpdateItem(item.m_Index, item.m_GameObject);
                item.m_GameObject.SetActive(true);
            }
            else
                item.m_GameObject.SetActive(false);
        }

        ResetScrollRangeSprite();

        // viewSize is filled on both branches and is later used to turn scrolling off when the
        // content is shorter than the view.
        Vector3 offset = new Vector3();
        Vector4 camp = m_Panel.finalClipRegion;
        float contentsSize = GetContentsSize();
        float viewSize;

        if (m_bHorizontal)
        {
            viewSize = camp.z;    //ViewX
            // If the panel's right edge lies past the content end, the panel springs to the larger
            // of the end bound and the start bound, so short content aligns to the start.
            float right = camp.x + camp.z * 0.5f;   //Panel의 Right
            float minBound = m_InitBound + camp.z * 0.5f;  //Panel의 Right이하는 move불가 
            float maxBound = m_InitBound + contentsSize - camp.z * 0.5f; //끝에 도달 못했으면 horizontal로 컨텐츠만큼 Move

            if (right > maxBound)
            {
                offset.x = Mathf.Max(maxBound, minBound) - camp.x;
                SpringPanel.Begin(m_Panel.cachedGameObject, m_Panel.cachedTransform.localPosition - offset, 8.0f);
            }
        }
        else
        {
            viewSize = camp.w;    //ViewY
            // The vertical check compares the negated camp.y minus camp.w with the content size;
            // when it is larger, the panel springs to the smaller of lowerBound and topBound,
            // which keeps short content at the top.
            float topEdge = camp.y - camp.w;
            float topBound = m_InitBound - camp.w * 0.5f;  //Panel의 Top보다 위로 올라가지 않도록
            float lowerBound = m_InitBound - ((contentsSize) - (camp.w * 0.5f));
            topEdge *= -1.0f;

            if (topEdge > contentsSize)
            {
                offset.y = Mathf.Min(lowerBound, topBound) - camp.y;
                SpringPanel.Begin(m_Panel.cachedGameObject, m_Panel.cachedTransform.localPosition - offset, 8.0f);
            }
        }

        //scroll 기능 off
        if (contentsSize < viewSize)
            m_ScrollView.enabled = false;
        else
            m_ScrollView.enabled = true;
    }

    public float GetContentsSize()
    {
        // Counts whole lines by dividing the item count by the cross-axis count and rounding up.
        // Example (vertical): 25 items, 2 columns, height 110, padding 10 and gap 40 give 13
        // lines, so 1430 minus 10 plus 40 gives 1460.
        if (m_bHorizontal)
        {
            float contentSize = (float)(OnGetItemCount() / (float)m_rowCount);
            int mod = Mathf.CeilToInt(contentSize);

            return m_TotalItemSize.x * (mod);
        }
        else
        {
            float contentSize = (float)(OnGetItemCount() / (float)m_columnCount);
            int mod = Mathf.CeilToInt(contentSize);

            return (m_TotalItemSize.y * (mod) - m_ItemPadding.y) + scrollGapY;
        }
    }

    public void SetFocus(int index)
    {
        // Indices at or past the count are ignored; the target is the line holding index, clamped
        // so the view never scrolls before the start or past the end of the content.
        if (index >= OnGetItemCount())
            return;

        Vector3 offset = new Vector3();
        Vector4 camp = m_Panel.finalClipRegion;

        if (m_bHorizontal)
        {
            int col = (int)(index / m_rowCount);
            float moveTarget = m_InitBound + (float)(col) * m_TotalItemSize.x;
            float topBound = m_InitBound + camp.z * 0.5f;  //Panel의 윗 쪽보다 위로 못 올라감
            float lowerBound = m_InitBound + GetContentsSize() - (camp.z * 0.5f);
            moveTarget = Mathf.Max(moveTarget, topBound);
            moveTarget = Mathf.Min(moveTarget, lowerBound);

            offset.x = moveTarget - camp.x;
        }
        else
        {
            // Example: with 2 columns, index 9 is in row 4, so the target is m_InitBound minus 4
            // item heights before clamping.
            int row = (int)(index / m_columnCount);
            float moveTarget = m_InitBound - (float)(row) * m_TotalItemSize.y;
            float topBound = m_InitBound - camp.w * 0.5f;  //Panel의 Top보다 위로 못 올라감
            float lowerBound = m_InitBound - GetContentsSize() + (camp.w * 0.5f);
            moveTarget = Mathf.Min(moveTarget, topBound);
            moveTarget = Mathf.Max(moveTarget, lowerBound);

            offset.y = moveTarget - camp.y;
        }

        // SpringPanel animates the panel toward the target with strength 8 instead of moving it at
        // once.
        SpringPanel.Begin(m_Panel.cachedGameObject, m_Panel.cachedTransform.localPosition - offset, 8.0f);
    }

    /// <summary>
    /// Returns the live pool, not a copy; reordering or removing its nodes breaks the line order
    /// that Update relies on.
    /// </summary>
    public LinkedList<ListViewItem> GetList()
    {
        return m_listItem;
    }

    /// <summary>
    /// Linear search over the pool; an index not currently bound to any slot returns null.
    /// </summary>
    public GameObject GetItem(int index)
    {
        foreach (ListViewItem item in m_listItem)
        {
            if (item.m_Index == index)
                return item.m_GameObject;
        }

        return null;
    }

    // 스크롤 할 수 있는 영역 표시해 주는 기능
    private void ResetScrollRangeSprite()
    {
        if (scrollRangeSprite_ == null)
        {
            return;
        }

        // One more line is counted when the last line is partly filled, so the height covers the
        // rounded-up number of lines by m_columnCount, plus the gap, and is never less than the
        // view height.
        int heightPlus = 0;

        if (OnGetItemCount() % m_columnCount != 0)
        {
            heightPlus++;
        }

        // Places the sprite relative to the panel's clip offset, half the view height from the
        // panel centre.
        float offset = m_Panel.GetViewSize().y / 2 - m_Panel.clipRange.y;

        scrollRangeSprite_.transform.localPosition
            = new Vector3(0.0f, offset, 0.0f);

        scrollRangeSprite_.height       = (int)((m_TotalItemSize.y * (OnGetItemCount() / m_columnCount + heightPlus) + scrollGapY));

        if (scrollRangeSprite_.height < (int)(m_Panel.GetViewSize().y))
        {
            scrollRangeSprite_.height = (int)(m_Panel.GetViewSize().y);
        }
    }
}
