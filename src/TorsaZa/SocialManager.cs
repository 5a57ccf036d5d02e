/*
 * Wraps social-platform sign-in, profile lookup, achievement and leaderboard screens, score
 * submission and cloud save/load for the game, and only the Google Play branches do any work. The
 * login callback sets m_bLoginFlag, which then gates the achievement UI, the leaderboard UI and
 * score submission. A save runs ActionNewGameSaveRequest, then the screenshot coroutine, which
 * uploads the local save file as a snapshot, then ActionGameSaveResult. A load opens the
 * saved-games picker, replaces the local file from the chosen snapshot, writes it back through
 * DataManager and restarts at the Logo scene. DataManager.NotSaveFlag and the busy indicator are
 * raised and lowered across these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SceneManagement;
using HDPopup;
using HDTextLanguage;
using UnityEngine.SocialPlatforms;

namespace TorsaZa
{
    public class SocialManager : MonoBehaviour
    {
        /// <summary>
        /// Backing field for the lazily found or created singleton.
        /// </summary>
        private static SocialManager _instance;
        /// <summary>
        /// Set true only by a successful Google Play connection result, and cleared by Initialize
        /// and by a failed result.
        /// </summary>
        public bool m_bLoginFlag;
        /// <summary>
        /// Set true after any connection result, success or failure, and nothing in this class
        /// clears it.
        /// </summary>
        public bool m_bConnectCompleteFlag;
        /// <summary>
        /// When true, a successful cloud save shows no confirmation popup.
        /// </summary>
        public bool ShadowSaveFlag = false;

        /// <summary>
        /// Lookup order: the cached field, then any SocialManager already in the scene, then a new
        /// GameObject that carries a fresh component.
        /// </summary>
        public static SocialManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<SocialManager>();
                    if (_instance == null)
                    {
                        GameObject obj = new GameObject("SocialManager");

                        // Keeps the created manager alive across scene loads, such as the Logo
                        // load that Reboot starts.
                        DontDestroyOnLoad(obj);

                        _instance = obj.AddComponent<SocialManager>();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Only resets the login flag; every platform case is empty.
        /// </summary>
        public void Initialize(DefineEnum.SocialType eSocialType = DefineEnum.SocialType.GooglePlay)
        {
            m_bLoginFlag = false;

            switch(eSocialType)
            {
                case DefineEnum.SocialType.GooglePlay:
                    break;
                case DefineEnum.SocialType.GameCenter:
                    break;
                case DefineEnum.SocialType.Facebook:
                    break;
                case DefineEnum.SocialType.Kakao:
                    break;
            }
        }

        public void InitializeCallback()
        {
        }

        /// <summary>
        /// For GooglePlay it registers the connection callback and asks the connection singleton to
        /// connect; the outcome arrives later in ActionConnectionResultReceived. Other types do
        /// nothing.
        /// </summary>
        public void Login(DefineEnum.SocialType eSocialType = DefineEnum.SocialType.GooglePlay)
        {
            switch(eSocialType)
            {
                case DefineEnum.SocialType.GooglePlay:
                    // Taken off first, so a second Login leaves one subscription.
                    GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
                    GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
                    SA.Common.Pattern.SA_Singleton<GooglePlayConnection>.Instance.Connect();
                    break;
                case DefineEnum.SocialType.GameCenter:
                    break;
                case DefineEnum.SocialType.Facebook:
                    break;
                case DefineEnum.SocialType.Kakao:
                    break;
            }
        }

        public void Logout(DefineEnum.SocialType eSocialType = DefineEnum.SocialType.GooglePlay)
        {
            switch (eSocialType)
            {
                case DefineEnum.SocialType.GooglePlay:
                    if (Social.localUser.authenticated)
                    {
                    }
                    break;
                case DefineEnum.SocialType.GameCenter:
                    break;
                case DefineEnum.SocialType.Facebook:
                    break;
                case DefineEnum.SocialType.Kakao:
                    break;
            }
        }

        /// <summary>
        /// Returns the image only for GooglePlay with an authenticated Social.localUser; every
        /// other path falls through to null, so callers must handle null.
        /// </summary>
        public Texture2D GetProfileImage(DefineEnum.SocialType eSocialType = DefineEnum.SocialType.GooglePlay)
        {
            switch (eSocialType)
            {
                case DefineEnum.SocialType.GooglePlay:
                    if (Social.localUser.authenticated)
                        return Social.localUser.image;
                    break;
                case DefineEnum.SocialType.GameCenter:
                    break;
                case DefineEnum.SocialType.Facebook:
                    break;
                case DefineEnum.SocialType.Kakao:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Same rule as GetProfileImage: the user name only when authenticated through GooglePlay,
        /// otherwise null.
        /// </summary>
        public string GetProfileName(DefineEnum.SocialType eSocialType = DefineEnum.SocialType.GooglePlay)
        {
            switch (eSocialType)
            {
                case DefineEnum.SocialType.GooglePlay:
                    if (Social.localUser.authenticated)
                        return Social.localUser.userName;
                    break;
                case DefineEnum.SocialType.GameCenter:
                    break;
                case DefineEnum.SocialType.Facebook:
                    break;
                case DefineEnum.SocialType.Kakao:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Gated on m_bLoginFlag rather than Social.localUser.authenticated, so nothing opens until
        /// the connection callback has reported success.
        /// </summary>
        public void ShowAchievement(DefineEnum.SocialType eSocialType = DefineEnum.SocialType.GooglePlay)
        {
            switch (eSocialType)
            {
                case DefineEnum.SocialType.GooglePlay:
                    if (m_bLoginFlag)
                    {
                        SA.Common.Pattern.SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
                    }
                    break;
                case DefineEnum.SocialType.GameCenter:
                    break;
                case DefineEnum.SocialType.Facebook:
                    break;
                case DefineEnum.SocialType.Kakao:
                    break;
            }
        }
        
        public void ShowLeaderboard(DefineEnum.SocialType eSocialType = DefineEnum.SocialType.GooglePlay)
        {
            switch (eSocialType)
            {
                case DefineEnum.SocialType.GooglePlay:
                    if (m_bLoginFlag)
                        SA.Common.Pattern.SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
                    break;
                case DefineEnum.SocialType.GameCenter:
                    break;
                case DefineEnum.SocialType.Facebook:
                    break;
                case DefineEnum.SocialType.Kakao:
                    break;
            }
        }

        #region Google Play Login 
        /// <summary>
        /// On success it marks the login and starts loading achievements and leaderboards. Each
        /// load handler unsubscribes itself when it runs, so a later successful connection
        /// subscribes afresh.
        /// </summary>
        void ActionConnectionResultReceived(GooglePlayConnectionResult result)
        {
            if (result.IsSuccess)
            {
                m_bLoginFlag = true;
                
                GooglePlayManager.ActionAchievementsLoaded += OnAchivmentsLoaded;
                GooglePlayManager.Instance.LoadAchievements();

                GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
                GooglePlayManager.Instance.LoadLeaderBoards();
            }
            else
            {
                m_bLoginFlag = false;
            }

            // Records that an attempt finished whatever its outcome, so a finished attempt can be
            // told apart from a pending one independently of m_bLoginFlag.
            m_bConnectCompleteFlag = true;
        }

        /// <summary>
        /// The key is passed straight to SubmitScoreById as the leaderboard id; when not logged in,
        /// the score is dropped without any message.
        /// </summary>
        public void SetLeaderBoardScore(string key, int score)
        {
            if(m_bLoginFlag)
                SA.Common.Pattern.SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById(key, score);
        }
        #endregion

        #region Google Play Achiement   
        /// <summary>
        /// One-shot handler; the success branch does nothing with the loaded achievements.
        /// </summary>
        private void OnAchivmentsLoaded(GooglePlayResult result) {
            GooglePlayManager.ActionAchievementsLoaded -= OnAchivmentsLoaded;

            if (result.IsSucceeded) {
            }
        }
        #endregion

        #region Google Play Leaderboard
        /// <summary>
        /// One-shot handler; a failure shows a native Android message carrying the result's text.
        /// </summary>
        private void OnLeaderBoardsLoaded(GooglePlayResult result) {
            GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;

            if (result.IsSucceeded) {
                
            } else {
                AndroidMessage.Create("Leader-Boards Loaded error: ", result.Message);
            }
        }
        #endregion

        /// <summary>
        /// Subscribes before opening the picker so the chosen snapshot reaches
        /// ActionGameSaveLoaded, which removes the subscription.
        /// </summary>
        public void GooglePlayDataLoad() {
            GooglePlaySavedGamesManager.ActionGameSaveLoaded += ActionGameSaveLoaded;
            SA.Common.Pattern.SA_Singleton<GooglePlaySavedGamesManager>.Instance.ShowSavedGamesUI("Cloud Save Data", 5, true, true);
        }

        private void ActionAvailableGameSavesLoaded(GooglePlayResult res) {
            GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded -= ActionAvailableGameSavesLoaded;

            if (res.IsSucceeded) {
                foreach (GP_SnapshotMeta meta in SA.Common.Pattern.SA_Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves) {
                }
            } else {
                AndroidMessage.Create("Fail", "Available Game Saves Load failed");
            }
        }

        /// <summary>
        /// Sets NotSaveFlag and shows the indicator before the coroutine runs; the coroutine clears
        /// the flag and ActionGameSaveResult hides the indicator.
        /// </summary>
        public void ActionNewGameSaveRequest() {
            DataManager.instance.NotSaveFlag = true;
            Indicator.instance.SetIndicator(true);
            SA_StatusBar.text = "New  Game Save Requested, Creating new save..";

            // Saving image and snapshot data.     
            StartCoroutine(MakeScreenshotAndSaveGameData());
        }

        /// <summary>
        /// Waits for the end of the frame because ReadPixels reads the rendered frame, which is
        /// only complete then; the whole screen becomes an RGB24 thumbnail.
        /// </summary>
        IEnumerator MakeScreenshotAndSaveGameData()
        {
            yield return new WaitForEndOfFrame();
            int width = Screen.width;
            int height = Screen.height;
            Texture2D Screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);

            Screenshot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
            Screenshot.Apply();

            // The time in ticks, so a new snapshot never takes an older one's name.
            string currentSaveName = "snapshotTemp-" + System.DateTime.Now.Ticks;
            
            // The "CSD" prefix is what ActionGameSaveLoaded checks to choose CSD parsing; wave 12,
            // for example, gives "CSD Wave:12-" followed by the timestamp.
            string description = "CSD Wave:" + DataManager.instance.m_nLastPlayWave + "-" + System.DateTime.Now.ToString("MM/dd/yyyy H:mm:ss");

            // Subscribed before CreateNewSnapshot so the result callback is in place when the
            // request is issued.
            GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;

            // The uploaded body is exactly the bytes of the local save file, and the play time is
            // cast to long, dropping any fraction.
            using (FileStream stream = File.OpenRead(Application.persistentDataPath + "/SuperSaveData.Data"))
            {
                byte[] saveBytes = new byte[stream.Length];
                stream.Read(saveBytes, 0, saveBytes.Length);

                SA.Common.Pattern.SA_Singleton<GooglePlaySavedGamesManager>.Instance.CreateNewSnapshot(currentSaveName, description, Screenshot, saveBytes,
                                        (long)DataManager.instance.TotalPlayTime);
            }

            // Cleared as soon as the snapshot request has been issued, not when the upload
            // completes.
            DataManager.instance.NotSaveFlag = false;
            // Frees the screenshot texture once the snapshot request has been made.
            Destroy(Screenshot);
        }

        /// <summary>
        /// One-shot handler: the popup appears only on success with ShadowSaveFlag false, and the
        /// indicator is hidden on either outcome.
        /// </summary>
        private void ActionGameSaveResult(GP_SpanshotLoadResult result) {
            GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;

            if (result.IsSucceeded) {
                if (!ShadowSaveFlag)
                    PopupManager.instance.CreateTextPopup("안정적으로 저장이\n완료되었습니다.", DefineEnum.PopupAddType.Overlap);
                DataManager.instance.NotSaveFlag = false;
            }

            Indicator.instance.SetIndicator(false);
        }

        /// <summary>
        /// Chooses the parser from the snapshot description's prefix: "CSD", as written by
        /// MakeScreenshotAndSaveGameData, or "SaveData". Any other prefix shows a popup and returns
        /// with the local file untouched.
        /// </summary>
        public void ActionGameSaveLoaded(GP_SpanshotLoadResult result) {
            GooglePlaySavedGamesManager.ActionGameSaveLoaded -= ActionGameSaveLoaded;

            if (result.IsSucceeded) {

                DataManager.instance.NotSaveFlag = true;
                var lastModTime = new System.DateTime(result.Snapshot.meta.LastModifiedTimestamp);

                if (result.Snapshot.meta.Description.Substring(0, 3).Equals("CSD"))
                {
                    // The local save file is deleted before DataManager parses the snapshot bytes.
                    File.Delete(Application.persistentDataPath + "/SuperSaveData.Data");
                    DataManager.instance.ReadGoogleSaveDataFile(DefineEnum.GoogleCloudDataType.CSD, result.Snapshot.bytes);
                }                
                else if (result.Snapshot.meta.Description.Substring(0, 8).Equals("SaveData"))
                {
                    File.Delete(Application.persistentDataPath + "/SuperSaveData.Data");
                    DataManager.instance.ReadGoogleSaveDataFile(DefineEnum.GoogleCloudDataType.SaveData, result.Snapshot.bytes);
                }                    
                else
                {
                    PopupManager.instance.CreateTextPopup("데이터의 버젼이 낮아서\n데이터를 불러올 수 없습니다.", DefineEnum.PopupAddType.Overlap);
                    DataManager.instance.NotSaveFlag = false;
                    return;
                }

                // NotSaveFlag is cleared only for SaveDataFile, so the loaded data is written to
                // disk, then set again and left set until the restart.
                DataManager.instance.NotSaveFlag = false;
                DataManager.instance.SaveDataFile();
                DataManager.instance.NotSaveFlag = true;
                   
                PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("LoadSafeDataText"), DefineEnum.PopupAddType.Overlap);
                // Reboot reloads from the Logo scene, which picks up the newly written file.
                StartCoroutine(Reboot());
                DataManager.instance.GamePause(false);
            }
            // The unknown-prefix branch returns before this point, so it leaves the indicator
            // unchanged.
            Indicator.instance.SetIndicator(false);
        }

        /// <summary>
        /// Adds Time.fixedDeltaTime once per rendered frame until the total reaches 1, so the wait
        /// is a frame count: with a fixedDeltaTime of 0.02 it lasts 50 frames at any frame rate. It
        /// then closes all popups and loads "Logo".
        /// </summary>
        public IEnumerator Reboot()
        {
            float times = 0;

            while (times < 1f)
            {
                times += Time.fixedDeltaTime;
                yield return null;
            }

            PopupManager.instance.CloseAllPopup();
            SceneManager.LoadScene("Logo");
        }
    }
}
