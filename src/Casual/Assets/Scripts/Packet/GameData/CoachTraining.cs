public class CoachTraining
{
    /// <summary>
    /// Raw value from the server's m_training_stuff. Per the note above, adding 10 gives the step
    /// currently in training.
    /// </summary>
    public uint trainingStuff;      // training에 사용될 스텝, value 10을 더하면 어떤 스텝으로 훈련 중인지 확인 가능

    uint _trainingIndex;            // 훈련에 사용되는 코치 카드 인덱스
    bool _isTrainingNow;            // 훈련 중일 때 true

    public CoachTraining()
    {
        // Clear goes through the TrainingIndex setter, so it also works on a fresh instance.
        Clear();
    }

    public CoachTraining( CoachTraining rvalue )
    {
        // Copies the backing fields directly. The index is kept even while training, when the
        // TrainingIndex getter would report 0.
        _trainingIndex = rvalue._trainingIndex;
        _isTrainingNow = rvalue._isTrainingNow;

        trainingStuff = rvalue.trainingStuff;
    }

    // training에 사용되는 코치 카드를 가져옴
    public uint TrainingIndex {
        // Reads as 0 whenever training is in progress. The stored index is still kept.
        get {
            if (IsTrainingNow)
                return 0;
            return _trainingIndex;
        }
        set {
            _trainingIndex = value;
        }
    }

    // 현재 training 중인 여부
    public bool IsTrainingNow {
        get {
            return _isTrainingNow;
        }
    }

    public void SetTrainingNow( uint value )
    {
        // Only a value of exactly 1 means training. 0, 2 and any other value mean not training.
        _isTrainingNow = (value == 1) ? true : false;
    }

    public void Clear()
    {
        TrainingIndex = 0;
        _isTrainingNow = false;

        trainingStuff = 0;
    }
}
