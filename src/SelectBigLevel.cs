/*
 * Drives the big-level selection screen: a strip of pages 670 units apart on x slides one page per
 * swipe, a dot marks the current page, and that page's animation plays. Start builds the lookup
 * arrays and jumps to the page of the level the player left. It then hides locks that were earned
 * or bought and draws each big level's star total as digit sprites. A swipe sets a target and a
 * direction flag, Update moves the strip toward it, and JudgeDotPos clears the flags once a page
 * lands in place.
 */
using UnityEngine;

public class SelectBigLevel : MonoBehaviour {

    public GameObject Big_Level;

    public GameObject big_Level1_Anim;
    public GameObject big_Level2_Anim;
    public GameObject big_Level3_Anim;
    public GameObject big_Level4_Anim;
    public GameObject big_Level5_Anim;
    public GameObject big_Level6_Anim;
    GameObject[] big_Level_Anim;
    public GameObject Dot1;
    public GameObject Dot2;
    public GameObject Dot3;
    public GameObject Dot4;
    public GameObject Dot5;
    public GameObject Dot6;
    GameObject[] Dot;
    public GameObject Dot_select;
    bool isRight = false;
    bool isLeft = false;
    Vector3 targetPos;
    //商城解锁的物体
    public GameObject lock2;
    public GameObject lock3;
    public GameObject lock4;
    public GameObject lock5;
    public GameObject lock6;
    bool[] isLocks;
    GameObject[] locks;
    //星星
    int[] totalstar;
    /// <summary>
    /// totalstar holds one star sum per big level, zero on creation; totalstars is the saved array
    /// read for one level at a time.
    /// </summary>
    int[] totalstars;
    public GameObject TextPos1_1;
    public GameObject TextPos1_2;
    public GameObject TextPos2_1;
    public GameObject TextPos2_2;
    public GameObject TextPos3_1;
    public GameObject TextPos3_2;
    public GameObject TextPos4_1;
    public GameObject TextPos4_2;
    public GameObject TextPos5_1;
    public GameObject TextPos5_2;
    public GameObject TextPos6_1;
    public GameObject TextPos6_2;
    public GameObject score0;
    public GameObject score1;
    public GameObject score2;
    public GameObject score3;
    public GameObject score4;
    public GameObject score5;
    public GameObject score6;
    public GameObject score7;
    public GameObject score8;
    public GameObject score9;
    /// <summary>
    /// Digit sprite prefabs indexed by digit value; Start replaces any inspector setting with
    /// score0 to score9.
    /// </summary>
    public GameObject[] scores;
    GameObject clone;
    /// <summary>
    /// Two anchors per big level: entry 2i is the left edge and baseline, and entry 2i+1 is the
    /// right edge used to centre a single digit.
    /// </summary>
    GameObject[] TextPos;

    void Start()
    {
        totalstar = new int[DataManage.biglevelcount];
        big_Level_Anim = new GameObject[] { big_Level1_Anim, big_Level2_Anim, big_Level3_Anim, big_Level4_Anim, big_Level5_Anim, big_Level6_Anim };
        Dot = new GameObject[] { Dot1, Dot2, Dot3, Dot4, Dot5, Dot6 };
        locks = new GameObject[] { lock2, lock3, lock4, lock5, lock6 };
        scores = new GameObject[] { score0, score1, score2, score3, score4, score5, score6, score7, score8, score9 };
        TextPos = new GameObject[] {TextPos1_1,TextPos1_2,TextPos2_1,TextPos2_2,TextPos3_1,TextPos3_2,TextPos4_1,TextPos4_2,
                                    TextPos5_1,TextPos5_2,TextPos6_1,TextPos6_2};

        for (int i = 0; i < DataManage.biglevelcount; i++)
        {
            // If the scene the player came from is LevelPlay_N, the strip starts on page N-1 at x
            // = -670*(N-1); for example, LevelPlay_3 gives x = -1340.
            if (Back_Btn.loadedLevelName == "LevelPlay_" + (i+1))
            {
                Big_Level.transform.position = new Vector3(-670 * i, Big_Level.transform.position.y, 0);
                break;
            }          
        }

       
        // Runs once so the dot matches the starting page before any swipe.
        JudgeDotPos();

        InitialLock();
        TotalStars();
    }

    public void OnEnable()
    {
        // The swipe handler is attached while enabled and removed in OnDisable, so a disabled
        // screen ignores swipes.
        FingerGestures.OnFingerSwipe += OnFingerSwipe;
    }

    public void OnDisable() { FingerGestures.OnFingerSwipe -= OnFingerSwipe; }

	void Update () 
    {  
        // Both directions move toward targetPos at 1000 units per second; the flags only mark that
        // a move is under way.
        if (isRight == true)
        {
            Big_Level.transform.position = Vector3.MoveTowards(Big_Level.transform.position, targetPos, Time.deltaTime * 1000);         
        }
        else if (isLeft == true)
        {
            Big_Level.transform.position = Vector3.MoveTowards(Big_Level.transform.position, targetPos, Time.deltaTime * 1000);
        }
        if (isRight == true || isLeft == true)
        {
            // Called on every frame of a move; it clears the flags once a page reaches its resting
            // spot.
            JudgeDotPos();         
        }
        
        for (int i = 0; i < DataManage.biglevelcount; i++)
        {
            // This uses an exact float comparison: a page animates only when the strip sits
            // exactly on a multiple of -670, which MoveTowards reaches by landing on targetPos.
            // The matching page plays and all the others stop.
            if (Big_Level.transform.position.x == -670 * i)
            {
                for (int j = 0; j < DataManage.biglevelcount; j++)
                {
                    if (i == j)
                    {
                        big_Level_Anim[j].animation.Play("Big_Level");
                    }
                    else
                    {
                        big_Level_Anim[j].animation.Stop("Big_Level");
                    }
                }
                break;
            }
        }
     
      	
	}

