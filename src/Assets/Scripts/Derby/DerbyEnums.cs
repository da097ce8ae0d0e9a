/// <summary>
/// States and kinds for derby mode: ball, bat, batter, camera, game-flow and pitcher states, effect
/// kinds, effect identifiers and UI panel kinds, each numbered from zero.
/// </summary>
public enum BallState {
    IDLE = 0,
    PITCHING = 1,
    FLY = 2,
    BOUND = 3,
    ROLL = 4,
    STOP_ON_GROUND = 5,
    IN_CATCHER = 6,
    HIDE = 7,
}

public enum BatState {
    IDLE = 0,
    SWING = 1,
}

public enum BatterState {
    IDLE = 0,
    TAKEBACK = 1,
    SWING = 2,
}

public enum CameraState {
    NONE = 0,
    OPENING = 1,
    READY_TO_SWING = 2,
    FLYING = 3,
    SLIM_HOMERUN = 4,
    FLASH_HOMERUN = 5,
    GOLDENBALL_HOMERUN = 6,
    LAST_PANG = 7,
    SHAKE = 8,
}

public enum DerbyEffKind {
    NONE = 0,
    HOMERUN = 1,
    PITHCER_LV_UP = 2,
    GOLDEN_BALL = 3,
    LASTCHANCE = 4,
}

public enum DerbyEffect {
    STA_SWING = 0,
    STA_SWINGDOWN = 1,
    STA_HIT = 2,
    STA_BALLWIND = 3,
    STA_HITHOMERUN = 4,
    STA_HITMISS = 5,
    STA_BOUND = 6,
    HD_GOLDENBALL = 7,
    HD_GOLDENBALL_COIN = 8,
    HD_GOLDENBALL_TRAIL = 9,
    HD_MIDDLELV = 10,
    HD_MIDDLELV_TRAIL = 11,
    HD_HIGHLV = 12,
    HD_HIGHLV_TRAIL = 13,
    HD_TOOL_BAT = 14,
    HD_TOOL_BATTINGGLOVE = 15,
    HD_PITCHER_LEVELUP = 16,
    TARGET_IN = 17,
    TARGET_OUT = 18,
    LV_5 = 19,
    LV_6 = 20,
    LV_7 = 21,
    PROSPECT_LV_5 = 22,
    PROSPECT_LV_6 = 23,
    PROSPECT_LV_7 = 24,
    HD_MIDDLELV_BOTTOM = 25,
    HD_HIGHLV_BOTTOM = 26,
    /// <summary>
    /// One past the last effect value, so it equals the number of effects numbered from 0.
    /// </summary>
    MAX = 27,
}

public enum DerbyState {
    NONE = 0,
    RESOURCE_LOADING = 1,
    GAME_INTRO = 2,
    GAME_MATCHUP = 3,
    GAME_READY = 4,
    GAME_START = 5,
    PITCHER_READY = 6,
    PITCHER_SETPOSITION = 7,
    PITCHER_PITCHING = 8,
    FLYING = 9,
    BALL_IN_CATCHER = 10,
    INPLAY_END = 11,
    GAME_RESULT = 12,
    GAME_PAUSE = 13,
    END_GAME = 14,
}

public enum PitcherState {
    IDLE = 0,
    SETPOSITION = 1,
    PITCHING = 2,
    AFTER_PITCHING = 3,
    OUT_CEREMONY = 4,
    HOMERUN_CEREMONY = 5,
    CEREMONY_END = 6,
}

public enum UIPanelKind {
    INTRO = 0,
    MATCHUP = 1,
    DEFAULT = 2,
    RESULT = 3,
    PAUSE = 4,
    NONE = 5,
}

/// <summary>
/// BATTERBOX_MOVE_BEGIN shares 0 with Idle_X, and BATTERBOX_MOVE_MAX is one past InBatterBox_Z, so
/// BEGIN up to MAX spans the six X and Z entries.
/// </summary>
internal enum eSpecialBatterBoxMove {
    BATTERBOX_MOVE_BEGIN = 0,
    Idle_X = 0,
    Idle_Z = 1,
    Swing_X = 2,
    Swing_Z = 3,
    InBatterBox_X = 4,
    InBatterBox_Z = 5,
    BATTERBOX_MOVE_MAX = 6,
}
