/*
 * Shows card objects in a three-column grid inside a clipped scroll panel. SetCardPackData makes
 * sure enough card objects exist, activates one per slot index in order and hides the rest. It
 * then sizes a dummy sprite to the grid height so the scroll range fits, and resets the scroll to
 * the top. CreateCardObject instantiates only the cards past those already made, so the array
 * grows across calls and never shrinks.
 */
using System.Collections.Generic;
using UnityEngine;
using PktStruct = MaGuPacketLib.PktStruct;


public class GiftCardPackPopup : UnityBehaviour, IPopupWindow
{
    private const int _maxCardObjCount = 30;
    /// <summary>
    /// Cards fill each row left to right, three per row.
    /// </summary>
    private const int _maxColumn = 3;

    //그리드 배치 시작 위치 X
    private const float _startX = -162f;

    //그리드 배치 시작 위치 Y
    private const float _startY = 230f;

    //그리드 가로 Gab
    private const float _gapX = 187f;

    //그리드 세로 Gab
    private const float _gapY = 230f;
    
    public UIPanel scrollViewPanel_;

    public UISprite dummySprite_;

    public Transform grid_;

    public UILabel discription_;

    private Vector3 _dmmySpritePos = new Vector3(0f, 350f, 0f);

    public CardObjectBase[] cardObjClass;

    private bool _isCreateCard = false;

    public void OnOpenedPopup(GameObject popup)
    {
    }

    public bool OnClosedPopup()
    {
        return true;
    }

    public void SetCardPackData(int scrollViewDepth, List<int> indexList, string msg = "")
    {
        // Cards are created on the first call and whenever more slot indices arrive than card
        // objects exist.
        if (!_isCreateCard || cardObjClass.Length < indexList.Count)
        {
            //슬롯의 개수-------> 뭐가 들어올지 모르니, indexList.Count
            CreateCardObject(indexList.Count);
        }

        //나타내는 카드 숫자 만큼 켜준다.
        for (int i = 0; i < indexList.Count; i++)
        {
            cardObjClass[i].gameObject.SetActive(true);
            cardObjClass[i].SlotIndex = indexList[i];
        }

        for (int i = indexList.Count; i < cardObjClass.Length; i++)
        {
            cardObjClass[i].gameObject.SetActive(false);
        }

        discription_.text = msg;

        dummySprite_.transform.localPosition = _dmmySpritePos;

        dummySprite_.height = GetScrollRange(indexList.Count);

        //////스크롤 포지션을 0, 0으로 초기화 한다.
        scrollViewPanel_.transform.localPosition = Vector3.zero;
        scrollViewPanel_.clipOffset = Vector2.zero;
    }

    /// <summary>
    /// Height is the row count times 230, with rows rounded up: 7 cards give 3 rows and a height of
    /// 690. If that is below the panel height, the panel's view height is used instead.
    /// </summary>
    private int GetScrollRange(int objCount)
    {
        int printCount = 0;

        //나누어 떨어지지 않으면, 
        int averageRow = objCount % _maxColumn;
        int scrollHeight = 0;


        printCount = objCount / _maxColumn;

        if (averageRow != 0)
        {
            //한줄 더 보인다...
            printCount++;
        }

        scrollHeight = (int)((float)printCount * _gapY);

        if (scrollHeight < scrollViewPanel_.height)
        {
            scrollHeight = (int)scrollViewPanel_.GetViewSize().y;
        }

        return scrollHeight;
    }

    private void CreateCardObject(int count)
    {
        //Instance로 필요한 양 만큼 만들어준다.
        GameObject instanceCard = null;

        //카드베이스를 불러서
        GameObject cardObj = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
        // Without the prefab nothing is created, and the array is left unchanged.
        if (cardObj == null)
        {
            return;
        }
      
        Vector3 instanceScale = new Vector3(1.7f, 1.7f, 1f);
       
        //length만큼 CardObject형 상속한 Class 밸류를 가지는 배열.
        int startIndex = _isCreateCard ? cardObjClass.Length : 0;
        // On the first call startIndex is 0, so every entry, including any set in the inspector,
        // is replaced by a new instance. Later calls keep the existing cards and only fill the
        // added tail.
        System.Array.Resize(ref cardObjClass, count);
        
        //리스트개수만큼 카드 숫자 만큼 Instance한다
        for(int i = startIndex ; i < count; i++)
        {
            //인스턴스 후 붙여주기
            instanceCard = Instantiate(cardObj) as GameObject;
            instanceCard.transform.parent = grid_;

            //insatance로 위치를 조정을 해준다.
            instanceCard.transform.localPosition = new Vector3(_startX + (_gapX * (i % _maxColumn)), _startY - (_gapY * (i / _maxColumn)), 0);
            instanceCard.transform.localRotation = Quaternion.identity;
            instanceCard.transform.localScale = instanceScale;

            cardObjClass[i] = instanceCard.GetComponent<CardObjectBase>();
        }

        _isCreateCard = true;
    }

}
