/// <summary>
/// Enumerations for account platforms, content and link types, customer-support pages, view states
/// and ringer modes; AccountPlatform keeps -1 for an unknown platform.
/// </summary>
public enum AccountPlatform {
    UNKNOWN = -1,
    TEST = 0,
    GUEST = 1,
    FENRETO = 2,
    HANGAME = 3,
}

public enum CONTENT_TYPE {
    IMAGE = 0,
    TEXT = 1,
}

public enum LINK_TYPE {
    URL = 0,
    DEEP_LINK = 1,
}

public enum NMCustomerSupportPage {
    HOME = 0,
    FAQ = 1,
    CONSULT = 2,
    GUIDE = 3,
    MY_CONSULT_LIST = 4,
}

public enum NMViewState {
    OPEN = 0,
    CLOSE = 1,
    FAIL = 2,
    REWARD = 3,
}

public enum eRingerMode {
    NORMAL = 0,
    VIBRATE = 1,
    SILENT = 2,
}
