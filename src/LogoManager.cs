/*
 * Runs the startup logo scene. Start keeps the screen awake, fixes the resolution, registers for
 * push messages, loads text data and the saved language, then initialises the text manager. Once
 * the splash screen has gone, LateUpdate starts the logo coroutine a single time; it fades and
 * scales the logo in, holds it, fades it out and then loads the Title scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.IO;
using DefineEnum;


public class LogoManager : MonoBehaviour
{
	public TweenAlpha LogoAlpha;
	public TweenScale LogoScale;
	bool m_bIsLoading;
	private void Start()
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.SetResolution(720, 1280, true);
        m_bIsLoading = false;
        GoogleCloudMessageService.Instance.Init();
        GoogleCloudMessageService.Instance.RgisterDevice();
        DataManager.instance.ReadTextData();
        // This runs before TextInitialize, so the saved country code is already set when the text
        // manager starts.
        LoadLanguageData();
        HDTextLanguage.TextManager.instance.TextInitialize();
    }

    /// <summary>
    /// The file holds one Int32 that is cast to HDCountryCode; when the file is absent the current
    /// country code is left unchanged. The return value is 0 in both cases.
    /// </summary>
    public long LoadLanguageData()
    {
        long nResult = 0;
        if (File.Exists(Application.persistentDataPath + "/LanguageSave.Data"))
        {
            using (BinaryReader br = new BinaryReader(new FileStream(Application.persistentDataPath + "/LanguageSave.Data", FileMode.Open)))
            {
                DataManager.instance.m_eCountryCode = (HDCountryCode)br.ReadInt32();
            }
        }
        return nResult;
    }

    private void LateUpdate()
	{
		if (Application.isShowingSplashScreen == true)
			return;

		// LateUpdate runs every frame, so this flag keeps the logo coroutine from being started
		// more than once.
		if (m_bIsLoading == false)
		{
			StartCoroutine(LogoPlay());
			m_bIsLoading = true;
		}
		
	}

	/// <summary>
	/// Total time before loading begins is about 2.1 seconds: 0.5 s wait, 1.5 s hold counted from
	/// the start of the 0.2 s tweens, then a 0.1 s fade-out.
	/// </summary>
	private IEnumerator LogoPlay()
	{
        yield return new WaitForSeconds(0.5f);
        LogoAlpha.duration = 0.2f;
		LogoAlpha.Play(true);
		LogoScale.duration = 0.2f;
		LogoScale.Play(true);
        yield return new WaitForSeconds(1.5f);
        LogoAlpha.duration = 0.1f;
        LogoAlpha.Play(false);
        yield return new WaitForSeconds(0.1f);

        StartCoroutine(LoadGameScene());
	}

	private IEnumerator LoadGameScene()
	{
		AsyncOperation sync = SceneManager.LoadSceneAsync("Title");
		while (!sync.isDone)
		{
			// Yields once per frame until the Title scene has finished loading.
			yield return true;
		}
	}
}
