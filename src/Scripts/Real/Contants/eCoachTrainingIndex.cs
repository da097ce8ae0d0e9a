/*
 * Fixed indexes of selected coach training entries; the numbers are sparse, so a member added
 * without a value would take the previous one plus one.
 */
namespace MaGuClientEnums
{
    /// <summary>
    /// 코치 훈련 항목의 인덱스.
    /// </summary>
    internal enum CoachTrainingIndex
    {
        /// <summary>
        /// The stuff training entries A, S, D, F, W, Z, X and C take consecutive indexes 5 through
        /// 12.
        /// </summary>
        CT_StuffTraining_A          = 5,
        CT_StuffTraining_S          = 6,
        CT_StuffTraining_D          = 7,
        CT_StuffTraining_F          = 8,
        CT_StuffTraining_W          = 9,
        CT_StuffTraining_Z          = 10,
        CT_StuffTraining_X          = 11,
        CT_StuffTraining_C          = 12,
        CT_Batter_Slugger           = 14,
        CT_Batter_ExpertPoten       = 28,
        CT_Pitcher_ExpertPoten      = 29,
        /// <summary>
        /// Batter and pitcher variants pair up, with the batter on the lower index (28, 37, 39) and
        /// the pitcher on the next.
        /// </summary>
        CT_Batter_WeaknessSupplement= 37,
        CT_Pitcher_WeaknessSupplement=38,
        CT_Batter_StrengthBuildUp   = 39,
        CT_Pitcher_StrengthBuildUp  = 40,
    }
}
