/*
 * Runs the startup sequence before login as a state machine. After the logo wait it downloads a
 * setup document, then a config, then a contents description. It then updates tables, checks for
 * and downloads asset-bundle patches, and finally moves to the Login scene. Every download names
 * this object as the WebIO listener, and OnDownloadStatus routes the finished text by
 * CurrentState, so each step sets the state before its request goes out. A single OnConfirm
 * callback serves every popup, and its action is chosen from CurrentState at the moment the user
 * answers. Korean or Chinese texts are picked by AppManager.IsTaiwan.
 */
using UnityEngine;
using System.Collections;

public class PatchScene : PortraitScene, WebIO.IDownloadListener
{
    /// <summary>
    /// Besides tracking progress, the state decides which parser handles a completed download and
    /// what OnConfirm does.
    /// </summary>
    enum State
    {
        READY,
        LOGO_EFFECT,
        DOWNLOAD_SETUP,
        DOWNLOAD_CONFIG,
        DOWNLOAD_CONTENTS,
        UPDATE_TABLE,
        REQUIRE_APP_UPDATE,
        CONFIRM_APP_UPDATE,
        MAINTENANCE,
        CHECK_PATCH,
        DOWNLOAD_PATCH,
        DONE,
    }
    
    public AssetBundlePatcher bundlePatcher_;
    public TablePatcher tablePatcher_;
    public GameObject statusPanel_;
    public GameObject progressGroup_;
    public UILabel messageLabel_;
    public UILabel versionLabel_;
    private string _marketUrl = string.Empty;
    private string _configUrl = string.Empty;
    
    private State CurrentState { get; set;}

    /// <summary>
    /// Write-only: showing a message also hides the progress group and makes the status panel
    /// visible.
    /// </summary>
    string Message
    {
        set
        {
            this.messageLabel_.text = value;
            this.messageLabel_.MakePixelPerfect();
            this.progressGroup_.gameObject.SetActive(false);
            this.messageLabel_.gameObject.SetActive(true);
            this.statusPanel_.gameObject.SetActive(true);
        }
    }

