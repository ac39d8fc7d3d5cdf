/*
 * Drives the main screen's three panels: menu, in-game and result, each shown or hidden with Uween
 * scale or alpha tweens. isShowMenu, isShowGame and isShowResult change as soon as a transition
 * starts, and each button handler checks its flag first, so clicks on a hidden or hiding panel do
 * nothing. Play goes from menu to game through GamePlay.GameStart. On the result panel, a revive
 * returns to the game through GamePlay.Revive and skip returns to the menu through
 * GamePlay.GameReset. The window also runs toasts, the money counter, a gem burst, the sound
 * toggle and theme tinting, and sends video-ad requests to the Android activity.
 */
using UnityEngine;
using Uween;
using System.Collections;

public class MenuWindow : UIWindow
{
    /// <summary>
    /// Assigned by Show and cleared when Close's fade ends. Other windows, such as
    /// DailyBonusWindow, reach this window through it.
    /// </summary>
    public static MenuWindow Instance = null;

    private float waitTime = 5.0f;
	public UIWidget menuRoot;
	public UIWidget gameRoot;
	public UIWidget resultRoot;

    public GameObject toastRoot;
    public UILabel toast;


    public GameObject soundOnBtn;
    public GameObject soundOffBtn;

    [Space(20)]
	public GameObject title;

	public GameObject highScore;

	public GameObject playBtn;
	public GameObject skinBtn;
    public GameObject shopBtn;
    public GameObject soundBtn;

	public UILabel highScoreLabel;

    [Space(20)]
	public UISprite playBtnSprite;
	public UISprite skinBtnSprite;
    public UISprite shopBtnSprite;

    [Space(40)]
    public GameObject score;
	public GameObject jumpBtn;
    public GameObject moneyRoot;
    public MoneyBehaviour moneyBehaviour;
    public UISprite gameGemSprite;

    [Space(20)]
    public UILabel scoreLabel;

    [Space(40)]
	public GameObject onceAgain;
	public GameObject skipBtn;
    public GameObject reviveBtn;
    public GameObject reviveByAdBtn;
    public GameObject reviveByMoneyBtn;

    public UISprite heartSprite;

    [Space(20)]
    public ReviveBehaviour reviveBehaviour;
    public GemEffect gemTemp;



    private bool isShowMenu = false;
    private bool isShowGame = false;
    private bool isShowResult = false;
    /// <summary>
    /// Stops repeated Close calls from stacking fade tweens.
    /// </summary>
    private bool isClosing = false;



    /// <summary>
    /// Handle of the running toast coroutine. Each toast method stops it before starting a new one,
    /// so only one toast coroutine runs at a time.
    /// </summary>
    Coroutine coroutine;

    float alreadyWaitTime = 0.0f;

