/*
 * Drives the look of one derby batter figure: which face object is visible, which face textures
 * match the chosen race, and which uniform textures go on the helmet, body and cap. ChangeFace and
 * SetEye switch entries of the face array on and off, while SetFace and SetUniform swap textures
 * through LoadTexture, which builds a new material per object. The three state hooks inherited
 * from StateMachine<T> are empty.
 */
using System;
using UnityEngine;

public class DerbyPlayer<T> : StateMachine<T>
{
    /// <summary>
    /// Values double as indices into face; 1 and 2 are skipped because SetEye uses face[1] and
    /// face[2] for the medium and tear eyes. FE_MAX works out to 15, the length of face.
    /// </summary>
    public enum eFaceExp
    {
        FE_Normal       = 0,
        FE_Confuse      = 3,
        FE_Cheer        = 4,
        FE_Cry          = 5,
        FE_Angry        = 6,
        FE_Over         = 7,
        FE_Confidence   = 8,
        FE_Pain         = 9,
        FE_Shame        = 10,
        FE_Absurdness   = 11,
        FE_Sorry        = 12,
        FE_Despair      = 13,
        FE_Relief       = 14,
        FE_MAX
    };

    public bool isHome;
    public bool isRightHand;

    public eFaceExp faceExp;
    public enum eEyeShape
    {
        EYE_SHAPE_NONE      = 0,
        EYE_SHAPE_NORMAL    = 1,
        EYE_SHAPE_TEAR      = 2,
        EYE_SHAPE_MEDIUM    = 3,
        EYE_SHAPE_MAX
    };

    public MaGuPacketLib.Enum.eCardBats mainBat;
    public enum eRace
    {
        RACE_NONE   = 0,
        RACE_YELLOW = 1,
        RACE_WHITE  = 2,
        RACE_BLACK  = 3,
        RACE_BRW    = 4,
        RACE_MAX
    };

    public eRace race = eRace.RACE_YELLOW;
    public eEyeShape eye = eEyeShape.EYE_SHAPE_NORMAL;

    public GameObject bat_L;
    public GameObject bat_R;
    public GameObject body;
    public GameObject cap;
    public GameObject glove_L;
    public GameObject glove_R;
    public GameObject hand;
    public GameObject helmet_L;
    public GameObject helmet_R;
    public GameObject shadow;
    /// <summary>
    /// Index 0 is the normal eye, 1 the medium eye, 2 the tear eye, and 3 to 14 the expressions
    /// whose eFaceExp value matches the index.
    /// </summary>
    public GameObject[] face = new GameObject[15];

    protected override void OnEnterState()
    {
    }

    protected override void OnUpdateState()
    {
    }

    protected override void OnExitState()
    {
    }

    public void ChangeFace( eFaceExp exp )
    {
        // faceExp starts at its default FE_Normal, so asking for FE_Normal before any other change
        // returns here and leaves the face objects as they are.
        if(faceExp==exp)
            return;
        //invisible all
        for(int i=0; i<(int)eFaceExp.FE_MAX; i++)
            face[i].SetActive(false);

        // FE_Normal goes through SetEye so the eye shape picks face[0], face[1] or face[2]; every
        // other expression shows the object at its own value, e.g. FE_Cry (5) shows face[5].
        switch(exp)
        {
        case eFaceExp.FE_Normal:
            SetEye(eye);
            faceExp = exp;
            break;
        case eFaceExp.FE_Confuse:
        case eFaceExp.FE_Cheer:
        case eFaceExp.FE_Cry:
        case eFaceExp.FE_Angry:
        case eFaceExp.FE_Over:
        case eFaceExp.FE_Confidence:
        case eFaceExp.FE_Pain:
        case eFaceExp.FE_Shame:
        case eFaceExp.FE_Absurdness:
        case eFaceExp.FE_Sorry:
        case eFaceExp.FE_Despair:
        case eFaceExp.FE_Relief:
            face[(int)exp].SetActive(true);
            faceExp = exp;
            break;
        }
    }

