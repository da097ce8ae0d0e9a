/*
 * Fills one reusable pitcher row of the team roster list from the card stored in a roster slot.
 * RefreshScrollViewPitcher maps a scroll index to a slot, fetches the card and either draws an
 * empty-slot placeholder or fills the name, grade, weather and a category-specific panel. The
 * panel is chosen by TeamInfoManager.selectCategryIndex[3]: 0 shows abilities, 1 potentials and 2
 * coach training. The _isEmpty flag set at the start of each refresh makes every setter skip its
 * work for empty slots. The two potential buttons and the coach-training button reopen the card by
 * slotIndex to show tooltips.
 */
using System.Collections.Generic;
using UnityEngine;

using MaGuPacketLib.Enum;

public class TeamInfoPlayerListPitcherViewParent : UnityBehaviour
{
    /// <summary>
    /// One child per display category, indexed like selectCategryIndex[3]. Only the one matching
    /// the current category is switched on.
    /// </summary>
    public Transform[] infoParent_;
    public GameObject emptySlotParent_;
    public GameObject info_ViewCommonParent_;
    public UILabel slotNumberLabel_;
    public UISprite gradeSprite_;
    public UILabel positionLabel_;
    /// <summary>
    /// Two weather icons. Index 1 is used only for veteran cards, which carry a second weather.
    /// </summary>
    public UISprite[] weatherSprite_;
    public UISprite weatherBG_;
    public UISprite blackCardBackSprite_;
    public UILabel playerNameLabel_;
    public UILabel playerLevelLabel_;
    public UISprite scoutSprite_;
    public UISprite nameBg_;
    /// <summary>
    /// Parent of the growth-level label, shown only for Prospect-grade cards.
    /// </summary>
    public GameObject prospectLevelLabelParent_;
    public UISprite emptySlotBG_;
    public Transform emptyLevelLabel_;
    public Transform emptyNameLabel_;
    /// <summary>
    /// Index 0 is stamina, 1 is control, and from 2 up one entry per pitch in status.stuff. Both
    /// label arrays need at least stuff.Length + 2 entries.
    /// </summary>
    public UILabel[] statKindLabel_;
    public UILabel[] statValueLabel_;
    /// <summary>
    /// Index 0 holds the card's active potential and index 1 the veteran's second potential. The
    /// same index is used for potentialLabel_ and for the tooltip anchor.
    /// </summary>
    public GameObject[] potentialObj_;
    public UISprite[] potentialSprites_; //基礎パワーフルの特殊スプライト変更処理用
    public UILabel[] potentialLabel_;
    /// <summary>
    /// Small veteran badges for the ability layout and large ones (veteranPotenSprite_) for the
    /// other layouts. In both arrays, index 0 is Rare, 1 is Legend and 2 is Elite.
    /// </summary>
    public UISprite[] veteranSprite_;
    public UISprite[] veteranPotenSprite_;
    public GameObject veteranEffectParent_;
    /// <summary>
    /// Black-grade veteran effect created once in CreateEffects. It lives under
    /// veteranEffectParent_, so hiding that parent also hides it.
    /// </summary>
    private GameObject veteranBlackEffect;
    /// <summary>
    /// Index 0 is the manager-training name row. Index 1 is the detail row, whose UIButton is wired
    /// to OnClickCoachTraining in Awake.
    /// </summary>
    public GameObject[] coachTraining_;
    public UILabel[] coachTrainingLabel_;

    /// <summary>
    /// Set at the start of every refresh and read by each Set* method, so they must run after
    /// RefreshScrollViewPitcher assigns it.
    /// </summary>
    private bool _isEmpty = false;
    /// <summary>
    /// The potential layout uses widths 80 wider than the ability layout (242 against 162), for
    /// both the empty slot and the name background.
    /// </summary>
    private int emptyStatBGWidth = 162;
    private int emptyPotentialBGWidth = 242;
    private int potentialNameBGWidth = 242;
    private int statNameBGWidth = 162;
    private Vector3 emptyStatLevelLabelPos = new Vector3(-102, 0, 0);
    private Vector3 emptyPotentialLevelLabelPos = new Vector3(-20, 0, 0);
    private Vector3 emptyStatNameLabelPos = new Vector3(-216, 0, 0);
    private Vector3 emptyPotentialNameLabelPos = new Vector3(-185, 0, 0);
    /// <summary>
    /// Filled-slot level label and scout icon share an x position, with the level 14 above centre
    /// and the scout 16 below, so they stack beside the name.
    /// </summary>
    private Vector3 statLevelLabelPos = new Vector3(-102, 14, 0);
    private Vector3 statScoutSpritePos = new Vector3(-102, -16, 0);
    private Vector3 potentialLevelLabelPos = new Vector3(-20, 14, 0);
    private Vector3 potentialScoutSpritePos = new Vector3(-20, -16, 0);
    private Color colorPotentialDefault = Color.white; //デフォルト白色
    private Color colorPotentialTraining = new Color(1, 1, 0); //基礎パワーフルの特殊色

