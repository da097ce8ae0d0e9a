/*
 * Shows the top three derby records as cards with labels, in either a season or a hall-of-fame
 * layout. A Show method clears the labels and asks RecordDataManger for the cover list; the
 * response handler creates the three cards once, moves the slots, effects and title to that mode's
 * positions, and fills one slot per leading record that has a team name. The season handler also
 * fills a separate distance slot from the entry after the top three; the fame handler hides that
 * slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecordsBest3 : UnityBehaviour 
{
    public Transform  slot1st_;
    public Transform  slot2nd_;
    public Transform  slot3rd_;

    public GameObject distanceSlot_;
    
    public Transform topEffTran_;
    public Transform titleTextTran_;
    public Transform titleEffTran_;

    public UISprite  titleTextSprite_;

    public Transform[] cardParent_;

    public UILabel[]   idLabel_;
    public UILabel[]   teamNameLabel_;
    public UILabel[]   homerunCountLabel_;
    public UILabel[]   distanceValueLabel_;

    public UILabel disSlotIDLabel_;
    public UILabel disSlotTeamNameLabel_;
    public UILabel disSlotCardNameLabel_;
    public UILabel disSlotDistanceValueLabel_;

    /// <summary>
    /// One card per podium slot, created once by CreateCardObject and reused by both modes.
    /// </summary>
    private CardObjectBase[] _best3Card;

    private bool _isCreateCard;

    /// <summary>
    /// Number of podium slots; the label arrays and cardParent_ are indexed up to this count.
    /// </summary>
    private const int COVER_RECORD_COUNT = 3;

    // 1등 말풍선위치
    private Vector3 _seasonPos1st   = new Vector3( 0f, 95f, 0f );
    private Vector3 _seasonPos2nd   = new Vector3( -169f, -248f, 0f );
    private Vector3 _seasonPos3rd   = new Vector3( 167f, -248f, 0f );
    private Vector3 _seasonTitlePos = new Vector3( -4f, 287f, 0f );
    private Vector3 _seasonTitleEffPos = new Vector3( -118, 307f, 0f );
    private Vector3 _seasonTopEffPos = new Vector3( 0f, 90f, 0f );
    private const string _seasonTitleSpriteName = "Record_hrd_text_best3";

    private Vector3 _famePos1st = new Vector3( 0f, 63f, 0f );
    private Vector3 _famePos2nd = new Vector3( -169f, -298f, 0f );
    private Vector3 _famePos3rd = new Vector3( 167f, -298f, 0f );
    private Vector3 _fameTitlePos = new Vector3( -4f, 280f, 0f );
    private Vector3 _fameTitleEffPos = new Vector3( -66, 300f, 0f );
    private Vector3 _fameTopEffPos = new Vector3( 0f, 57f, 0f );
    private const string _fameTitleSpriteName = "Record_hrd_text_mj";

    public void Clear()
    {
        // The first loop writes "-" and the second then sets the same four podium labels to empty
        // text, so podium labels end empty while the distance slot labels below show "-".
        for( int i = 0 ; i < COVER_RECORD_COUNT ; ++i )
        {
            idLabel_[i].text            = "-";
            teamNameLabel_[i].text      = "-";
            homerunCountLabel_[i].text  = "-";
            distanceValueLabel_[i].text = "-";
        }

        for( int i = 0; i < COVER_RECORD_COUNT; ++i )
        {
            idLabel_[i].text = string.Empty;
            teamNameLabel_[i].text = string.Empty;
            homerunCountLabel_[i].text = string.Empty;
            distanceValueLabel_[i].text = string.Empty;
        }

        disSlotIDLabel_.text = "-";
        disSlotTeamNameLabel_.text = "-";
        disSlotCardNameLabel_.text = "-";
        disSlotDistanceValueLabel_.text = "-";
    }

    /// <summary>
    /// 시즌 BEST3을 표시합니다.
    /// </summary>
    public void ShowSeasonRankingBest3()
    {
        Clear();

        // Only the request is sent here; all display work happens in OnResponseDerbySeasonCover
        // once data arrives.
        UnitySingleton<RecordDataManger>.Instance.RequestDerbySeasonCover( OnResponseDerbySeasonCover );
    }

    /// <summary>
    /// 명예의 전당 Best3을 표시합니다.
    /// </summary>
    public void ShowHallOfFameBest3()
    {
        Clear();

        UnitySingleton<RecordDataManger>.Instance.RequestDerbyFameCover( OnResponseDerbyFameCover );
    }

    /// <summary>
    /// BEST3 카드 오브젝트를 생성합니다.
    /// </summary>
    public void CreateCardObject()
    {
        // Guard so the cards are created only once even though each response handler also calls
        // this.
        if( _isCreateCard )
        {
            return;
        }

        GameObject obj = null;
        _best3Card = new CardObjectBase[ COVER_RECORD_COUNT ];

        for( int i = 0; i < _best3Card.Length; ++i )
        {
            obj = null;

            // Each card is a clone of the prefab from RecordsManager, parented under its slot and
            // reset to that slot's origin with unit scale.
            obj = Instantiate( UnitySingleton<RecordsManager>.Instance.GetCardBaseObjectPrefabs() ) as GameObject;
            obj.transform.parent = cardParent_[i];
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;
            _best3Card[i] = obj.GetComponent<CardObjectBase>();
        }

        _isCreateCard = true;
    }

    public void OnResponseDerbySeasonCover( int temp )
    {
        if( !_isCreateCard )
        {
            CreateCardObject();
        }

        // The distance slot is shown only for the season view; the fame handler turns it off.
        distanceSlot_.SetActive( true );

        slot1st_.localPosition = _seasonPos1st;
        slot2nd_.localPosition = _seasonPos2nd;
        slot3rd_.localPosition = _seasonPos3rd;

        topEffTran_.localPosition   = _seasonTopEffPos;
        titleEffTran_.localPosition = _seasonTitleEffPos;
        titleTextTran_.localPosition = _seasonTitlePos;
        titleTextSprite_.spriteName = _seasonTitleSpriteName;
        titleTextSprite_.MakePixelPerfect();


        // Podium labels are reset to "-" so a slot whose record is missing or skipped shows dashes
        // instead of old values.
        for( int i = 0; i < COVER_RECORD_COUNT; ++i )
        {
            idLabel_[i].text = "-";
            teamNameLabel_[i].text = "-";
            homerunCountLabel_[i].text = "-";
            distanceValueLabel_[i].text = "-";
        }

        List<DerbyRecord> record = UnitySingleton<RecordDataManger>.Instance.GetDerbySeasonCover();

        // Stops at the shorter of the list and three, so a list of two records fills only the
        // first two slots.
        for( int i = 0; i < record.Count && i < COVER_RECORD_COUNT ; ++i )
        {
            DerbyRecord current = record[i];

            // Entries with a null or empty team name count as empty: their slot keeps its dashes
            // and its card is not switched on.
            if( current.teamName == null || current.teamName.Length == 0 )
                continue;

            _best3Card[i].gameObject.SetActive( true );
            // The card shows the batter from the record's card index, uid, name index and extended
            // info.
            _best3Card[i].SetProspectBatterInfo( (int)current.cardIndex, current.uid, (int)current.newNameIndex, current.extendInfo );
            idLabel_[i].text              = current.clubName;
            teamNameLabel_[i].text        = current.teamName;
            homerunCountLabel_[i].text    = current.homerunCount.ToString();
            distanceValueLabel_[i].text   = current.flyDistance.ToString("F2");

            idLabel_[i].MakePixelPerfect();
            teamNameLabel_[i].MakePixelPerfect();
            homerunCountLabel_[i].MakePixelPerfect();
            distanceValueLabel_[i].MakePixelPerfect();
        }

        disSlotIDLabel_.text = "-";
        disSlotTeamNameLabel_.text = "-";
        disSlotCardNameLabel_.text = "-";
        disSlotDistanceValueLabel_.text = "-";

        // The season cover list is expected to hold at least four entries: indices 0 to 2 feed the
        // podium and index 3 feeds the distance slot.
        DerbyRecord disRecord = record[COVER_RECORD_COUNT];

        // An empty team name leaves the distance slot showing the dashes set just above.
        if( disRecord.teamName == null || disRecord.teamName.Length == 0 )
            return;

        disSlotIDLabel_.text = disRecord.clubName;
        disSlotTeamNameLabel_.text = disRecord.teamName;
        // Unlike the podium slots, the distance slot shows a card name looked up in TableManager
        // instead of a card object.
        disSlotCardNameLabel_.text = UnitySingleton<TableManager>.Instance.GetCardName( disRecord.uid, (int)disRecord.cardIndex, disRecord.newNameIndex );
        disSlotDistanceValueLabel_.text = disRecord.flyDistance.ToString( "F2" );

        disSlotIDLabel_.MakePixelPerfect();
        disSlotTeamNameLabel_.MakePixelPerfect();
        disSlotCardNameLabel_.MakePixelPerfect();
        disSlotDistanceValueLabel_.MakePixelPerfect();
    }

    public void OnResponseDerbyFameCover( int temp )
    {
        if( !_isCreateCard )
        {
            CreateCardObject();
        }

        // The hall-of-fame view uses only the podium; the distance slot stays hidden and index 3
        // of the list is never read.
        distanceSlot_.SetActive( false );

        slot1st_.localPosition = _famePos1st;
        slot2nd_.localPosition = _famePos2nd;
        slot3rd_.localPosition = _famePos3rd;

        topEffTran_.localPosition    = _fameTopEffPos;
        titleEffTran_.localPosition  = _fameTitleEffPos;
        titleTextTran_.localPosition = _fameTitlePos;
        titleTextSprite_.spriteName  = _fameTitleSpriteName;
        titleTextSprite_.MakePixelPerfect();

        List<DerbyRecord> record = UnitySingleton<RecordDataManger>.Instance.GetDerbyFameCover();

        // No reset to "-" happens here, so slots skipped below keep whatever Clear left in them.
        for( int i = 0; i < record.Count && i < COVER_RECORD_COUNT; ++i )
        {
            DerbyRecord current = record[i];

            if( current.teamName == null || current.teamName.Length == 0 )
                continue ;

            _best3Card[i].gameObject.SetActive( true );
            _best3Card[i].SetProspectBatterInfo( (int)current.cardIndex, current.uid, (int)current.newNameIndex, current.extendInfo );
            idLabel_[i].text              = current.clubName;
            teamNameLabel_[i].text        = current.teamName;
            homerunCountLabel_[i].text    = current.homerunCount.ToString();
            distanceValueLabel_[i].text   = current.flyDistance.ToString("F2");

            idLabel_[i].MakePixelPerfect();
            teamNameLabel_[i].MakePixelPerfect();
            homerunCountLabel_[i].MakePixelPerfect();
            distanceValueLabel_[i].MakePixelPerfect();
        }
    }
}