    void OnFingerSwipe(int fingerIndex, Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
    {
        // A left swipe moves the strip right by one page, and a right swipe moves it left. The
        // limits x < 0 and x > -3350 (five steps of 670) keep it within six pages. A swipe made
        // during a move is ignored.
        if (direction == FingerGestures.SwipeDirection.Left)
        {
            if (Big_Level.transform.position.x < 0 && isRight == false && isLeft == false)
            {
                isRight = true;
                isLeft = false;
                targetPos = Big_Level.transform.position + new Vector3(670, 0, 0);
            }
        }
        else if (direction == FingerGestures.SwipeDirection.Right)
        {
            if (Big_Level.transform.position.x > -3350 && isRight == false && isLeft == false)
            {
                isLeft = true;
                isRight = false;
                targetPos = Big_Level.transform.position - new Vector3(670, 0, 0);
            }
        }
    }

    /// <summary>
    /// A big level's lock is hidden when the first smalllevelcount-4 entries of the previous big
    /// level's RecordLock array are all true, or when PayMoneyOpenBigLevel marks it bought.
    /// locks[k] belongs to big level k+2, so step i checks big level i and hides locks[i-1].
    /// </summary>
    void InitialLock()
    {
        bool[] PayMoneyLevel = PlayerPrefsX.GetBoolArray("PayMoneyOpenBigLevel");
        for (int i = 1; i < DataManage.biglevelcount-1; i++)
        {
            int currentLocks = 0;
            isLocks = PlayerPrefsX.GetBoolArray("RecordLock_Level" + i);
            // Counts the leading true entries; an early stop leaves the count below the threshold,
            // so the lock stays.
            for (; currentLocks < DataManage.smalllevelcount - 4; currentLocks++)
            {
                if (isLocks[currentLocks] == false)
                {
                    break;
                }
            }
            if (currentLocks == DataManage.smalllevelcount - 4 || PayMoneyLevel[i-1] == true) 
            {
                locks[i-1].active = false;
            }
        }
        // The lock in slot biglevelcount-2 is outside the loop and is hidden only by purchase.
        // With biglevelcount 6, the loop covers lock2 to lock5 and lock6 depends on
        // PayMoneyLevel[4].
        if (PayMoneyLevel[DataManage.biglevelcount-2] == true)
        {
            locks[DataManage.biglevelcount-2].active = false;
        }
    }

    void TotalStars()
    {
        for (int i = 1; i <= DataManage.biglevelcount; i++)
        {
            // A big level with no saved stars keeps a total of 0, which still draws as one digit.
            if (PlayerPrefs.HasKey("RecordStar_Level" + i))
            {
                totalstars = PlayerPrefsX.GetIntArray("RecordStar_Level" + i);
                for (int j = 0; j < totalstars.Length; j++)
                {
                    totalstar[i - 1] += totalstars[j];
                }
            }
        }
        

        for (int i = 0; i < DataManage.biglevelcount; i++)
        {
            float offsetX = 0;
            float advanceX = 0;
            char[] digit = totalstar[i].ToString().ToCharArray();
            for (int j = 0; j < digit.Length; j++)
            {
                int score = int.Parse(digit[j].ToString());
                // The width in world units is the sprite width times its x scale.
                float scoreWidth = scores[score].GetComponent<exSprite>().width*scores[score].transform.localScale.x;
                // A single digit is centred between the two anchors; for example, anchors at 100
                // and 160 with a digit 20 wide give 100 + (60 - 20) / 2 = 120. Longer numbers
                // start at the left anchor and advance by each digit's width.
                if (digit.Length < 2)
                {
                    offsetX = TextPos[i*2].transform.position.x + (TextPos[i * 2+1].transform.position.x - TextPos[i * 2].transform.position.x - scoreWidth) / 2;
                }
                else
                {
                    offsetX = TextPos[i * 2].transform.position.x;
                }
                
                clone = Instantiate(scores[score], new Vector3(offsetX + advanceX, TextPos[i*2].transform.position.y, TextPos[i*2].transform.position.z), transform.rotation) as GameObject;
                // Each digit is parented alongside its anchor, so the digits move with their page.
                clone.transform.parent = TextPos[i*2].transform.parent;
                advanceX += scoreWidth;

            }

        }

    }

    void JudgeDotPos()
    {
        for (int i = 0; i < DataManage.biglevelcount; i++)
        {
            // A page is in place when its child sits exactly at x 0 and z 1200 at the strip's
            // height. The dot then moves to that page's index and the move ends.
            if (Big_Level.transform.GetChild(i).position == new Vector3(0, Big_Level.transform.position.y, 1200))
            {
                Dot_select.transform.position = Dot[i].transform.position;

                isRight = false;
                isLeft = false;
                break;
            }
        }          
    }
}