    /// <summary>
    /// Stays -1 until the first refresh. The popup and click handlers look the card up again
    /// through this value.
    /// </summary>
    public int slotIndex = -1;// リストNoの表示に使うスロットNO

    public void Awake()
    {
        // Creates the black veteran effect before any refresh can try to toggle it in
        // SetVeteranInfo.
        CreateEffects();

        // Routes clicks on the coach-training detail row to OnClickCoachTraining by method name.
        NGUIUtil.SetEventOnClick(this, "OnClickCoachTraining", coachTraining_[1].GetComponent<UIButton>());
    }

    /// <summary>
    /// エフェクト生成
    /// </summary>
    private void CreateEffects()
    {
        // The null check makes repeated calls reuse the existing instance instead of spawning
        // another.
        if (this.veteranBlackEffect != null)
        {
            //一回だけ生成
            return;
        }

        // エフェクトの生成
        this.veteranBlackEffect = Instantiate(ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/Lobby_Info_Veteran_Black_EF")) as GameObject;
        // エフェクトの表示・非表示処理を行う親Objectに親を設定
        this.veteranBlackEffect.transform.parent = this.veteranEffectParent_.transform;
        // Resets the local transform after reparenting so the effect sits exactly on
        // veteranEffectParent_.
        this.veteranBlackEffect.transform.localPosition = Vector3.zero;
        this.veteranBlackEffect.transform.localRotation = Quaternion.identity;
        this.veteranBlackEffect.transform.localScale = Vector3.one;
        // Starts hidden; SetVeteranInfo turns it on only for Black-grade veterans.
        this.veteranBlackEffect.SetActive(false);
        // Puts the parent and all its children, including the new effect, on the effect layer so
        // it draws in the UI effect pass.
        GameObjectUtil.SetLayerRecursively(this.veteranEffectParent_, "UI_Effect_1");
    }

    /// <summary>
    /// Switches between the placeholder and the card view. The placeholder is resized to the
    /// current category's layout, and a filled slot goes on to ShowCurrentInfo.
    /// </summary>
    private void SetEmpty(bool isEmpty)
    {
        if (isEmpty == true)
        {
            emptySlotParent_.SetActive(true);
            info_ViewCommonParent_.SetActive(false);
            // Hides any veteran badge or effect left on this reused row by a previous card.
            veteranEffectParent_.SetActive(false);

            if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[3] == 0)//能力値統表示の時
            {
                emptySlotBG_.width = emptyStatBGWidth;
                emptyNameLabel_.localPosition = emptyStatNameLabelPos;
                emptyLevelLabel_.localPosition = emptyStatLevelLabelPos;
                emptyNameLabel_.GetComponent<UILabel>().width = statNameBGWidth;
                emptyNameLabel_.GetComponent<UILabel>().height = 60;
                // This later position is the one that takes effect, since it overwrites
                // emptyStatNameLabelPos set a few lines above.
                emptyNameLabel_.localPosition = new Vector3(-211, 0, 0);
            }
            else///potentialの時
            {
                emptySlotBG_.width = emptyPotentialBGWidth;
                emptyNameLabel_.localPosition = emptyPotentialNameLabelPos;
                emptyLevelLabel_.localPosition = emptyPotentialLevelLabelPos;
                // The name label here is 202 wide (162 + 40), matching the wider potential layout.
                emptyNameLabel_.GetComponent<UILabel>().width = statNameBGWidth + 40;
                emptyNameLabel_.GetComponent<UILabel>().height = 60;
                // Final x of the name label in the potential layout, overwriting
                // emptyPotentialNameLabelPos.
                emptyNameLabel_.localPosition = new Vector3(-172, 0, 0);
            }
            //親のALLObject非表示
            for (int i = 0; i < infoParent_.Length; i++)
            {
                infoParent_[i].gameObject.SetActive(false);
            }


            // The placeholder text label is found by child name under the empty-slot parent. If no
            // UILabel is found, the text setup below is skipped.
            UILabel slotInsertLabel = emptySlotParent_.transform.FindChild("Label_Name").GetComponent<UILabel>();

            if (slotInsertLabel == null)
                return;

            slotInsertLabel.multiLine = true;
            // With multiLine and a two-line cap, longer texts such as the expired expansion
            // message wrap once and are then cut off.
            slotInsertLabel.maxLineCount = 2; //2(最大2行表示)2行目移行は省略(~表記になる)

            // カードスロットのenumインデックスをチェック
            if (TableManager.IsExpansionSlot(slotIndex))
            {
                // For expansion slots, the text depends on whether the roster expansion item is
                // still in use.
                if (LobbyUtil.IsUsingRosterExpansionItem())
                {
                    // 有効期限あり
                    slotInsertLabel.text = "EXPANSION CARD SLOT";
                }
                else
                {
                    // 期限切れ
                    slotInsertLabel.text = "EXPIRED EXPANSION CARD SLOT";
                }
            }
            else
            {
                slotInsertLabel.text = "CARD SLOT";
            }

        }
        else
        {
            emptySlotParent_.SetActive(false);
            info_ViewCommonParent_.SetActive(true);
            // Refreshes which category panel is visible and the name and level layout, before the
            // card data is drawn.
            ShowCurrentInfo();
        }
    }

