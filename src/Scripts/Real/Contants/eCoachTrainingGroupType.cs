namespace MaGuClientEnums
{
    /// <summary>
    /// 코치 훈련 그룹의 종류.
    /// 새 그룹을 추가할때는 끝에 하나씩 추가할 것.
    /// 가급적이면 기획서의 코치 훈련 구분 순서와 맞추어 주도록 하자.
    /// </summary>
    public enum CoachTrainingGroupType
    {
        CoachTraining_None = 0,
        /// <summary>
        /// Implicit values continue from 0: Abil is 1, and so on up to Poten at 7.
        /// </summary>
        CoachTraining_Abil,
        CoachTraining_Passive,
        CoachTraining_Movement,
        CoachTraining_BattingBouns,
        CoachTraining_Etc,
        CoachTraining_Stuff,
        CoachTraining_Poten
    }
}
