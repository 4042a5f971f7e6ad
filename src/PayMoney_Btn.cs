/*
 * Spends in-game score to unlock small levels 13 to 20 and big levels 2 to 6, handling clicks on
 * locked-level icons and on the purchase windows they open. Clicking a lock icon spawns that
 * level's purchase window prefab. Clicking a buy button inside the window checks the score held by
 * the BugWallPoint component on the "Score" object. If the score covers the price, it is reduced
 * and the level number goes to AppStore; if not, the buyfail prefab appears and the waiting-mask
 * clone is removed. In every case the window, which is the button's parent, is then destroyed. Two
 * private helpers store an unlock in PlayerPrefsX bool arrays, hide the lock icon and remove the
 * waiting mask.
 */
using UnityEngine;

public class PayMoney_Btn : MonoBehaviour {

    /// <summary>
    /// Window prefabs for big levels 2 to 6, each spawned at the prefab's own position and rotation
    /// when the matching lock_bigN icon is clicked.
    /// </summary>
    public GameObject paymoneywindow_biglevel2;
    public GameObject paymoneywindow_biglevel3;
    public GameObject paymoneywindow_biglevel4;
    public GameObject paymoneywindow_biglevel5;
    public GameObject paymoneywindow_biglevel6;

    /// <summary>
    /// Window prefabs for small levels 13 to 20, chosen by the lockNN icon name.
    /// </summary>
    public GameObject paymoneywindow_level13;
    public GameObject paymoneywindow_level14;
    public GameObject paymoneywindow_level15;
    public GameObject paymoneywindow_level16;
    public GameObject paymoneywindow_level17;
    public GameObject paymoneywindow_level18;
    public GameObject paymoneywindow_level19;
    public GameObject paymoneywindow_level20;

    public GameObject paymoneywaitting;
    /// <summary>
    /// Object under the pointer for the current click; OnClick reads its name to pick a branch and
    /// its parent to close the window.
    /// </summary>
    GameObject clickbtn;
    /// <summary>
    /// Store component looked up once in Start; every successful buy branch passes it the level
    /// number as a string.
    /// </summary>
    AppStore AppStore;
    /// <summary>
    /// Prefab shown when the current score is below the price.
    /// </summary>
    public GameObject buyfail;

    /// <summary>
    /// Score holder found by object name; Play_Btn marks the "Score" object DontDestroyOnLoad
    /// before loading Level_Select, so it can outlive the menu scene.
    /// </summary>
    private BugWallPoint m_NowScore;

    void Awake()
    {

        // GameObject.Find returns null when no active object has this name, and GetComponent on
        // null would throw, so "Score" must exist before this Awake runs.
        m_NowScore = GameObject.Find("Score").GetComponent<BugWallPoint>();

    }

