/// <summary>
/// type of gs2c_wing_train.
/// </summary>
public enum WingTrainType
{
    OneKeyLevelUp = 1,
    LevelUp = 2,
    ChangeStage = 3,
}