    /// <summary>
    /// Shows the slot number text for the slot, or hides it when selectCategryIndex[1] is 3 or
    /// more.
    /// </summary>
    private void SetPlayerListNumber()
    {
        // Any list category numbered 3 or higher hides the number label and leaves its text
        // unchanged.
        if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1] >= 3) //プロスペクトの時は枠No表示消す
        {
            slotNumberLabel_.gameObject.SetActive(false);
            return;
        }
        //スロットNOの数値置き換わり処理
        else
        {
            slotNumberLabel_.gameObject.SetActive(true);
            // The text comes from TeamInfoManager for this slotIndex, so slotIndex must already be
            // set by the refresh.
            slotNumberLabel_.text = UnitySingleton<TeamInfoManager>.Instance.GetSlotNumberTextFromSlotIndex(this.slotIndex);
            // ShrinkContentでスロットNo.の文字が大きい場合には、表示可能サイズに自動修正される
            this.slotNumberLabel_.overflowMethod = UILabel.Overflow.ShrinkContent;
        }
    }

    //天気
    private void SetWeather(PitcherCard pitcher)
    {
        // Shows one weather icon, or two for a veteran, and centres them over a background resized
        // to fit.
        if (_isEmpty == true)
            return;

        // Without basic info there is no weather, so both icons and the background are hidden.
        if (pitcher.basicInfo == null)
        {
            weatherSprite_[0].gameObject.SetActive(false);
            weatherSprite_[1].gameObject.SetActive(false);
            weatherBG_.gameObject.SetActive(false);
        }
        else
        {
            weatherBG_.gameObject.SetActive(true);
            if (pitcher.IsVeteran == true)
            {
                weatherSprite_[1].gameObject.SetActive(true);
                weatherSprite_[0].spriteName = UnitySingleton<TeamInfoManager>.Instance.GetWeatherSpriteName(pitcher.Weather(0));
                weatherSprite_[0].MakePixelPerfect();
                weatherSprite_[1].spriteName = UnitySingleton<TeamInfoManager>.Instance.GetWeatherSpriteName(pitcher.Weather(1));
                weatherSprite_[1].MakePixelPerfect();

                //位置と幅にも反映させる
                weatherBG_.width = 52;
                // Icons are placed at a quarter and three quarters of the 52-wide background. With
                // the background at x = 0, they land at x = 13 and x = 39; y and z keep their old
                // values.
                float posX = weatherBG_.transform.localPosition.x + weatherBG_.width * 0.25f;
                float posY = weatherSprite_[0].transform.localPosition.y;
                float posZ = weatherSprite_[0].transform.localPosition.z;
                weatherSprite_[0].transform.localPosition = new Vector3(posX, posY, posZ);
                posX = weatherBG_.transform.localPosition.x + weatherBG_.width * 0.75f;
                posY = weatherSprite_[1].transform.localPosition.y;
                posZ = weatherSprite_[1].transform.localPosition.z;
                weatherSprite_[1].transform.localPosition = new Vector3(posX, posY, posZ);
            }
            else
            {
                weatherSprite_[1].gameObject.SetActive(false);
                weatherSprite_[0].spriteName = UnitySingleton<TeamInfoManager>.Instance.GetWeatherSpriteName(pitcher.Weather(0));
                weatherSprite_[0].MakePixelPerfect();

                //位置と幅にも反映させる
                weatherBG_.width = 32;
                // A single icon is centred on the 32-wide background. With the background at x =
                // 0, that puts it at x = 16.
                float posX = weatherBG_.transform.localPosition.x + weatherBG_.width * 0.5f;
                float posY = weatherSprite_[0].transform.localPosition.y;
                float posZ = weatherSprite_[0].transform.localPosition.z;
                weatherSprite_[0].transform.localPosition = new Vector3(posX, posY, posZ);
            }
        }
    }
    //レベルと名前とスカウト表示にLvと名前がかぶらない位置に移動
    private void SwitchUI()
    {
        // Keeps the name and level clear of each other in each layout. In the ability layout the
        // name label is 153 wide (162 - 9); in the others it is 193.
        if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[3] == 0)//能力値統表示の時
        {
            nameBg_.width = statNameBGWidth;
            playerNameLabel_.width = statNameBGWidth - 9;
            playerLevelLabel_.transform.localPosition = statLevelLabelPos;
            scoutSprite_.transform.localPosition = statScoutSpritePos;
        }
        else///potentialの時
        {
            nameBg_.width = potentialNameBGWidth;
            playerNameLabel_.width = statNameBGWidth - 9 + 40;
            playerLevelLabel_.transform.localPosition = potentialLevelLabelPos;
            scoutSprite_.transform.localPosition = potentialScoutSpritePos;
        }
    }

    // 能力
    private void SetAbility(PitcherCard pitcher)
    {
        if (_isEmpty == true)
            return;

        // With basic info, stats come from AbilityUtil for this card's index, slot and unique id.
        // Stamina is the current value for the position the card is playing now, which can change
        // with dual position.
        PitcherStatus status = null;
        int stamina = 0;
        if (pitcher.basicInfo != null)
        {
            bool useDualPosition = DualPositionUtil.IsCardUsingDualPositionInLobby(pitcher);
            int position = (int)DualPositionUtil.GetPitcherCurrentPosition((MaGuPacketLib.Enum.eCardPosition)pitcher.basicInfo.position, useDualPosition);
            status = AbilityUtil.GetPitcherStatusForTeamInfo(
                      (int)pitcher.index,
                      pitcher.slotIdx,
                      pitcher.uniqueId);
            stamina = DualPositionUtil.GetPitcherCurrentStaminaInLobby(pitcher, status, position);
        }
        else
        {
            // Without basic info, a default PitcherStatus with stamina 0 is used so the labels can
            // still be filled.
            status = new PitcherStatus();
            stamina = 0;
        }

        //テキストの読み込み
        statKindLabel_[0].text = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_STA.ToString(), "Default");
        statValueLabel_[0].width = 62;
        // Shows current over maximum stamina, for example "45/60". The colour comes from the
        // current value only.
        statValueLabel_[0].text = stamina.ToString() + "/" + status.stamina;
        statValueLabel_[0].color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor(stamina);

        // Outside Taiwan, Remove(2) keeps only the first two characters of the control label. The
        // Taiwan build shows the full text.
        if (!AppManager.IsTaiwan)
            statKindLabel_[1].text = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_CONT.ToString(), "Default").Remove(2);
        else
            statKindLabel_[1].text = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_CONT.ToString(), "Default");

        statValueLabel_[1].text = status.cont.ToString();
        statValueLabel_[1].color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor(status.cont);

        for (int i = 0; i < status.stuff.Length; i++)
        {
            var info = UnitySingleton<TableManager>.Instance.GetStuffInfo(status.stuff[i].index);

            // A stuff index of 0, or one with no table entry, leaves that row blank, so unused
            // pitch slots show nothing.
            if (info == null || status.stuff[i].index == 0)
            {
                statKindLabel_[i + 2].text = string.Empty;
                statValueLabel_[i + 2].text = string.Empty;
                continue;
            }

            statKindLabel_[i + 2].multiLine = false;
            statKindLabel_[i + 2].text = info.stuffName;
            statValueLabel_[i + 2].text = status.stuff[i].status.ToString();
            statValueLabel_[i + 2].color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor(status.stuff[i].status);
        }
    }

    // 特殊能力
    private void SetPotentialInfo(PitcherCard pitcher)
    {
        if (_isEmpty == true)
            return;

        // Both potential rows are hidden first so a reused row shows only what applies to the
        // current card.
        potentialObj_[0].SetActive(false);
        potentialObj_[1].SetActive(false);

        if (pitcher.basicInfo == null)
            return;

        if (pitcher.isPotentialEnabled)
        {
            potentialObj_[0].SetActive(true);
            // Uses GetActivePotenIndex for the active potential. The veteran row below reads
            // potential2 straight from basic info.
            PotentialInfo potentialInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo(pitcher.GetActivePotenIndex());
            if (potentialInfo != null)
            {
                potentialLabel_[0].text = potentialInfo.name;
            }
        }

        if (pitcher.IsVeteran)
        {
            potentialObj_[1].SetActive(true);
            //ベテランはtable上書きなし、底力で能力が変化しないため
            PotentialInfo potentialInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo(pitcher.basicInfo.potential2);
            if (potentialInfo != null)
            {
                potentialLabel_[1].text = potentialInfo.name;
            }
        }

        //▼基礎パワーフル 初回（コーチ指導中拡張のゲーム知識を持っている状態）背景色を黄色に　時間が完了したら白に戻す
        CheckPotentialCoachTraining(pitcher.basicInfo.index, pitcher.coachTraining);
    }

    //▼基礎パワーフルのみ　特訓中時は黄色でその他は白色にするメソッド
    private void CheckPotentialCoachTraining(int cardIndex, CoachTraining coachTraining)
    {
        // When the card holds the coach-training finish potential, the first potential row uses
        // the coach sprite and yellow text (1, 1, 0). Otherwise it uses the default sprite and
        // white text.
        bool hasSpecialPoten = CoachTrainingUtil.IsTrainingFinishPoten(cardIndex, coachTraining);
        if (hasSpecialPoten)
        {
            //黄色処理
            potentialSprites_[0].spriteName = "Defense_Potential_coach";
            potentialLabel_[0].color = colorPotentialTraining;
        }
        else
        {
            potentialSprites_[0].spriteName = "Defense_Potential_G";
            potentialLabel_[0].color = colorPotentialDefault;
        }
    }

    //▼総合特訓の情報を表示
    private void SetManagerTraining(PitcherCard pitcher)
    {
        if (_isEmpty == true)
            return;

        // Both rows start hidden. Each early return below leaves nothing shown for this panel.
        coachTraining_[0].SetActive(false);
        coachTraining_[1].SetActive(false);

        if (pitcher.basicInfo == null)
            return;

        CoachTraining training = pitcher.coachTraining;
        // The training ability entry must exist and must point to a manager-training entry; if
        // either lookup returns null, the panel stays empty.
        CoachTrainingAbilInfo abilInfo = CoachTrainingUtil.GetCoachTrainingAbilInfo((int)training.TrainingIndex);
        if (abilInfo == null)
            return;
        CoachTrainingInfo managerInfo = CoachTrainingUtil.GetCoachTrainingInfo(abilInfo.managerIndex);

        if (managerInfo == null)
            return;

        //総合特訓可能時は表示
        coachTraining_[0].SetActive(true);
        coachTrainingLabel_[0].text = CoachTrainingUtil.GetCoachTrainingName(managerInfo.index);

        //トレーニング中でなければ特訓内容まで表示
        if (!training.IsTrainingNow)
        {
            coachTraining_[1].SetActive(true);
            coachTrainingLabel_[1].text = abilInfo.name;
        }
    }

    //現在のカテゴリーに合わせて表示する項目を変える
    private void ShowCurrentInfo()
    {
        if (_isEmpty == true)
            return;

        // Activates only the child whose index equals selectCategryIndex[3]. Values outside the
        // array leave every panel hidden.
        for (int i = 0; i < infoParent_.Length; i++)
        {
            if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[3] == i)
            {
                infoParent_[i].gameObject.SetActive(true);
            }
            else
            {
                infoParent_[i].gameObject.SetActive(false);
            }
        }
        SwitchUI();//アイコンスケールとレベルと名前の表示を変更変更
    }

    /// <summary>
    /// Draws level, name, grade, position, scout mark and the Black-grade name tag. All three
    /// optional parts are hidden first so a reused row does not keep the previous card's marks.
    /// </summary>
    private void SetBasicInfo(PitcherCard pitcher)
    {
        if (_isEmpty == true)
            return;

        prospectLevelLabelParent_.SetActive(false);
        scoutSprite_.gameObject.SetActive(false);
        blackCardBackSprite_.gameObject.SetActive(false);

        // A slot with a card but no basic info still shows a name from the table. Its grade
        // depends on whether the card index counts as a prospect index.
        if (pitcher.basicInfo == null)
        {
            //--バックアップメンバーで表示するカードがない時に枠だけ表示されることがないように
            //ID=xxxの表示から表示枠の名前だけを表示するように変更
            playerLevelLabel_.text = "0";
            playerNameLabel_.text = UnitySingleton<TableManager>.Instance.GetCardName(pitcher.uniqueId, (int)pitcher.index);

            if (TableManager.IsProspectCardIndex((int)pitcher.index))
            {
                gradeSprite_.spriteName = UnitySingleton<TeamInfoManager>.Instance.GetPitcherGradeSpriteName(Card.eGrade.Prospect);
                positionLabel_.color = UnitySingleton<TeamInfoManager>.Instance.cardColor[(int)Card.eCardColorGrade.Grade4];
            }
            else
            {
                gradeSprite_.spriteName = UnitySingleton<TeamInfoManager>.Instance.GetPitcherGradeSpriteName(Card.eGrade.Normal);
                positionLabel_.color = UnitySingleton<TeamInfoManager>.Instance.cardColor[(int)Card.eCardColorGrade.Grade1];

                // ノーマルグレードのみScoutを表示する
                scoutSprite_.gameObject.SetActive(true);
                scoutSprite_.spriteName = "Table_List_Scout_Off";
            }
           
            positionLabel_.text = string.Empty;
            // The position text is cleared, and the colour is set again to Grade1 whatever the
            // branch above chose.
            positionLabel_.color = UnitySingleton<TeamInfoManager>.Instance.cardColor[(int)Card.eCardColorGrade.Grade1];
        }
        else
        {
            playerLevelLabel_.text = pitcher.enchant.level.ToString();
            playerNameLabel_.text = pitcher.basicInfo.name;

            gradeSprite_.spriteName = UnitySingleton<TeamInfoManager>.Instance.GetPitcherGradeSpriteName(pitcher.Grade);
            // The short position name is always looked up in English, using the enum name plus
            // "_SHORT" as the key.
            string strPosition = UnitySingleton<StringManager>.Instance.Get(((eCardPosition)pitcher.basicInfo.position).ToString() + "_SHORT", "English");

            // 現在している選手のポジションをリターンします
            var currentPosition = DualPositionUtil.GetPitcherCurrentPosition((MaGuPacketLib.Enum.eCardPosition)pitcher.basicInfo.position, true);
            // 現在している選手の現在のポジションが、2つ目のカードのポジションであれば、ポジションを入れ替え
            var currentSlotPosition = DualPositionUtil.GetPitcherCurrentSlotPosition(pitcher);
            // When dual position is on and the card is now playing the position returned for its
            // slot, the second position's short name is shown instead.
            if (pitcher.isDualPositionEnabled && currentPosition == currentSlotPosition)
                strPosition = UnitySingleton<StringManager>.Instance.Get(((eCardPosition)pitcher.basicInfo.position2).ToString() + "_SHORT", "English");

            positionLabel_.text = strPosition;
            // The position colour is taken from cardColor using the grade's numeric value as the
            // index.
            positionLabel_.color = UnitySingleton<TeamInfoManager>.Instance.cardColor[(int)pitcher.Grade];

           


            if (pitcher.Grade == Card.eGrade.Prospect)
            {
                prospectLevelLabelParent_.SetActive(true);

				// If no label is found under the prospect parent, the method returns here and
				// skips the MakePixelPerfect calls at the end.
				var lv = prospectLevelLabelParent_.GetComponentInChildren<UILabel>();
				if( lv == null )
				{
					return;
				}
                // Reading expandInfo depends on a Prospect-grade card being a ProspectPitcherCard.
                lv.text = (pitcher as ProspectPitcherCard).expandInfo.m_growthLv.ToString();
            }
            else if (pitcher.Grade != Card.eGrade.Prospect)
            {
                scoutSprite_.gameObject.SetActive(true);
                if (pitcher.isRecruitSuccess)
                {
                    scoutSprite_.spriteName = "Table_List_Scout_On";
                }
                else
                {
                    scoutSprite_.spriteName = "Table_List_Scout_Off";
                }
            }
            // Black cards get an outlined position label and a name tag placed to suit the layout.
            // The tag sits at x = -208 for abilities and -168 otherwise, close to the black
            // veteran effect positions.
            if (pitcher.Grade == Card.eGrade.Black)
            {
                positionLabel_.effectStyle = UILabel.Effect.Outline;
                positionLabel_.effectDistance = new Vector2(1f, 1f);
                positionLabel_.effectColor = new Color(111f / 255f, 78f / 255f, 23f / 255f, 1);
                blackCardBackSprite_.gameObject.SetActive(true);
                if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[3] == 0)
                {
                    blackCardBackSprite_.spriteName = "Pitcher_Grade_Black_nameTag";
                    blackCardBackSprite_.transform.localPosition = new Vector3(-208, 0, 0);
                }
                else
                {
                    blackCardBackSprite_.spriteName = "Pitcher_Grade_Black_nameTag_poten";
                    blackCardBackSprite_.transform.localPosition = new Vector3(-168, 0, 0);
                }
            }
            else
            {
                // Turns off the outline that a Black card may have left on this reused label.
                positionLabel_.effectStyle = UILabel.Effect.None;
            }
        }

        //MakePixelPerfect()を使用しているのでスプライトは変えたらやる必要がある
        gradeSprite_.MakePixelPerfect();
        playerLevelLabel_.MakePixelPerfect();
        scoutSprite_.MakePixelPerfect();
        blackCardBackSprite_.MakePixelPerfect();
    }

    /// <summary>
    /// スクロール更新用情報
    /// </summary>
    public int RefreshScrollViewPitcher(int index)
    {
        this._isEmpty = false;
        slotIndex = UnitySingleton<TeamInfoManager>.Instance.GetSlotIndexFromScrollViewIndex((TeamInfoManager.eRosterCategory1)UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1], TeamInfoManager.eRosterCategory2.PITCHER, index);
        PitcherCard card = UnitySingleton<CardManager>.Instance.GetPitcherCardFromSlotIndex(slotIndex);

        if (card == null)
            _isEmpty = true;

        // SetEmpty must run before the Set* calls below: it shows or hides the placeholder and
        // activates the correct category panel.
        SetPlayerListNumber();
        SetEmpty(_isEmpty);

        if (_isEmpty == true)
            return -1;

        SetBasicInfo(card);
        SetWeather(card);

        // Only the panel for the current category is filled. Categories other than 0 to 2 fill no
        // panel, and SetVeteranInfo is not run for them.
        switch (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[3])
        {
            case 0: //Ability
                SetAbility(card);
                // The ability layout uses the small veteran badges, and the other layouts use the
                // large ones.
                SetVeteranInfo(card, false);
                break;
            case 1: //Potential
                SetPotentialInfo(card);
                SetVeteranInfo(card, true);
                break;
            case 2: //ManagerTraining
                SetManagerTraining(card);
                SetVeteranInfo(card, true);
                break;
        }

        return card.slotIdx;
    }

    public void OnButtonPotential()
    {
        OpenPotentialPopup(false);
    }

    public void OnButtonPotentialVeteran()
    {
        OpenPotentialPopup(true);
    }

    /// <summary>
    /// Plays the button sound, then shows the tooltip for the card currently in slotIndex. Cards
    /// with no usable potential are skipped.
    /// </summary>
    private void OpenPotentialPopup(bool isVeteran)
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
        PitcherCard card = UnitySingleton<CardManager>.Instance.GetPitcherCardFromSlotIndex(slotIndex);

        if (card == null)
            return;

        int potenIndex = 0;
        // Picks the potential id. Prospects use potential[0] and the veteran button uses
        // potential2. Changeable cards keep 0. Other cards map potentialType n to potential[n -
        // 1], so a type of 2 reads potential[1].
        if (card.Grade == Card.eGrade.Prospect)
        {
            // プロスペクトカードのポテンシャル一覧は0番目
            potenIndex = card.basicInfo.potential[0];
        }
        else if (isVeteran)
        {
            //ベテランの場合
            potenIndex = card.basicInfo.potential2;
        }
        else
        {
            //マダックカードの場合
            if (card.Grade == Card.eGrade.Changeable)
            {
            }
            else
            {
                // Disable, Dimmed and Invalid types show no tooltip at all.
                if ((Card.ePotentialType)card.potentialType == Card.ePotentialType.Disable)
                    return;
                if ((Card.ePotentialType)card.potentialType == Card.ePotentialType.Dimmed ||
                    (Card.ePotentialType)card.potentialType == Card.ePotentialType.Invalid)
                    return;

                potenIndex = card.basicInfo.potential[(int)card.potentialType - 1];
            }
        }

        if (isVeteran)
        {
            // The veteran tooltip is anchored to the second potential row.
            UnitySingleton<TeamInfoManager>.Instance.RosterRoot.ToolTipPopup.ShowPotentialText(potentialObj_[1].transform, (int)card.index, potenIndex, (eCardGrade)card.basicInfo.lv);
        }
        else
        {
            //▼基礎パワーフルのみ（コーチの特訓で目の特性を持っている状態）ならば視聴できるようにする
            bool hasSpecialPoten = CoachTrainingUtil.IsTrainingFinishPoten((int)card.index, card.coachTraining);
            if (hasSpecialPoten)
            {
                PotentialInfo original = UnitySingleton<TableManager>.Instance.GetPotentialInfo(potenIndex);
                PotentialInfo coachTrain = UnitySingleton<TableManager>.Instance.GetPotentialInfo(original.coachTrainingPotentialIndex);
                UnitySingleton<TeamInfoManager>.Instance.RosterRoot.ToolTipPopup.ShowBasicText(potentialObj_[0].transform, coachTrain.descBasic, coachTrain.descDetail, coachTrain.descException, true);
            }
            else
            {
                UnitySingleton<TeamInfoManager>.Instance.RosterRoot.ToolTipPopup.ShowPotentialText(potentialObj_[0].transform, (int)card.index, potenIndex, (eCardGrade)card.basicInfo.lv);
            }
        }
    }

    // ベテランの種類別表示
    // @isUseLarge : true:特殊能力の見出しの大きいアイコンを使用する。 false:能力値統の小さいアイコンを使用する。
    private void SetVeteranInfo(PitcherCard pitcher, bool isUseLarge)
    {
        // 全部非表示
        for (int i = 0; i < this.veteranSprite_.Length; ++i)
        {
            this.veteranSprite_[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < this.veteranPotenSprite_.Length; ++i)
        {
            this.veteranPotenSprite_[i].gameObject.SetActive(false);
        }

        this.veteranEffectParent_.SetActive(false);

        if (pitcher == null) { return; }

        if (pitcher.basicInfo == null) { return; }

        if (pitcher.IsVeteran == false) { return; }

        // エフェクトを表示する
        var effectLayer = LayerMask.NameToLayer("UI_Effect_1");
        // Sets the layer again only when the parent is not already on the effect layer.
        if (this.veteranEffectParent_.layer != effectLayer)
        {
            GameObjectUtil.SetLayerRecursively(this.veteranEffectParent_, effectLayer);
        }
        this.veteranEffectParent_.SetActive(true);
        // The black effect is hidden by default here and turned on only in the Black branch below.
        this.veteranBlackEffect.SetActive(false);

        if (pitcher.Grade == Card.eGrade.Rare)
        {
            // レアベテラン
            if (isUseLarge)
            {
                this.veteranPotenSprite_[0].gameObject.SetActive(true);
            }
            else
            {
                this.veteranSprite_[0].gameObject.SetActive(true);
            }
        }
        else if (pitcher.Grade == Card.eGrade.Legend)
        {
            // レジェンドベテラン
            if (isUseLarge)
            {
                this.veteranPotenSprite_[1].gameObject.SetActive(true);
            }
            else
            {
                this.veteranSprite_[1].gameObject.SetActive(true);
            }
        }
        else if (pitcher.Grade == Card.eGrade.Elite)
        {
            // エリートベテラン
            if (isUseLarge)
            {
                this.veteranPotenSprite_[2].gameObject.SetActive(true);
            }
            else
            {
                this.veteranSprite_[2].gameObject.SetActive(true);
            }
        }
        else if (pitcher.Grade == Card.eGrade.Black)
        {
            // ブラックベテラン
            this.veteranBlackEffect.SetActive(true);
            // For Black veterans the effect animation replaces the sprites. The clip and position
            // follow the layout, at x = -168.5 for the large form and x = -208.12 for the small
            // one.
            if (isUseLarge)
            {
                // 特殊能力
                this.veteranBlackEffect.GetComponent<Animator>().Play("Lobby_Info_Veteran_Black_EF_PitcherPotential_A");
                this.veteranBlackEffect.transform.localPosition = new Vector3(-168.5f, -0.7f, 0f);
            }
            else
            {
                // 能力
                this.veteranBlackEffect.GetComponent<Animator>().Play("Lobby_Info_Veteran_Black_EF_PitcherStat_A");
                this.veteranBlackEffect.transform.localPosition = new Vector3(-208.12f, -0.7f, 0f);
            }
        }
    }

    /// <summary>
    /// ▼[プレイヤー能力]のうち特訓情報の下段の補足説明表示
    /// </summary>
    /// <param name="go"></param>
    private void OnClickCoachTraining(GameObject go)
    {
        // Looks the card up again by slotIndex, so the tooltip matches the row's last refresh. The
        // training description appears above the clicked object.
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
        PitcherCard card = UnitySingleton<CardManager>.Instance.GetPitcherCardFromSlotIndex(slotIndex);

        if (card == null)
            return;
        CoachTraining training = card.coachTraining;
        // No tooltip is shown when the current training index has no ability entry.
        CoachTrainingAbilInfo abilInfo = CoachTrainingUtil.GetCoachTrainingAbilInfo((int)training.TrainingIndex);
        if (abilInfo == null)
            return;

        UnitySingleton<TeamInfoManager>.Instance.RosterRoot.ToolTipPopup.ShowBasicText(go.transform, abilInfo.descBasic, abilInfo.descDetail, abilInfo.descException, true);
    }
}