	// Use this for initialization
	void Start () {
        AppStore = GameObject.Find("AppStore").GetComponent<AppStore>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// One script serves every lock icon and buy button, so the branch is chosen by the name of the
    /// object UICamera last hit, not by this component's own object. A name that matches no branch
    /// does nothing.
    /// </summary>
    void OnClick()
    {
        clickbtn = UICamera.lastHit.transform.gameObject;

        // Lock icons only open their purchase window; the icon itself stays until a purchase hides
        // it.
        if (clickbtn.name == "lock13")
        {
            Instantiate(paymoneywindow_level13, paymoneywindow_level13.transform.position, paymoneywindow_level13.transform.rotation);
        }
        else if (clickbtn.name == "lock14")
        {
            Instantiate(paymoneywindow_level14, paymoneywindow_level14.transform.position, paymoneywindow_level14.transform.rotation);
        }
        else if (clickbtn.name == "lock15")
        {
            Instantiate(paymoneywindow_level15, paymoneywindow_level15.transform.position, paymoneywindow_level15.transform.rotation);
        }
        else if (clickbtn.name == "lock16")
        {
            Instantiate(paymoneywindow_level16, paymoneywindow_level16.transform.position, paymoneywindow_level16.transform.rotation);
        }
        else if (clickbtn.name == "lock17")
        {
            Instantiate(paymoneywindow_level17, paymoneywindow_level17.transform.position, paymoneywindow_level17.transform.rotation);
        }
        else if (clickbtn.name == "lock18")
        {
            Instantiate(paymoneywindow_level18, paymoneywindow_level18.transform.position, paymoneywindow_level18.transform.rotation);
        }
        else if (clickbtn.name == "lock19")
        {
            Instantiate(paymoneywindow_level19, paymoneywindow_level19.transform.position, paymoneywindow_level19.transform.rotation);
        }
        else if (clickbtn.name == "lock20")
        {
            Instantiate(paymoneywindow_level20, paymoneywindow_level20.transform.position, paymoneywindow_level20.transform.rotation);
        }
        else if (clickbtn.name == "lock_big2")
        {
            Instantiate(paymoneywindow_biglevel2, paymoneywindow_biglevel2.transform.position, paymoneywindow_biglevel2.transform.rotation);
        }
        else if (clickbtn.name == "lock_big3")
        {
            Instantiate(paymoneywindow_biglevel3, paymoneywindow_biglevel3.transform.position, paymoneywindow_biglevel3.transform.rotation);
        }
        else if (clickbtn.name == "lock_big4")
        {
            Instantiate(paymoneywindow_biglevel4, paymoneywindow_biglevel4.transform.position, paymoneywindow_biglevel4.transform.rotation);
        }
        else if (clickbtn.name == "lock_big5")
        {
            Instantiate(paymoneywindow_biglevel5, paymoneywindow_biglevel5.transform.position, paymoneywindow_biglevel5.transform.rotation);
        }

        else if (clickbtn.name == "lock_big6")
        {
            Instantiate(paymoneywindow_biglevel6, paymoneywindow_biglevel6.transform.position, paymoneywindow_biglevel6.transform.rotation);
        }


        else if (clickbtn.name == "paymoneybuy13_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // Level 13 costs 100, level 14 costs 110, level 15 costs 120, and levels 16 to 20
                // and every big level cost 200. For example, with a score of 105, level 13
                // succeeds and leaves 5, while level 14 fails.
                if (m_NowScore.GetNowScore() >= 100)
                {
                    // The score is reduced first, then the level number is passed to AppStore as a
                    // string.
                    m_NowScore.ReduceScore(100);    
                    AppStore.PayMoneyBuyLevel("13");

                }
                else
                {
                    // On failure, the buyfail prefab is shown and the waiting mask is removed. The
                    // mask is found by instance name, including the "(Clone)" suffix Unity adds on
                    // Instantiate.
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);

                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                      
            // The buy button sits inside the window, so destroying its parent closes the window
            // after success and failure alike.
            Destroy(clickbtn.transform.parent.gameObject);
        }
        else if (clickbtn.name == "paymoneybuy14_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // Same flow as level 13, with a price of 110.
                if (m_NowScore.GetNowScore() >= 110)
                {

                    m_NowScore.ReduceScore(110);
                    AppStore.PayMoneyBuyLevel("14");
                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);

                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                    
            Destroy(clickbtn.transform.parent.gameObject);
        }
        else if (clickbtn.name == "paymoneybuy15_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (m_NowScore.GetNowScore() >= 120)
                {
                    m_NowScore.ReduceScore(120);
                    AppStore.PayMoneyBuyLevel("15");
                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);

                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                   
            Destroy(clickbtn.transform.parent.gameObject);
        }
        else if (clickbtn.name == "paymoneybuy16_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // From level 16 on, the price is a flat 200.
                if (m_NowScore.GetNowScore() >= 200)
                {
                    m_NowScore.ReduceScore(200);
                    AppStore.PayMoneyBuyLevel("16");
                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);
                    
                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                 
            Destroy(clickbtn.transform.parent.gameObject);
        }
        else if (clickbtn.name == "paymoneybuy17_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (m_NowScore.GetNowScore() >= 200)
                {
                    m_NowScore.ReduceScore(200);
                    AppStore.PayMoneyBuyLevel("17");
                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);

                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
            
            Destroy(clickbtn.transform.parent.gameObject);
        }
        else if (clickbtn.name == "paymoneybuy18_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (m_NowScore.GetNowScore() >= 200)
                {
                    m_NowScore.ReduceScore(200);
                    AppStore.PayMoneyBuyLevel("18");
                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);
                    
                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                 
            Destroy(clickbtn.transform.parent.gameObject);
        }
        else if (clickbtn.name == "paymoneybuy19_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (m_NowScore.GetNowScore() >= 200)
                {
                    m_NowScore.ReduceScore(200);
                    AppStore.PayMoneyBuyLevel("19");

                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);
                    
                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                 
            Destroy(clickbtn.transform.parent.gameObject);
        }

        else if (clickbtn.name == "paymoneybuy20_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (m_NowScore.GetNowScore() >= 200)
                {
                    m_NowScore.ReduceScore(200);
                    AppStore.PayMoneyBuyLevel("20");
                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);

                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                    
            Destroy(clickbtn.transform.parent.gameObject);
        }
        else if (clickbtn.name == "paymoneybuybig2_btn")
        {
            // Big-level buys use the same check but call PayMoneyBuyBigLevel on AppStore, passing
            // the big level number.
            if (Application.platform == RuntimePlatform.Android)
            {
                if (m_NowScore.GetNowScore() >= 200)
                {
                    m_NowScore.ReduceScore(200);
                    AppStore.PayMoneyBuyBigLevel("2");
                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);
                    
                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                   
            Destroy(clickbtn.transform.parent.gameObject);
        }

        else if (clickbtn.name == "paymoneybuybig3_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (m_NowScore.GetNowScore() >= 200)
                {
                    m_NowScore.ReduceScore(200);
                    AppStore.PayMoneyBuyBigLevel("3");
                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);
                    
                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                  
            Destroy(clickbtn.transform.parent.gameObject);
        }
        else if (clickbtn.name == "paymoneybuybig4_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (m_NowScore.GetNowScore() >= 200)
                {
                    m_NowScore.ReduceScore(200);
                    AppStore.PayMoneyBuyBigLevel("4");
                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);
                    
                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                  
            Destroy(clickbtn.transform.parent.gameObject);
        }
        else if (clickbtn.name == "paymoneybuybig5_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (m_NowScore.GetNowScore() >= 200)
                {
                    m_NowScore.ReduceScore(200);
                    AppStore.PayMoneyBuyBigLevel("5");
                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);
                    
                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                    
            Destroy(clickbtn.transform.parent.gameObject);
        }
        else if (clickbtn.name == "paymoneybuybig6_btn")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (m_NowScore.GetNowScore() >= 200)
                {
                    m_NowScore.ReduceScore(200);
                    AppStore.PayMoneyBuyBigLevel("6");
                }
                else
                {
                    Instantiate(buyfail, buyfail.transform.position, buyfail.transform.rotation);
                    
                    Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
                }
            }
                     
            Destroy(clickbtn.transform.parent.gameObject);
        }
        else if (clickbtn.name == "mask")
        {
            Destroy(clickbtn.transform.parent.gameObject);
        }
    }