    private static string MakeStreamingAssetsUrl(string url)
    {
        if (url.IndexOf("http") >= 0)
            return url;
        string format;
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                format = !AppManager.IsTaiwan ? "jar:file://{0}!/assets/{1}" : "jar:file://{0}!/assets/TW/{1}";
                break;
            case RuntimePlatform.IPhonePlayer:
                format = "file://{0}/Raw/{1}";
                break;
            default:
                format = !AppManager.IsTaiwan ? "file://{0}/StreamingAssets/{1}" : "file://{0}/StreamingAssets/TW/{1}";
                break;
        }
        return string.Format(format, (object)Application.dataPath, (object)url);
    }

    /// <summary>
    /// Returns true once it has moved on or shown a popup. False, from a null parse or any caught
    /// exception, makes OnDownloadStatus show the generic error.
    /// </summary>
    private bool OnDownloadedSetup(string body)
    {
        try
        {
            var setup = JsonObject.Parse<AppSetup>(body);
            if (setup == null)
                return false;
            this._marketUrl = setup.marketUrl;
            // configs[0] is the fallback when no entry matches the running version code; an empty
            // configs list throws here and ends as a false return.
            this._configUrl = setup.configs[0].url;
            foreach (var config in setup.configs)
            {
                if (Singleton<AppManager>.Instance.Version.code != config.version)
                    continue;
                this._configUrl = config.url;
                break;
            }
            // Version checks are skipped when the version code is 0 or less. Example with min 10
            // and max 12: code 9 forces an update, code 11 offers one, and code 12 goes straight
            // to the config download.
            if (Singleton<AppManager>.Instance.Version.code > 0)
            {
                if (Singleton<AppManager>.Instance.Version.code < setup.version.min)
                {
                    this.CurrentState = State.REQUIRE_APP_UPDATE;
                    this.statusPanel_.SetActive(false);
                    if (!AppManager.IsTaiwan)
                        SystemPopup.Create(SystemPopup.Type.OK, "업데이트", "마구마구가 업데이트 되었습니다.\n\nGoogle Play Store에서\n최신 버전으로 설치해주세요.", this.OnConfirm);
                    else
                        SystemPopup.Create(SystemPopup.Type.OK, "更新", "全民打棒球2已更新\n\n請在Google Play Store\n安裝最新版本.", this.OnConfirm);
                    // Returning true suppresses the generic error; the next step waits for
                    // OnConfirm.
                    return true;
                }
                if (Singleton<AppManager>.Instance.Version.code < setup.version.max)
                {
                    this.CurrentState = State.CONFIRM_APP_UPDATE;
                    this.statusPanel_.SetActive(false);
                    if (!AppManager.IsTaiwan)
                        SystemPopup.Create(SystemPopup.Type.YESNO, "업데이트", "마구마구가 업데이트 되었습니다.\n\nGoogle Play Store로 이동하여\n최신 버전으로 설치하시겠습니까?", this.OnConfirm);
                    else
                        SystemPopup.Create(SystemPopup.Type.YESNO, "更新", "全民打棒球2已更新\n\n請前往Google Play Store\n您要安裝最新版本嗎?", this.OnConfirm);
                    return true;
                }
            }
            this.DownloadConfig(this._configUrl);
            return true;
        }
        catch (System.Exception)
        {
        }
        return false;
    }

    private bool OnDownloadedConfig(string body)
    {
        try
        {
            var appConfig = JsonObject.Parse<AppConfig>(body);
            if (appConfig != null)
            {
                // The config is stored before the maintenance check, so it is kept even when
                // startup stops for maintenance.
                Singleton<AppManager>.Instance.Config = appConfig;
                if (appConfig.maintenance.doing)
                {
                    this.CurrentState = State.MAINTENANCE;
                    this.statusPanel_.SetActive(false);
                    // The popup texts come from the downloaded config; confirming falls to the
                    // default OnConfirm branch and reboots to Intro.
                    SystemPopup.Create(SystemPopup.Type.OK, appConfig.maintenance.summary, appConfig.maintenance.description, this.OnConfirm);
                    return true;
                }
                UnitySingleton<NetManager>.Instance.UpdateServerList(appConfig.servers);
                this.DownloadContents();
                return true;
            }
        }
        catch (System.Exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Called by tablePatcher_ when the table update ends. On failure the state is none that
    /// OnConfirm handles specially, so confirming the error reboots to Intro.
    /// </summary>
    private void OnUpdatedTable(bool result)
    {
        this.statusPanel_.SetActive(false);
        if (result)
        {
            this.StartPatch();
        }
        else if (!AppManager.IsTaiwan)
        {
            SystemPopup.Create(SystemPopup.Type.OK, "오류", "컨텐츠 업데이트 실패!\n저장 공간이 부족하거나,\n네트워크 상태가 올바르지 않습니다.", this.OnConfirm);
        }
        else
        {
            SystemPopup.Create(SystemPopup.Type.OK, "錯誤", "內容更新失敗!\n儲存空間不足,\n網路狀態錯誤.", this.OnConfirm);
        }
    }

    private bool OnDownloadedContents(string body)
    {
        // Banners are reset before parsing, so this happens even when the contents text fails to
        // parse.
        MainLobbyBanners.ResetBanners();
        try
        {
            var contents = JsonObject.Parse<ContentsSetup>(body);
            if (contents != null)
            {
                Singleton<AppManager>.Instance.Contents = contents;
                // Patch's result only decides whether progress is shown and the state becomes
                // UPDATE_TABLE; once the contents parse, the method reports success either way.
                if (this.tablePatcher_.Patch(contents.table.date, PatchScene.MakeStreamingAssetsUrl(contents.table.file), this.OnUpdatedTable))
                {
                    this.statusPanel_.SetActive(true);
                    this.messageLabel_.gameObject.SetActive(false);
                    this.progressGroup_.gameObject.SetActive(true);
                    this.CurrentState = State.UPDATE_TABLE;
                }
                return true;
            }
        }
        catch (System.Exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Listener callback for every request this scene makes. Statuses other than ERROR, READY and
    /// COMPLETED are ignored.
    /// </summary>
    public void OnDownloadStatus(WebIO.DownloadStatus status, WebIO.DownloadInfo download)
    {
        if (status == WebIO.DownloadStatus.ERROR)
        {
            // MAINTENANCE makes confirming this popup reboot to Intro.
            this.CurrentState = State.MAINTENANCE;
            this.statusPanel_.SetActive(false);
            if (!AppManager.IsTaiwan)
                SystemPopup.Create(SystemPopup.Type.OK, "오류", "마구마구를 시작할 수 없습니다.\n\n서버가 점검중이거나\n네트워크 상태가 올바르지 않습니다.", this.OnConfirm);
            else
                SystemPopup.Create(SystemPopup.Type.OK, "錯誤", "無法開始全民打棒球2\n\n伺服器維護中或\n網路狀態錯誤.", this.OnConfirm);
        }
        else
        {
            if (status == WebIO.DownloadStatus.READY)
            {
                if (!AppManager.IsTaiwan)
                    this.Message = "데이터를 확인중입니다...";
                else
                    this.Message = "檢查數據...";
            }
            else
            {
                if (status != WebIO.DownloadStatus.COMPLETED)
                    return;
                bool flag = false;
                // Only the three download states have parsers; a completion in any other state
                // leaves flag false and shows the error.
                if (this.CurrentState == State.DOWNLOAD_SETUP)
                    flag = this.OnDownloadedSetup(download.www.text);
                else if (this.CurrentState == State.DOWNLOAD_CONFIG)
                    flag = this.OnDownloadedConfig(download.www.text);
                else if (this.CurrentState == State.DOWNLOAD_CONTENTS)
                    flag = this.OnDownloadedContents(download.www.text);
                if (flag)
                    return;
                this.statusPanel_.SetActive(false);
                if (!AppManager.IsTaiwan)
                    SystemPopup.Create(SystemPopup.Type.OK, "오류", string.Format("앱을 시작할 수 없습니다.\n\n서버가 점검중이거나,\n호환되지 않는 버전일 수 있습니다.\n({0})", (object)this.CurrentState.ToString()), this.OnConfirm);
                else
                    SystemPopup.Create(SystemPopup.Type.OK, "錯誤", string.Format("遊戲程式無法開始\n\n伺服器維護中或是\n版本不兼容.\n({0})", (object)this.CurrentState.ToString()), this.OnConfirm);
                // The state changes after the popup is built, so the message names the step that
                // failed while confirming still reboots.
                this.CurrentState = State.MAINTENANCE;
            }
        }
    }

    /// <summary>
    /// The state is set before the request so the completion reaches OnDownloadedConfig. This is
    /// also the path taken when the optional update is declined.
    /// </summary>
    private void DownloadConfig(string url)
    {
        this.CurrentState = State.DOWNLOAD_CONFIG;
        UnitySingleton<NetManager>.Instance.RequestDownload(PatchScene.MakeStreamingAssetsUrl(url), (WebIO.IDownloadListener)this);
    }

    private void DownloadContents()
    {
        this.CurrentState = State.DOWNLOAD_CONTENTS;
        var str = PatchScene.MakeStreamingAssetsUrl(Singleton<AppManager>.Instance.Config.contents);
        // The resolved URL is written back, so later readers of Config.contents get the full URL
        // rather than the bare name.
        Singleton<AppManager>.Instance.Config.contents = str;
        UnitySingleton<NetManager>.Instance.RequestDownload(str, (WebIO.IDownloadListener)this);
    }

    private void StartPatch()
    {
        base.StartCoroutine(this.Patch());
    }

    /// <summary>
    /// Callback from bundlePatcher_.CheckPatch. patchSize is in bytes and is shown in MB: 5,242,880
    /// bytes shows as 5.00 MB. The state stays CHECK_PATCH, so OK starts Download and Cancel
    /// reboots.
    /// </summary>
    private void OnCheckedPatch(bool result, long patchSize)
    {
        if (result)
        {
            if (patchSize > 0L)
            {
                this.messageLabel_.gameObject.SetActive(false);
                this.progressGroup_.gameObject.SetActive(false);
                float num = patchSize / 1024f / 1024f;
                string message;
                if (!AppManager.IsTaiwan)
                    message = string.Format("패치를 다운로드 합니다.\n\n3G/LTE 환경에서는\n데이터 요금이 부과될 수 있습니다.\n\n총 {0:f2} MB", (object)num);
                else
                    message = string.Format("下載Patch\n\n在3G/LTE環境中\n傳輸資料會有費用產生\n\n總共 {0:f2} MB", (object)num);
                this.statusPanel_.SetActive(false);
                if (!AppManager.IsTaiwan)
                    SystemPopup.Create(SystemPopup.Type.OKCANCEL, "다운로드", message, this.OnConfirm);
                else
                    SystemPopup.Create(SystemPopup.Type.OKCANCEL, "下載", message, this.OnConfirm);
            }
            else if (UnitySingleton<AssetBundleManager>.Instance.IsLoaded)
            {
                ResourceLoader.useAssetBundle = true;
                this.Done();
            }
            else
            {
                base.StartCoroutine(this.Download());
            }
        }
        else
        {
            this.CurrentState = State.MAINTENANCE;
            this.statusPanel_.SetActive(false);
            if (!AppManager.IsTaiwan)
                SystemPopup.Create(SystemPopup.Type.OK, "오류", "패치 서버에 연결할 수 없습니다.\n\n서버가 점검중이거나\n네트워크 상태가 올바르지 않습니다.\n\n게임을 다시 시작해주세요.", this.OnConfirm);
            else
                SystemPopup.Create(SystemPopup.Type.OK, "錯誤", "無法連至更新伺服器\n\n伺服器維護中或是\n網路狀態錯誤\n\n請重新執行遊戲.", this.OnConfirm);
        }
    }

    /// <summary>
    /// The scene reboots to Intro right after the store URL is opened.
    /// </summary>
    private void ToMarket()
    {
        Application.OpenURL(this._marketUrl);
        UnitySingleton<SceneManager>.Instance.ForceReboot("Intro");
    }

    /// <summary>
    /// The branch comes from CurrentState when the answer arrives, not from which popup was shown.
    /// A required update opens the store whatever the answer, and a declined optional update goes
    /// on to the config download.
    /// </summary>
    private void OnConfirm(bool confirm)
    {
        switch (this.CurrentState)
            {
                case State.CHECK_PATCH:
                    if (confirm)
                        base.StartCoroutine(this.Download());
                    else
                        UnitySingleton<SceneManager>.Instance.ForceReboot("Intro");
                    break;
                case State.REQUIRE_APP_UPDATE:
                    this.ToMarket();
                    break;
                case State.CONFIRM_APP_UPDATE:
                    if (confirm)
                        this.ToMarket();
                    else
                        this.DownloadConfig(this._configUrl);
                    break;
                default:
                    UnitySingleton<SceneManager>.Instance.ForceReboot("Intro");
                    break;
            }
    }

    private IEnumerator Patch()
    {
        // With no bundles URL in Config, patching is skipped and Done runs while
        // ResourceLoader.useAssetBundle is still false from OnAwakeScene.
        bool usedAssetBundles = !string.IsNullOrEmpty(Singleton<AppManager>.Instance.Config.bundles);
        if (usedAssetBundles)
            yield return (object)this.StartCoroutine(this.SetupAssetBundles());
        else
            this.Done();
        yield return (object)null;
    }
    
    private IEnumerator SetupAssetBundles()
    {
        this.CurrentState = State.CHECK_PATCH;
        this.statusPanel_.SetActive(true);
        this.messageLabel_.gameObject.SetActive(false);
        this.progressGroup_.gameObject.SetActive(true);
        // Yields one frame so the progress panel is shown before the patch check starts.
        yield return (object)null;
        yield return (object)this.StartCoroutine(this.bundlePatcher_.CheckPatch(Singleton<AppManager>.Instance.Config.bundles, new AssetBundlePatcher.OnCheckedPatch(this.OnCheckedPatch)));
    }

    private IEnumerator Download()
    {
        this.CurrentState = State.DOWNLOAD_PATCH;
        this.statusPanel_.SetActive(true);
        this.messageLabel_.gameObject.SetActive(false);
        this.progressGroup_.gameObject.SetActive(true);
        yield return (object)this.StartCoroutine(this.bundlePatcher_.StartPatch());
        // Asset-bundle loading is enabled only after a finished patch. On failure the state is
        // DOWNLOAD_PATCH, so confirming the popup reboots.
        if (this.bundlePatcher_.IsDone)
        {
            ResourceLoader.useAssetBundle = true;
            this.Done();
        }
        else if (!AppManager.IsTaiwan)
        {
            SystemPopup.Create(SystemPopup.Type.OK, "오류", "패치를 실패하였습니다.\n\n네트워크/기기 상태가 올바르지 않거나\n앱이 최신 버전이 아닐 수 있습니다.", this.OnConfirm);
        }
        else
        {
            SystemPopup.Create(SystemPopup.Type.OK, "錯誤", "更新失敗\n\n網路/裝置狀態錯誤或是\nAPP不是最新版本.", this.OnConfirm);
        }
    }

    private IEnumerator PlayLogoEffect()
    {
        yield return (object)new WaitForSeconds(0.1f);
        UnitySingleton<AudioManager>.Instance.SetBGMPlayer(false);
        UnitySingleton<AudioManager>.Instance.PlayBGM("Title", true);
        
        // An invalid SDK only triggers a warning; OnErrorSdk continues setup whatever the answer.
        if (!UnitySingleton<PluginManager>.Instance.IsValidSdk)
        {
            if (!AppManager.IsTaiwan)
                SystemPopup.Create(SystemPopup.Type.OK, "경고 (지원불가)", "앱을 정상적으로 시작하지 못했습니다.\n\n계속해서 문제가 발생할 경우,\n고객센터에 문의하시기 바랍니다.", this.OnErrorSdk);
            else
                SystemPopup.Create(SystemPopup.Type.OK, "警告 (不支持)", "無法正常啟動的應用程序.\n\n如果仍然有問題,\n請諮詢客服.", this.OnErrorSdk);
        }
        else
        {
            this.SetupApp();
        }
    }

    private void OnErrorSdk(bool confirm)
    {
        this.SetupApp();
    }

    private void SetupApp()
    {
        this.statusPanel_.SetActive(true);
        this.CurrentState = State.DOWNLOAD_SETUP;
        // The setup URL is requested as given, without MakeStreamingAssetsUrl.
        UnitySingleton<NetManager>.Instance.RequestDownload(Singleton<AppManager>.Instance.Version.setup, (WebIO.IDownloadListener)this);
    }

    private void Done()
    {
        this.CurrentState = State.DONE;
        if (!AppManager.IsTaiwan)
            this.Message = "모든 준비가 완료되었습니다.\n잠시만 기다려주세요...";
        else
            this.Message = "已準備完成。\n請稍等一下...";
        UnitySingleton<SceneManager>.Instance.Next("Login", false);
    }

    public override void OnBackEvent()
    {
        // Back is ignored while a system popup is open.
        if (!((Object)SystemPopup.Current == (Object)null))
            return;
        Singleton<AppManager>.Instance.ShowExitView();
    }

    public override void OnAwakeScene()
    {
        UnitySingleton<CommonMainUI>.Instance.Destroy();
        Resources.UnloadUnusedAssets();
        // Reset here; it becomes true again only after a successful patch or when bundles are
        // already loaded.
        ResourceLoader.useAssetBundle = false;
        this.versionLabel_.text = string.Format("v{0}", (object)Singleton<AppManager>.Instance.Version.name);
        this.versionLabel_.MakePixelPerfect();
        this.StartCoroutine(this.PlayLogoEffect());
    }
}