    /// <summary>
    /// The race argument, not the race field, decides the textures; for RACE_YELLOW no texture is
    /// loaded and the objects keep what they already have.
    /// </summary>
    public void SetFace(eRace race)
    {
        if(race != eRace.RACE_YELLOW)
        {
            string path = "InGame_Character/Face/Texture/";
            for(int i=0; i<(int)eFaceExp.FE_MAX; i++)
            {
                // Names are one-based and two digits: i = 0 with RACE_WHITE gives
                // "face_01_D_white".
                string texname = "face_" + (i+1).ToString("D2") + "_D";
                switch(race)
                {
                case eRace.RACE_WHITE: texname+="_white";   break;
                case eRace.RACE_BLACK: texname+="_black";   break;
                case eRace.RACE_BRW:   texname+="_brown";   break;
                }
                LoadTexture(face[i], path, texname);
            }
        }

        // EYE_SHAPE_MAX is 4, so this hides face[0] to face[3] before SetEye turns one eye object
        // back on.
        for(int i=0; i<(int)eEyeShape.EYE_SHAPE_MAX; i++)
            face[i].SetActive(false);
        SetEye(eye);
    }

    public void SetUniform(int index)
    {
        ItemCardInfo info = UnitySingleton<TableManager>.Instance.GetItemCardInfo(index);
        if(info==null)
            return;

        MeshItem curItemMesh = UnitySingleton<TableManager>.Instance.GetMeshItem(info.meshIndex);
        if(null==curItemMesh)
            return;

        string path = "InGame_Character/Uniform/";
        // Home uses texture names 1 to 3 and away uses 4 to 6; a right-handed batter gets the
        // helmet texture on helmet_L, any other on helmet_R.
        if(isHome)
        {
            if(isRightHand)
                LoadTexture( helmet_L, path, curItemMesh.texFileName1 + "_D" );
            else
                LoadTexture( helmet_R, path, curItemMesh.texFileName1 + "_D" );
            LoadTexture( body, path, curItemMesh.texFileName2 + "_D" );
            LoadTexture( cap, path, curItemMesh.texFileName3 + "_D" );
        }
        else
        {
            if(isRightHand)
                LoadTexture( helmet_L, path, curItemMesh.texFileName4 + "_D" );
            else
                LoadTexture( helmet_R, path, curItemMesh.texFileName4 + "_D" );
            LoadTexture( body, path, curItemMesh.texFileName5 + "_D" );
            LoadTexture( cap, path, curItemMesh.texFileName6 + "_D" );
        }
    }

    /// <summary>
    /// Only turns an object on; callers hide the others first. EYE_SHAPE_NONE and any unlisted
    /// value fall back to face[0].
    /// </summary>
    void SetEye(eEyeShape eye)
    {
        switch(eye)
        {
        case eEyeShape.EYE_SHAPE_NORMAL:    face[ 0].SetActive(true);   break;
        case eEyeShape.EYE_SHAPE_TEAR:      face[ 2].SetActive(true);   break;
        case eEyeShape.EYE_SHAPE_MEDIUM:    face[ 1].SetActive(true);   break;
        default:
        case eEyeShape.EYE_SHAPE_NONE:      face[ 0].SetActive(true);   break;
        }
    }

    /// <summary>
    /// Returns false and changes nothing when the object is null or the texture fails to load.
    /// </summary>
    bool LoadTexture(GameObject obj, string path, string name)
    {
        Texture tex = ResourceLoader.Load<Texture>(path + name);
        if(obj!=null && tex!=null)
        {
            // A new material copied from the current one is assigned, so the texture change lands
            // on this object alone.
            Material mat = new Material(obj.renderer.material);
            mat.mainTexture = tex;
            obj.renderer.material = mat;
            return true;
        }
        return false;
    }
}