    /// <summary>
    /// Finds the loaded big level by matching the scene name to LevelPlay_N or LevelN_15, for N
    /// from 1 to DataManage.biglevelcount. It reads that big level's RecordLock_LevelN bool array,
    /// marks the bought slot true and hides the lock icon. The break means only the first matching
    /// N is written. The waiting mask is removed even when no scene name matched.
    /// </summary>
    void PayMoneyBuyLevel(GameObject clickbtn)
    {
        for (int i = 1; i <= DataManage.biglevelcount; i++)
        {
            if ((Application.loadedLevelName == "LevelPlay_" + i || Application.loadedLevelName == "Level" + i + "_15"))
            {
                // The slot index is the level number minus one, so level 13 is slot 12.
                bool[] isLocks = PlayerPrefsX.GetBoolArray("RecordLock_Level" + i);
                // Only buttons 13 to 16 are handled here; for any other name the array is written
                // back unchanged.
                if (clickbtn.name == "paymoneybuy13_btn")
                {
                    isLocks[12] = true;
                    GameObject lockObj = GameObject.Find("lock13");
                    // Find returns null when no active object has that name, for example when the
                    // icon is already hidden, so the check avoids dereferencing null.
                    if (lockObj)
                    {
                        // The legacy active flag hides the icon in this scene; the saved array
                        // carries the unlock into later loads.
                        lockObj.active = false;
                    }
                }
                else if (clickbtn.name == "paymoneybuy14_btn")
                {
                    isLocks[13] = true;
                    GameObject lockObj = GameObject.Find("lock14");
                    if (lockObj)
                    {
                        lockObj.active = false;
                    }
                }
                else if (clickbtn.name == "paymoneybuy15_btn")
                {
                    isLocks[14] = true;
                    GameObject lockObj = GameObject.Find("lock15");
                    if (lockObj)
                    {
                        lockObj.active = false;
                    }
                }
                else if (clickbtn.name == "paymoneybuy16_btn")
                {
                    isLocks[15] = true;
                    Debug.Log(isLocks[15]);
                    GameObject lockObj = GameObject.Find("lock16");
                    if (lockObj)
                    {
                        lockObj.active = false;
                    }
                }
                // Saved under the same key that SelectBigLevel.InitialLock reads when deciding
                // which locks to hide.
                PlayerPrefsX.SetBoolArray("RecordLock_Level" + i, isLocks);
                break;
            }
        }

        Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));
    }

    /// <summary>
    /// Stores big-level purchases in one PayMoneyOpenBigLevel array shared by all big levels, not
    /// one per scene. The slot is the big level number minus two, so big level 2 is slot 0 and big
    /// level 6 is slot 4. SelectBigLevel.InitialLock reads this array to hide the matching lock.
    /// </summary>
    void PayMoneyBuyBigLevel(GameObject clickbtn)
    {
        // Slots up to 4 are written by index, so the stored array needs at least five entries.
        bool[] isLocks = PlayerPrefsX.GetBoolArray("PayMoneyOpenBigLevel");

        if (clickbtn.name == "paymoneybuybig2_btn")
        {
            isLocks[0] = true;
            GameObject lockObj = GameObject.Find("lock_big2");
            if (lockObj)
            {
                lockObj.active = false;
            }
        }
        else if (clickbtn.name == "paymoneybuybig3_btn")
        {
            isLocks[1] = true;
            GameObject lockObj = GameObject.Find("lock_big3");
            if (lockObj)
            {
                lockObj.active = false;
            }
        }
        else if (clickbtn.name == "paymoneybuybig4_btn")
        {
            isLocks[2] = true;
            GameObject lockObj = GameObject.Find("lock_big4");
            if (lockObj)
            {
                lockObj.active = false;
            }
        }
        else if (clickbtn.name == "paymoneybuybig5_btn")
        {
            isLocks[3] = true;
            GameObject lockObj = GameObject.Find("lock_big5");
            if (lockObj)
            {
                lockObj.active = false;
            }
        }
        else if (clickbtn.name == "paymoneybuybig6_btn")
        {
            isLocks[4] = true;
            GameObject lockObj = GameObject.Find("lock_big6");
            if (lockObj)
            {
                lockObj.active = false;
            }
        }

        // Written back even when the button name matched no branch, leaving it unchanged.
        PlayerPrefsX.SetBoolArray("PayMoneyOpenBigLevel", isLocks);

        // The waiting mask is removed only after the unlock is stored.
        Destroy(GameObject.Find("paymoneywaittingmask(Clone)"));

    }
}