    Coroutine reviveCoroutine;



    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //debug
        if (Input.GetKeyDown(KeyCode.P))
        {
        }
        else if (Input.GetKeyDown(KeyCode.R))
        {
            GamePlay.Instance.Resume();
        }
	}

	public static MenuWindow Show()
	{
		Instance = uiRoot.root.showWindow<MenuWindow> ("MenuWindow");
        return Instance;
	}

	public void ShowMenu()
	{
        title.SetActive(true);
        // X scale starts at 0 so the title widens into place. The high score follows 0.05 s later,
        // the play button pops from zero scale, and the skin, shop and sound buttons pop 0.1 s
        // later.
        title.transform.localScale = new Vector3(0, 1f, 1f);
        TweenSXYZ.Add(title.gameObject, 0.1f, Vector3.one).EaseOutBack();

        highScoreLabel.text = "" + UserData.GetHighestScore();

        highScore.SetActive(true);
        highScore.transform.localScale = new Vector3(0, 1f, 1f);
        TweenSXYZ.Add(highScore.gameObject, 0.1f, Vector3.one).Delay(0.05f).EaseOutBack();

        playBtn.SetActive(true);


        playBtn.transform.localScale = Vector3.zero;
        TweenSXYZ.Add(playBtn.gameObject, 0.2f, Vector3.one).EaseOutBack();

        skinBtn.SetActive(true);

        skinBtn.transform.localScale = Vector3.zero;
        TweenSXYZ.Add(skinBtn.gameObject, 0.2f, Vector3.one).Delay(0.1f).EaseOutBack();


        shopBtn.SetActive(true);

        shopBtn.transform.localScale = Vector3.zero;
        TweenSXYZ.Add(shopBtn.gameObject, 0.2f, Vector3.one).Delay(0.1f).EaseOutBack();


        soundBtn.SetActive(true);

        soundBtn.transform.localScale = Vector3.zero;
        TweenSXYZ.Add(soundBtn.gameObject, 0.2f, Vector3.one).Delay(0.1f).EaseOutBack();

        ShowMoney(true);

        // Set before the tweens finish, so Play is accepted while the menu is still animating in.
        isShowMenu = true;
    }


	public void HideMenu()
	{
        // Each element shrinks over 0.2 s and is deactivated only when its tween ends. The skin
        // and shop routes wait 0.2 s for this.
        TweenSXYZ.Add(title, 0.2f, new Vector3(0, 1, 1)).EaseInBack().Then(
    ()=>{
        title.SetActive(false);
    });

        TweenSXYZ.Add(highScore, 0.2f, new Vector3(0, 1, 1)).EaseInBack().Then(
    ()=>{
        highScore.SetActive(false);
    });

		TweenSXYZ.Add(playBtn, 0.2f, Vector3.zero).EaseInBack().Then(
			()=>{
				playBtn.SetActive(false);
			});

		TweenSXYZ.Add(skinBtn, 0.2f, Vector3.zero).EaseInBack().Then(
			()=>{
				skinBtn.SetActive(false);
			});

        TweenSXYZ.Add(shopBtn, 0.2f, Vector3.zero).EaseInBack().Then(
            () => {
                shopBtn.SetActive(false);
            });

        TweenSXYZ.Add(soundBtn, 0.2f, Vector3.zero).EaseInBack().Then(
            () => {
                soundBtn.SetActive(false);
            });

        // Cleared at once, so menu buttons stop responding while they shrink.
        isShowMenu = false;
	}

	public void ShowGame()
	{
        ShowMoney(true);

        gameRoot.gameObject.SetActive(true);
        // Alpha is reset to 0 so the 0.3 s fade-in starts from transparent.
        gameRoot.alpha = 0f;
        TweenA.Add(gameRoot.gameObject, 0.3f, 1f);

        isShowGame = true;
    }

    public void HideGame()
	{
        TweenA.Add(gameRoot.gameObject, 0.3f, 0).Then(() =>
        {
            gameRoot.gameObject.SetActive(false);
        });

        // Cleared before the fade ends, so OnJumpBtnTouchDown ignores touches during the fade.
        isShowGame = false;
	}

    public void Show_Over_Plan()
    {
    }

	public void ShowResult()
	{
        Show_Over_Plan();


        resultRoot.gameObject.SetActive(true);
        onceAgain.SetActive(true);
        onceAgain.transform.localScale = new Vector3(0, 1f, 1f);
        TweenSXYZ.Add(onceAgain.gameObject, 0.2f, Vector3.one).EaseOutBack();

        reviveBtn.SetActive(true);
        reviveBtn.transform.localScale = new Vector3(0f, 0f, 0f);
        TweenSXYZ.Add(reviveBtn.gameObject, 0.2f, Vector3.one).Delay(0.1f).EaseOutBack();

        reviveByAdBtn.transform.localScale = new Vector3(0, 1f, 1f);
        TweenSXYZ.Add(reviveByAdBtn.gameObject, 0.2f, Vector3.one).Delay(0.2f).EaseOutBack();

        reviveByMoneyBtn.transform.localScale = new Vector3(0, 1f, 1f);
        TweenSXYZ.Add(reviveByMoneyBtn.gameObject, 0.2f, Vector3.one).Delay(0.2f).EaseOutBack();

        skipBtn.SetActive(true);
        skipBtn.transform.localScale = new Vector3(0, 1f, 1f);
        TweenSXYZ.Add(skipBtn.gameObject, 0.2f, Vector3.one).Delay(0.2f).EaseOutBack();

        // Resets the revive indicator to full each time the result panel opens.
        reviveBehaviour.SetPercent(1f);



        isShowResult = true;
    }
    public void HideResult()
	{
		resultRoot.gameObject.SetActive (false);
        onceAgain.SetActive (false);

        reviveBtn.GetComponent<TweenScale>().enabled = false;
        reviveBtn.SetActive(false);
        reviveByAdBtn.SetActive(false);
        reviveByMoneyBtn.SetActive(false);

        skinBtn.SetActive(false);
        isShowResult = false;
    }



    public static void Close()
    {
        if (Instance != null && !Instance.isClosing) 
        {
            Instance.isClosing = true;
            // Fades the whole window to alpha 0 over 0.3 s, then closes it and clears Instance.
            // Unlike DailyBonusWindow, it takes no after-callback.
            TweenA.Add(Instance.gameObject, 0.3f, 0).
                    Then(
                ()=>{
                    Instance.isClosing = false;

                    uiRoot.root.closeWindow<MenuWindow>(Instance);

                    Instance = null;
                }
                            );
        }
    }

	public override void OnShow()
	{
        // Tints the buttons with the selected theme before the menu animates in.
        Color color = UserData.GetThemeColor(UserData.GetCurrentSelectedThemeID());
        SetThemeColor(color);

        UpdateSoundBehaviour();

        ShowMenu ();

        // The back key on the main screen quits the application.
        BackKeyManager.registerBackEvent(() => {
            OnExitGame();
        });

        EnterAnim();
    }

    public void OnExitGame()
    {
        Application.Quit();
    }

    public void ShowGitfBagWhenClose()
    {
        // Receiving adds 50 money, bursts 25 gems and updates the counter 0.5 s later. Declining
        // or pressing back quits the application. Receiving does not quit, because GiftBagWindow
        // clears the close callback first.
        GiftBagWindow.Show(
        () =>
        {
            int curMoney = UserData.GetMoney();
            curMoney += 50;
            UserData.SetMoney(curMoney);

            ShowGemEffect();
            WaitAndShowMoney();
        },
        () =>
        {
            Application.Quit();
        });

    }


    public override void OnClose()
    {
        BackKeyManager.unregisterBackEvent();
    }


    public void ShowNoPaySdk()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
        }
        // Started by method name, with the coroutine handle stored, so the next toast request can
        // stop this one.
        coroutine = StartCoroutine("ShowToast", "支付渠道不可用");
    }

    public void ShowNoVideoAd()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
        }

        coroutine = StartCoroutine("ShowToast", "视频广告不可用");
    }

    public void ShowNotEnoughMoney()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
        }

        coroutine = StartCoroutine("ShowToast", "钻石数量不足");
    }

    /// <summary>
    /// Fades in over 1 s, holds until 3 s after the start, then fades out over 1 s and deactivates.
    /// All toasts share the one label and root.
    /// </summary>
    public IEnumerator ShowToast(string text)
    {
        toast.text = text;
        toastRoot.SetActive(true);

        TweenA.Add(toastRoot, 1f, 1f);

        yield return new WaitForSeconds(3f);

        TweenA.Add(toastRoot, 1f, 0f).Then(() => {
            toastRoot.SetActive(false);
        });
    }





    public void SetThemeColor(Color color)
    {
        playBtnSprite.color = color;
        skinBtnSprite.color = color;
        heartSprite.color = color;
        shopBtnSprite.color = color;

        gameGemSprite.color = color;
    }

    public void OnPlayBtnClick()
    {
        if (isShowMenu == false)
        {
            return;
        }

        // The game starts before the menu hides, so play runs while the menu shrinks and the game
        // panel fades in.
        GamePlay.Instance.GameStart();
        HideMenu();
        ShowGame();

        show_start();
    }


    public void show_start()
    {
    }

    public void OnSkinBtnClick()
    {
        if (isShowMenu == false)
        {
            return;
        }

        HideMenu();

        HideMoneyUI();
        
        // The 0.2 s wait matches HideMenu's shrink tween, so the skin window opens once the menu
        // is gone.
        StartCoroutine("WaitAndShowSkinWindow");
    }
    public void OnShopBtnClick()
    {
        if (isShowMenu == false)
        {
            return;
        }

        HideMenu();

        HideMoneyUI();

        // Waits the same 0.2 s as the skin route before opening the shop.
        StartCoroutine("WaitAndShowShopWindow");
    }
    public IEnumerator WaitAndShowSkinWindow()
    {
        yield return new WaitForSeconds(0.2f);

        SkinWindow.Show();
    }
    public IEnumerator WaitAndShowShopWindow()
    {
        yield return new WaitForSeconds(0.2f);

        ShopWindow.Show(true);
    }


    public void OnJumpBtnTouchDown()
    {
        if (isShowGame == false)
        {
            return;
        }

        // Reached only while the game panel is flagged as shown.
        GamePlay.Instance.GetRole().Jump();
    }


    public void OnReviveByAdsBtnClick()
    {
        if (isShowResult == false)
        {
            return;
        }

        WatchAdsAndRevive();
    }

    private void ReviveByMoney_CallBack(string num)
    {
        // "0" is the success code, and any other value is ignored. On success, the result panel
        // hides, the game panel fades back in and GamePlay.Revive is called.
        if (num == "0")
        {
            HideResult();
            ShowGame();
            GamePlay.Instance.Revive();
        }
    }
    public void OnReviveByMoneyBtnClick()
    {
        if (isShowResult == false)
        {
            return;
        }

        // Passes "0" straight to the success branch, so this revives whenever the result panel is
        // shown.
        ReviveByMoney_CallBack("0");
    }

    public void ExitGame()
    {
        // Gets the current Android activity from UnityPlayer and calls its U3DToAndroidExit
        // method. The using blocks release both Java references. This works only on an Android
        // player.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("U3DToAndroidExit");
            }
        }
    }

    public void OnSkipBtnClick()
    {
        if (isShowResult == false)
        {
            return;
        }

        HideGame();
        HideResult();
        ShowMenu();

        GamePlay.Instance.GameReset();
    }

    public void ShowScore(int score)
    {
        scoreLabel.text = "" + score;
    }

    /// <summary>
    /// Asks the activity for a video ad; a watched one ("0") revives.
    /// </summary>
    public void WatchAdsAndRevive()
    {
        // The activity receives this GameObject's name and the callback's method name, and uses
        // them to reply with a string code.
        uiTools.CallActivity("ShowVideoAd", gameObject.name, "WatchAdsAndRevive_CallBack");
    }

    private void WatchAdsAndRevive_CallBack(string num)
    {
        // "0" takes the same revive path as the money button. Any other code shows the no-video
        // toast instead.
        if (num == "0")
        {
            ReviveByMoney_CallBack(num);
        }
        else
        {
            ShowNoVideoAd();
        }
    }


    public void ShowMoney(bool direct)
    {
        // Reads the balance from UserData on each call, so call it after any change to money.
        moneyBehaviour.ChangeTo(UserData.GetMoney(), direct);
    }

    public void WaitAndShowMoney()
    {
        StartCoroutine("_WaitAndShowMoney");
    }
    public IEnumerator _WaitAndShowMoney()
    {
        // The half-second delay lets the gem burst start before the counter changes.
        yield return new WaitForSeconds(0.5f);

        moneyBehaviour.ChangeTo(UserData.GetMoney(), false);
    }



    public void ShowMoneyUI()
    {
        moneyRoot.SetActive(true);
    }

    public void HideMoneyUI()
    {
        moneyRoot.SetActive(false);
    }




    public void ShowGemEffect()
    {
        Color color = UserData.GetThemeColor(UserData.GetCurrentSelectedThemeID());


        // Each of 25 clones starts at (0,0,10) and gets three more inputs: a random point within
        // radius 140 (200 − 60), a target with x between 280 and 290 and y 520, and a random value
        // between 0 and 1. It is also given the theme color.
        for (int i = 0; i < 25; i++)
        {
            GameObject gemEffect = GameObject.Instantiate(gemTemp.gameObject);

            // Parented under the template's parent, so the clones share its UI space.
            gemEffect.transform.parent = gemTemp.transform.parent;

            GemEffect effect = gemEffect.GetComponent<GemEffect>();
            Vector2 randomRange = UnityEngine.Random.insideUnitCircle * (200f-60f);

            Vector3 pos = Vector3.forward * 10;
            effect.Play(pos, new Vector3(randomRange.x, randomRange.y, 10), new Vector3(UnityEngine.Random.Range(280f, 290f), 520, 10), UnityEngine.Random.Range(0f, 1f), color);
        }

    }


    public void OnSoundOnBtnDown()
    {
        Debug.Log("OnSoundOnBtnDown");

        // The on button is visible while sound is on, so pressing it turns sound off. The button
        // sound plays after the change.
        UserData.SetSoundState(false);

        UpdateSoundBehaviour();

        SoundMgr.Instance.PlayButtonSound();
    }
    public void OnSoundOffBtnDown()
    {
        Debug.Log("OnSoundOffBtnDown");

        UserData.SetSoundState(true);

        UpdateSoundBehaviour();

        SoundMgr.Instance.PlayButtonSound();
    }

    public void UpdateSoundBehaviour()
    {
        // Exactly one of the two buttons is active, matching UserData.HasSound.
        if (UserData.HasSound())
        {
            soundOffBtn.SetActive(false);
            soundOnBtn.SetActive(true);
        }
        else
        {
            soundOnBtn.SetActive(false);
            soundOffBtn.SetActive(true);
        }
    }
}
