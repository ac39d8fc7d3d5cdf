/*
 * Pops up a gift offer with two caller-supplied callbacks, one for accepting and one for closing.
 * Show creates the window only when none is open, so a later call returns the open window and
 * drops its own callbacks. The back key and Close run the close callback, and the receive button
 * runs the receive callback after clearing the close one.
 */
using UnityEngine;
using Uween;


public class GiftBagWindow : UIWindow
{
    private static GiftBagWindow Instance = null;

    public GameObject spBg;

    public UIButton btnReceive;

    private event uiTools.Callback receiveFunc;
    private event uiTools.Callback closeFunc;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    public static GiftBagWindow Show(uiTools.Callback receiveFunc = null, uiTools.Callback closeFunc = null)
    {
        if (Instance == null)
        {
			Instance = uiRoot.root.createInstance<GiftBagWindow> ("GiftBagWindow");
            Instance.receiveFunc = receiveFunc;
            Instance.closeFunc = closeFunc;
            uiRoot.root.showChildWindow<GiftBagWindow>(Instance);
            Instance.GetComponent<UIPanel>().depth = 4;
        }

        return Instance;
    }

    public void Close()
    {
        uiRoot.root.closeWindow<GiftBagWindow>(this);

        // Read through Instance before Instance is cleared, so the callback fires once per close.
        if (Instance.closeFunc != null)
        {
            Instance.closeFunc();
        }
            
        Instance = null; 
    }

    public override void OnShow()
    {
        BackKeyManager.registerBackEvent(() => {
            Close();
        });

        EnterAnim();
    }

    /// <summary>
    /// Runs the receive callback, then closes the window without its close callback.
    /// </summary>
    public void OnReceiveBtnClick()
    {
        if (receiveFunc != null)
        {
            receiveFunc();
        }

        closeFunc = null;
        Close();
    }

    public override void OnClose()
    {
        BackKeyManager.unregisterBackEvent();
    }
}
