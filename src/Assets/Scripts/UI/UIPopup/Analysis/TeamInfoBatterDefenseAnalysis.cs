/*
 * Shows the team's batters on a fielding diagram. On first use it instantiates eight player
 * objects from a prefab at fixed local positions, one per fielding position. Each time it is
 * enabled, it finds the batter currently playing each position and passes that batter's slot
 * index, or -1, to the object. The objects are built once and reused on later refreshes.
 */
using UnityEngine;

public class TeamInfoBatterDefenseAnalysis : UnityBehaviour
{
    public GameObject baseDefensePlayerObject_;
    public Transform plyaerObjectParent_;
    public BaseDefesePlayerObject[] defensePlayerObjClass;

    private bool _isCreateComplete = false;
    
    /// <summary>
    /// Short position names in the same order as the positions built in Initialize: index 0, LF, is
    /// at the upper left, and index 7, C, is at the bottom centre.
    /// </summary>
    private string[] batterPosCompString = new string[] { "LF", "CF", "RF", "SS", "2B", "3B", "1B", "C" };

    public void Awake()
    {
        Initialize();
    }

    public void OnEnable()
    {
        RefreshInfo();
    }

    private void Initialize()
    {
        // The flag makes repeat calls from Awake and RefreshInfo build the objects only once.
        if (_isCreateComplete) return;
        
        Vector3[] positionArray = new Vector3[8];
        positionArray[0] = new Vector3(-230.0f, 180.0f, 0.0f);
        positionArray[1] = new Vector3(0.0f, 120.0f, 0.0f);
        positionArray[2] = new Vector3(230.0f, 180.0f, 0.0f);
        positionArray[3] = new Vector3(-183.0f, -62.0f, 0.0f);
        positionArray[4] = new Vector3(181.0f, -61.0f, 0.0f);
        positionArray[5] = new Vector3(-232.0f, -246.0f, 0.0f);
        positionArray[6] = new Vector3(231.0f, -246.0f, 0.0f);
        positionArray[7] = new Vector3(0.0f, -429.0f, 0.0f);

        defensePlayerObjClass = new BaseDefesePlayerObject[positionArray.Length];
        for (int iy = 0; iy < positionArray.Length;iy++ )
        {
            GameObject newPrefab = Instantiate(baseDefensePlayerObject_) as GameObject;
            newPrefab.transform.parent = plyaerObjectParent_;
            newPrefab.transform.localScale = Vector3.one;
            newPrefab.transform.localRotation = Quaternion.identity;
            newPrefab.transform.localPosition = positionArray[iy];
            // Each object is named by its position index.
            newPrefab.name = iy.ToString();
            defensePlayerObjClass[iy] = newPrefab.GetComponent<BaseDefesePlayerObject>();
            newPrefab.SetActive(true);
        }
        _isCreateComplete = true;
    }

    /// <summary>
    /// Scans the nine batter entries of the currently selected roster category, skipping entries
    /// with no card, and returns the slot index of the first batter whose English short position
    /// name equals the name at this diagram index. Returns -1 when no batter matches.
    /// </summary>
    private int CompPositionSlotIndex(int index)
    {
        for (int ix = 0; ix < 9; ix++)
        {
            int slotIndex = UnitySingleton<TeamInfoManager>.Instance.GetSlotIndexFromScrollViewIndex
                ((TeamInfoManager.eRosterCategory1)UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1], 
                TeamInfoManager.eRosterCategory2.BATTER, ix);
            BatterCard batcard = UnitySingleton<CardManager>.Instance.GetBatterCardFromSlotIndex(slotIndex);
            if(batcard == null) continue;
            string compPos = UnitySingleton<StringManager>.Instance.Get(batcard.currentPosition.ToString() + "_SHORT",
                "English");
            if (batterPosCompString[index] == compPos)
                return batcard.slotIdx;
        }
        return -1;
    }

    public void RefreshInfo()
    {
        // Initialize runs first so the objects exist even if this is called before Awake.
        Initialize();
        for (int iy = 0; iy < defensePlayerObjClass.Length; iy++)
        {
            defensePlayerObjClass[iy].SetInfo(CompPositionSlotIndex(iy));
        }
    }
}
