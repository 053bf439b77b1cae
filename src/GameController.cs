/*
 * Runs the whole play scene of a point-and-click puzzle game from one component. Taps arrive in
 * Update and are tested by CheckTouchPos against fixed rectangles in a 600 by 1024 reference
 * space, and CheckAction turns a hit into changes of sceneName, directionName, item statuses and
 * puzzle fields. Nearly every change ends in SetScene, which rebuilds the base image and nine
 * overlays from that state, starts any pending fade, adjusts the looping sounds, toggles the
 * direction buttons and refills the item bar. Timed effects run as coroutines that hold disabledUI
 * true until they finish. Progress is kept in PlayerPrefs through SaveData and LoadData, and Start
 * must run SetSound, SetPos and LoadData before the view is first drawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Expects its inspector fields to be wired before Start: the SceneLayers object with a base layer
/// and nine overlays, the fade mask, the alert and its two buttons, seven item boxes with their
/// images, the item table, the paging arrows, and at least twenty-five AudioSource components on
/// this same GameObject.
/// </summary>
public class GameController : MonoBehaviour
{
	/* タッチ座標 */
	private Vector3 touchPos;
	
	//* シーン及びオブジェクト関連 */
	/* シーンの名称/方向 */
	public string directionName;
	/// <summary>
	/// BLANK selects the room view, drawn from directionName, whose first character is compared
	/// with the digits 1 to 3 and whose second is a compass letter, as in 1N. Any other value names
	/// a close-up whose pictures come from the CloseUp folder.
	/// </summary>
	public string sceneName;

	/* ボタンアイテムの名称 */
	public string hotItemName, currentItemName;
	/* UIの有効/無効 */
	public bool disabledUI;
	/* アイテムを見ている/アイテムを持っている状態なのか */
	public bool itemMode, gotItem;
	/* ジャパンモード */
	public bool japanMode;
	/* ボタンの状態 */
	public bool buttonStat;

	/* チャプター数 */
	public int chapterNum;

	/* ヒントのナンバリング */
	public int tipsNum ;

	/* 方向ボタン */
	public Button turnRightButton;
	public Button turnLeftButton;
	public Button goBackButton;

	/* インフォメーションボタン */
	public Button informationButton;

	/* ヒントボタン */
	public Button tipsButton;

	/* 表示されるメインシーン */
	public SceneLayers currentScene;
	
    /* 画面描画領域調整用変数 */
    private float adjustWidth, adjustHeight;

    /* フェードイン用 */
    public Scene fadingMask;
    /// <summary>
    /// fadingAlpha is the live opacity of fadingSprite during a fade, recomputed each step as
    /// remaining or elapsed time divided by the fade length and written into the material colour.
    /// </summary>
    public float fadingAlpha, overWrapAlpha, fadeTime, counter;
    /// <summary>
    /// Renderers for the base layer and overlays 1 to 9, cached in Start; SetSceneImage and
    /// ClearSceneImage address them by index 0 to 9 in this order.
    /// </summary>
    private SpriteRenderer baseSprite;
    private SpriteRenderer ol1Sprite;
    private SpriteRenderer ol2Sprite;
    private SpriteRenderer ol3Sprite;
    private SpriteRenderer ol4Sprite;
    private SpriteRenderer ol5Sprite;
    private SpriteRenderer ol6Sprite;
    private SpriteRenderer ol7Sprite;
    private SpriteRenderer ol8Sprite;
    private SpriteRenderer ol9Sprite;
    /// <summary>
    /// One full-screen renderer serves the entry card, the black fade, the white camera flash and
    /// the loading picture; each effect swaps its sprite and tints its material alpha.
    /// </summary>
    private SpriteRenderer fadingSprite;

    /* アラート関連 */
    public Scene alert;
    /// <summary>
    /// Buttons of the hint alert: OnLeftButtonClicked goes on to the hint scene,
    /// OnRightButtonClicked only closes the alert.
    /// </summary>
    public Button leftButton;
    public Button rightButton;
    private Image leftButtonImage;
    private Image rightButtonImage;
    private Image alertImage;
    /// <summary>
    /// time and fadetime are shared by CameraFlashAnime, EndAnime and FadeIn, and each of them
    /// resets both when it starts its loop.
    /// </summary>
    private float time;
    public float fadetime;

    /* アイテム関連 */
    public Item[] item;
    /// <summary>
    /// The seven fixed slots of the item bar; each carries the name of what it shows and an
    /// isSelected flag, and DisplayItems rewrites their names on every SetScene.
    /// </summary>
    public ItemBox itemBox1;
    public ItemBox itemBox2;
    public ItemBox itemBox3;
    public ItemBox itemBox4;
    public ItemBox itemBox5;
    public ItemBox itemBox6;
    public ItemBox itemBox7;
    /// <summary>
    /// GameObjects of the slot pictures, shown and hidden together with the slots by SwitchButtons.
    /// </summary>
    public Image itemBoxImage1;
    public Image itemBoxImage2;
    public Image itemBoxImage3;
    public Image itemBoxImage4;
    public Image itemBoxImage5;
    public Image itemBoxImage6;
    public Image itemBoxImage7;
    /// <summary>
    /// Image components of the slot pictures, cached in Start; their sprites always mirror the
    /// names DisplayItems writes into itemBox1 to itemBox7.
    /// </summary>
    private Image itemImage1;
    private Image itemImage2;
    private Image itemImage3;
    private Image itemImage4;
    private Image itemImage5;
    private Image itemImage6;
    private Image itemImage7;
    /// <summary>
    /// Placeholder entry used to empty slots; the listing and click code test slots against the
    /// literal name BLANK, so this item's name has to be BLANK for an empty slot to be recognised
    /// as empty.
    /// </summary>
    public Item blankItem;
    /// <summary>
    /// Paging arrows; OnItemBox1Clicked and OnItemBox7Clicked recognise them only by the names
    /// LeftArrow and RightArrow, so these items must carry those names.
    /// </summary>
    public Item leftArrow;
    public Item rightArrow;
    /// <summary>
    /// Scratch list rebuilt by ListUpOwnItems on every refresh; DisplayItems reads index 7 on every
    /// call and indexes up to 11 for the second page, so it needs at least twelve entries.
    /// </summary>
    public Item[] ownItem;

    /* アイテム用ボックス */
    private bool itemBoxPage;

    /* 解像度 */
    private const float refWidth = 600f;
    /// <summary>
    /// All touch rectangles are written in this 600 by 1024 space; AdjustTouchPoint scales real
    /// screen coordinates into it, so the rectangles hold on any resolution with the same aspect.
    /// </summary>
    private const float refHeight = 1024f;

    // Item Status
    private const int ORIGIN = 0;
    /// <summary>
    /// Item status codes kept in Item.itemStatus and PlayerPrefs: ORIGIN items are still where the
    /// player can pick them up, OWNED items sit in the bar, PLACED1 to PLACED3 track the cylinder
    /// inside the machine, and DISPOSED items have been used up.
    /// </summary>
    private const int OWNED = 1;
    private const int PLACED1 = 2;
    private const int PLACED2 = 3;
    private const int PLACED3 = 4;
    private const int PLACED4 = 5;
    private const int PLACED5 = 6;
    private const int DISPOSED = 7;

    // Bird Position
    private const int CHAIR  = 0;
    /// <summary>
    /// Bird spots for birdPosition. The cabinet sequences move it from CHAIR to EZEL, then POT,
    /// then NOWHERE, so a test such as birdPosition &gt;= POT means the second drawer has been
    /// opened.
    /// </summary>
    private const int EZEL = 1;
    private const int POT = 2;
    private const int NOWHERE = 3;
    /// <summary>
    /// NONE has the same value as CHAIR, so comparing birdPosition with NONE is the same as
    /// comparing it with CHAIR; for the liquid counters it simply means zero units.
    /// </summary>
    private const int NONE = 0;

    // Hook Status
    private const int HAT = 1;
    /// <summary>
    /// Contents of hook1 to hook4 and hookUp use these values; 0 means an empty hook or nothing
    /// lifted.
    /// </summary>
    private const int STRAW = 2;
    private const int CASCADE = 3;
    private const int HUNTING = 4;

    // ベース画像 背景画像の文字列
    private string baseStr;
    /// <summary>
    /// Resource paths SetScene chose for the base layer and overlays 1 to 9, with BLANK for an
    /// empty layer. They keep their values after SetScene returns, which is what CameraFlashAnime
    /// copies into a photo.
    /// </summary>
    private string ol1Str;
    private string ol2Str;
    private string ol3Str;
    private string ol4Str;
    private string ol5Str;
    private string ol6Str;
    private string ol7Str;
    private string ol8Str;
    private string ol9Str;

    // PhotoImageData
    private string photoImg0;
    /// <summary>
    /// Two stored photos: slots 0 to 8 hold the newest shot's base and eight overlay paths, slots
    /// 10 to 18 the shot before it; BLANK in slot 0 or 10 means that photo has not been taken.
    /// </summary>
    private string photoImg1;
    private string photoImg2;
    private string photoImg3;
    private string photoImg4;
    private string photoImg5;
    private string photoImg6;
    private string photoImg7;
    private string photoImg8;
    private string photoImg10;
    private string photoImg11;
    private string photoImg12;
    private string photoImg13;
    private string photoImg14;
    private string photoImg15;
    private string photoImg16;
    private string photoImg17;
    private string photoImg18;

    /* 直前に訪れていたシーン（関連するギミックシーンから元のシーンに戻る時に使用する） */
    public string sceneStock1;
    /// <summary>
    /// Four-deep stack of close-ups to return to: StockScene pushes sceneName,
    /// OnGoBackButtonClicked pops the top into sceneName, and a BLANK top sends the view back to
    /// the room.
    /// </summary>
    public string sceneStock2;
    public string sceneStock3;
    public string sceneStock4;

    /* シーン内遷移フラグ */
    public bool sceneLook;
    /// <summary>
    /// sceneLook and sceneLook2 switch the current view into a second picture, such as the
    /// binocular view on LANDING, the opened barrel or the sofa halves; what each means depends on
    /// sceneName.
    /// </summary>
    public bool itemLook;
    public bool sceneLook2;
    public bool itemLook2;

    /* シーン内ギミック */
    public int gimmickTrigger;
    /// <summary>
    /// Progress through the sofa tapping sequence, 0 to 6; CheckAction resets it whenever the sofa
    /// is entered from the room.
    /// </summary>
    public int gimmickTrigger2;
    /// <summary>
    /// Which picture the camera item shows: 0 the camera itself, 1 the newest photo, 2 the older
    /// one.
    /// </summary>
    public int nowPhoto;
    /// <summary>
    /// Digits 0 to 9 on the three cabinet dials; cleared whenever the back button leaves a
    /// close-up, so a dial always opens at 0, 0, 0.
    /// </summary>
    public int num1;
    public int num2;
    public int num3;

    /// <summary>
    /// Contents of the four hooks from left to right, matching the x ranges of hook1Pos to
    /// hook4Pos. They are not saved; Start and the hook tap in room 1E rebuild them from item
    /// statuses.
    /// </summary>
    public int hook1;
    public int hook2;
    public int hook3;
    public int hook4;
    /// <summary>
    /// Value of the hook item currently lifted, or 0; while it is non-zero the next hook tap drops
    /// or swaps instead of lifting.
    /// </summary>
    public int hookUp;

    /* 入場フラグ */
    public bool entryFlag;
    /* シーン切替フラグ */
    public bool fadeFlag;

    /* ゲーム中ギミック用フラグ */
    public bool nowMachine;
    /// <summary>
    /// nowMachine and nowDig each ask the next SetScene for a slow fade, and SetScene clears
    /// whichever one it used.
    /// </summary>
    public bool nowDig;


    /* セーブデータ */
    public int birdPosition;
    /// <summary>
    /// Units of red, green and blue liquid poured into the cylinder. A pour is refused once the
    /// total is above 5, so the sum never goes past 6.
    /// </summary>
    public int liquidR;
    public int liquidG;
    public int liquidB;

    /// <summary>
    /// Door and lock states, saved by SaveData as True or False strings and read back by LoadData
    /// through StrToBool.
    /// </summary>
    public bool door1Lock;
    public bool door2Lock;
    public bool bathroomLock;
    public bool door1Open;

    public bool lock1;
    public bool lock2;
    public bool lock3;
    public bool toolBoxLock;

    public bool door2Open;

    /// <summary>
    /// Clue flags set the first time a clue is viewed and saved at once; the second and third
    /// cabinet combinations are accepted only when their related flags are true, and the hook
    /// solution needs colorfulFlag.
    /// </summary>
    public bool redFlag;
    public bool lookCoffee;
    public bool lookEzel;
    public bool lookButton;
    public bool lookBoat;
    public bool lookRock;
    public bool colorfulFlag;

    /// <summary>
    /// Solved or triggered states of the hook, sofa, dig and machine puzzles, plus wineDish for the
    /// barrel dial having been opened once; all are saved.
    /// </summary>
    public bool hookGimmick;
    public bool sofaGimmick;
    public bool digMachine;
    public bool wineDish;
    public bool machineGimmick;
    
    /* サウンド用オーディオリソース */
    AudioSource searchSound;
    /// <summary>
    /// Sound sources assigned by position in SetSound; loops such as waves, noise and the theme are
    /// started and stopped by SetScene.
    /// </summary>
    AudioSource waveSound;
    AudioSource getItemSound;
    AudioSource unlockSound;
    AudioSource unlock2Sound;
    AudioSource doorLockSound;
    AudioSource moveSound;
    AudioSource clickSound;
    AudioSource drawerSound;
    AudioSource keyChainSound;
    AudioSource dropSound;
    AudioSource shelfOpenSound;
    AudioSource pingpongSound;
    AudioSource screwSound;
    AudioSource cameraSound;
    AudioSource digSound;
    AudioSource airlockSound;
    AudioSource noiseSound;
    AudioSource waterSound;
    AudioSource gameoverSound;
    AudioSource bootSound;
    AudioSource closeDoorSound;
    AudioSource themeSound;
    AudioSource vacanceSound;
    AudioSource vacanceDarkSound;

    /* タッチポイント */
    TouchPoint allPos;
    /// <summary>
    /// Tap rectangles built once in SetPos; CheckTouchPos compares the scaled tap position against
    /// them.
    /// </summary>
    TouchPoint windowClosePos;
    TouchPoint resetPos;
    TouchPoint languagePos;
    TouchPoint windowAllPos;
    TouchPoint japanesePos;
    TouchPoint englishPos;
    TouchPoint morePos;
    TouchPoint resultPos;
    TouchPoint stairsPos;
    TouchPoint stairsUpPos;
    TouchPoint LandingPos;
    TouchPoint stairsDownPos;
    TouchPoint doorPos;
    TouchPoint barrelPos;
    TouchPoint stairsEPos;
    TouchPoint barrelEPos;
    TouchPoint door1FPos;
    TouchPoint doorBRPos;
    TouchPoint window1WPos;
    TouchPoint binoEzelPos;
    TouchPoint window1NPos;
    TouchPoint sofaPos;
    TouchPoint art1Pos;
    TouchPoint art2Pos;
    TouchPoint sofaRPos;
    TouchPoint sofaLPos;
    TouchPoint balconySidePos;
    TouchPoint forwardPos;
    TouchPoint backwardPos;
    TouchPoint entDoorPos;
    TouchPoint cabinetPos;
    TouchPoint boardPos;
    TouchPoint lock1Pos;
    TouchPoint lock2Pos;
    TouchPoint lock3Pos;
    TouchPoint button1Pos;
    TouchPoint button2Pos;
    TouchPoint button3Pos;
    TouchPoint hookPos;
    TouchPoint chairPos;
    TouchPoint cabinetGetPos;
    TouchPoint coffeePos;
    TouchPoint flagPos;
    TouchPoint flag2Pos;
    TouchPoint ezelPos;
    TouchPoint balconyPos;
    TouchPoint blueKeyPos;
    TouchPoint entOpenPos;
    TouchPoint entClosePos;
    TouchPoint cascadePos;
    TouchPoint boltPos;
    TouchPoint boatPos;
    TouchPoint toolBoxPos;
    TouchPoint toolBoxLockPos;
    TouchPoint wrenchPos;
    TouchPoint digMachinePos;
    TouchPoint machinePos;
    TouchPoint hook1Pos;
    TouchPoint hook2Pos;
    TouchPoint hook3Pos;
    TouchPoint hook4Pos;
    TouchPoint redKeyPos;
    TouchPoint potPos;
    TouchPoint potEPos;
    TouchPoint openerPos;
    TouchPoint bulbPos;
    TouchPoint winePos;
    TouchPoint cameraPos;
    TouchPoint boatScratchPos;
    TouchPoint rockPos;
    TouchPoint bottlePos;
    TouchPoint bucketPos;
    TouchPoint cylinderSlotPos;
    TouchPoint cancelFuelPos;
    TouchPoint liquidBPos;
    TouchPoint antennaPos;
    TouchPoint huntingPos;
    TouchPoint radioPos;
    TouchPoint switchPos;

  /* MAIO */
    public const string MEDIA_ID = "YOUR_MAIO_MEDIA_ID";

    /* 初期化処理 */
    void Start()
    {
        // The ad SDK handlers attached here only write to the log; none of them changes game
        // state.
        Maio.OnInitialized += () =>
        {
            Debug.Log("Maio.OnInitialized");
        };

        //zoneIdの配信可能状態が変わった
        Maio.OnChangedCanShow += (zoneId, newValue) =>
        {
            Debug.Log(String.Format("Maio.OnChangedCanShow('{0}', {1})", zoneId, newValue));
        };

        //広告が始まる時のイベント
        Maio.OnStartAd += (zoneId) =>
        {
            Debug.Log(String.Format("Maio.OnStartAd('{0}')", zoneId));
        };

        //広告が終了したときのイベントコールバック
        Maio.OnFinishedAd += (zoneId, playtime, skipped, rewardParam) =>
        {
            Debug.Log(String.Format("Maio.OnFinishedAd('{0}', {1}, {2}, '{3}')", zoneId, playtime, skipped, rewardParam));
            if(!skipped)
            {
            }
        };

        //広告がクリックされた時のイベント
        Maio.OnClickedAd += (zoneId) =>
        {
            Debug.Log(String.Format("Maio.OnClickedAd('{0}')", zoneId));
        };

        //広告が閉じた時のイベント
        Maio.OnClosedAd += (zoneId) =>
        {
            Debug.Log(String.Format("Maio.OnClosedAd('{0}')", zoneId));
        };

        //表示の失敗
        Maio.OnFailed += (zoneId, reason) =>
        {
            Debug.Log(String.Format("Maio.OnFailed('{0}', {1}", zoneId, reason));
        };

        // Starts the ad SDK with MEDIA_ID; OnLeftButtonClicked later shows an ad only when
        // Maio.CanShow returns true.
        Maio.Start(MEDIA_ID);

        /* RenderSpriteの取得 */
        baseSprite = currentScene.baseLayer.GetComponent<SpriteRenderer>();
        ol1Sprite = currentScene.overLay1.GetComponent<SpriteRenderer>();
        ol2Sprite = currentScene.overLay2.GetComponent<SpriteRenderer>();
        ol3Sprite = currentScene.overLay3.GetComponent<SpriteRenderer>();
        ol4Sprite = currentScene.overLay4.GetComponent<SpriteRenderer>();
        ol5Sprite = currentScene.overLay5.GetComponent<SpriteRenderer>();
        ol6Sprite = currentScene.overLay6.GetComponent<SpriteRenderer>();
        ol7Sprite = currentScene.overLay7.GetComponent<SpriteRenderer>();
        ol8Sprite = currentScene.overLay8.GetComponent<SpriteRenderer>();
        ol9Sprite = currentScene.overLay9.GetComponent<SpriteRenderer>();
        fadingSprite = fadingMask.GetComponent<SpriteRenderer>();

        /* ImageComponentの取得 */
        leftButtonImage = leftButton.GetComponent<Image>();
        rightButtonImage = rightButton.GetComponent<Image>();
        alertImage = alert.GetComponent<Image>();

        /* 黒幕フェードイン変数初期化 */
        fadingAlpha = 0f;
        
        /* ボタン無効化フラグを初期化 */
        disabledUI = false;

        /* ItemImageの取得 */
        itemImage1 = itemBoxImage1.GetComponent<Image>();
        itemImage2 = itemBoxImage2.GetComponent<Image>();
        itemImage3 = itemBoxImage3.GetComponent<Image>();
        itemImage4 = itemBoxImage4.GetComponent<Image>();
        itemImage5 = itemBoxImage5.GetComponent<Image>();
        itemImage6 = itemBoxImage6.GetComponent<Image>();
        itemImage7 = itemBoxImage7.GetComponent<Image>();

        /* サウンドリソースを取得 */
        SetSound();

        /* タッチポイントを設定 */
        AdjustTouchPoint();
        
        /* 位置を設定 */
        SetPos();

        /* 前回終了時のデータを取得 */
        LoadData();
        // LoadData runs first: on a first launch it writes BLANK into every photo slot, which
        // LoadPhotoData then reads back; otherwise both restore the saved state. SetSound and
        // SetPos have already run, which the SetScene calls that follow depend on.
        LoadPhotoData();

        /* 方向ボタンとアイテムボタンとインフォメーションボタンを表示 */
        SwitchButtons(true);

        /* アイテムボックスを初期化する */
        ClearSelectedItemBox();

        /* アイテムボックスページをページ１に指定する */
        itemBoxPage = true;

        /* アイテム取得演出中を指定する */
        gotItem = false;

        /* アイテム名をクリアする */
        currentItemName = hotItemName = "BLANK";

        /* itemMode＝falseで初期化する */
        itemMode = false;

        /* アラート表示を消す */
        ShowAlert(false);

        /* シーン記憶変数を初期化 */
        sceneStock1 = sceneStock2 = sceneStock3 = sceneStock4 = "BLANK";

        /* シーン切替フラグ全般を初期化 */
        sceneLook = sceneLook2 = itemLook = itemLook2 = false;

        /* ギミック用変数を初期化 */
        gimmickTrigger = gimmickTrigger2 = nowPhoto = 0;
        // Dial digits and the lifted hook are not part of the saved data, so every start begins
        // with them cleared.
        num1 = num2 = num3 = 0;
        hookUp = 0;

        // fadeFlag starts false so a start only fades when LoadData set entryFlag.
        fadeFlag = false;

        /* ジャパンモードの場合、ヒントボタンをアクティベートする*/
        if (japanMode) {
            // SetScene repeats this toggle on every refresh, so the hint button follows japanMode
            // from here on.
            tipsButton.gameObject.SetActive(true);
        }
        else {
            tipsButton.gameObject.SetActive(false);
        }

        /* フック遷移時の組み合わせを初期化する */
        if (sceneName == "HOOK")
        {
            // The hook layout is rebuilt here because it is not saved. A solved puzzle gets the
            // solution order; otherwise straw and hat sit on hooks 1 and 2, and cascade and
            // hunting take hooks 3 and 4 only once used. Example: with CASCADE disposed and
            // HUNTING not, the hooks read STRAW, HAT, CASCADE, empty.
            if (hookGimmick)
            {
                hook1 = HAT;
                hook2 = CASCADE;
                hook3 = HUNTING;
                hook4 = STRAW;
            }
            else
            {
                hook1 = STRAW;
                hook2 = HAT;
                hook3 = 0;
                hook4 = 0;

                if (GetItemStatus("CASCADE") == DISPOSED)
                {
                    hook3 = CASCADE;
                }

                if (GetItemStatus("HUNTING") == DISPOSED)
                {
                    hook4 = HUNTING;
                }
            }
        }

        /* WaveSoundの初期化 */
        if (!waveSound.isPlaying)
        {
            // Starts the wave loop quietly; SetScene then sets its volume per area, and the
            // isPlaying test keeps a second Play from restarting it.
            waveSound.volume = 0.1f;
            waveSound.Play();
        }

        /* 画像をセットする */
        SetScene();
    }
        
    /* タッチによる画面遷移 */
    void Update()
    {
        /* マウスが押された位置を取得 */
        if (Input.GetMouseButtonUp(0)) {
        		// Acts on release of the primary button or touch. Input.mousePosition counts from
        		// the bottom-left corner, so a larger y is higher on the screen.
        		touchPos = Input.mousePosition;

                /* 場所確認用 */
                Debug.Log ("X= " + touchPos.x + " Y= " + touchPos.y);

                /* ゲーム中はタップを受け付ける */
                if (disabledUI == false) {
                    // disabledUI blocks scene taps while a coroutine effect, a fade or the alert
                    // is active.
                    CheckAction();
                }
        }
    }

    void Awake()
    {

    }

    void OnApplicationQuit()
    {
		// Stops the loops and saves, so the next Start resumes from this exact state.
		waveSound.Stop();
		noiseSound.Stop();
		themeSound.Stop();
		vacanceSound.Stop();
		vacanceDarkSound.Stop();
        SaveData();
    }
    
	/* 一旦タップを無効化するメソッド */
	private IEnumerator MomentStop()
	{
        disabledUI = true;
        yield return new WaitForSeconds(0.3f);
    	disabledUI = false;
	}

    /* 右方向への矢印（ボタンタップ時） */
    public void OnTurnRightButtonClicked()
    {
        // Button handlers check disabledUI themselves because their clicks arrive from the UI
        // event system, not through Update.
        if (disabledUI)
        {
            return;
        }

        searchSound.Play();

        // The second character is the compass letter; turning right steps N to E to S to W and
        // back to N, so 2W becomes 2N while the floor digit is kept. An unexpected letter is left
        // unchanged.
        string dir = directionName.Substring(1, 1);
        if (dir == "N")
        {
            dir = "E";
        }
        else if (dir == "E")
        {
            dir = "S";
        }
        else if (dir == "S")
        {
            dir = "W";
        }
        else if (dir == "W")
        {
            dir = "N";
        }

        // Turning drops any zoomed view such as the flag view on 3N, so the new wall is drawn
        // plainly.
        sceneLook = false;

        directionName = directionName.Substring(0, 1) + dir;

        SetScene();
    }

    /* 左方向への矢印（ボタンタップ時） */
    public void OnTurnLeftButtonClicked()
    {
        if (disabledUI)
        {
            return;
        }
        searchSound.Play();

        // Turning left walks the same ring in the opposite order, so 1N becomes 1W.
        string dir = directionName.Substring(1, 1);
        if (dir == "N")
        {
            dir = "W";
        }
        else if (dir == "W")
        {
            dir = "S";
        }
        else if (dir == "S")
        {
            dir = "E";
        }
        else if (dir == "E")
        {
            dir = "N";
        }

        sceneLook = false;

        directionName = directionName.Substring(0, 1) + dir;

        SetScene();
    }

    /* 戻るボタン（ボタンタップ時） */
    public void OnGoBackButtonClicked()
    {
        if (disabledUI)
        {
            return;
        }

        // In item view the back button closes the item, returns the camera to its own picture and
        // clears the bar selection; otherwise it pops the close-up stack.
        if (itemMode)
        {
            itemMode = false;
            hotItemName = currentItemName = "BLANK";
            nowPhoto = 0;
            itemLook = itemLook2 = false;
            ClearSelectedItemBox();
        }
        else
        {
            // Example: from the room to ART1 nothing is pushed, then ART1 to CABINET pushes ART1;
            // back gives ART1 with BLANK on top, and a second back returns to the room view.
            sceneName = sceneStock1;
            sceneStock1 = sceneStock2;
            sceneStock2 = sceneStock3;
            sceneStock3 = sceneStock4;
            sceneStock4 = "BLANK";
            sceneLook = sceneLook2 = false;
            // Dial digits reset on every back step, so reopening a dial always starts from 0, 0,
            // 0.
            num1 = num2 = num3 = 0;
        }
        searchSound.Play();

        /* 画像をセットする */
        SetScene();
    }

    /// <summary>
    /// Rebuilds the whole picture from state. It picks the ten layer paths in one of three branches
    /// (item view, room, close-up), adds the folder prefix, starts a pending fade, loads the
    /// sprites, plays the pickup sound once, sets the loops, and refreshes the direction buttons
    /// and the item bar. Apart from gotItem, fadeFlag, nowMachine and nowDig it changes no game
    /// state, so calling it extra times is harmless.
    /// </summary>
    public void SetScene()
    {
    	/* 背景画像と全てのオーバーレイを一旦クリアする */
    	for (int i = 0; i <= 9; i++)
    	{
    		// Every layer is emptied first so overlays from the previous view never linger when
    		// the new view sets fewer layers.
    		ClearSceneImage(i);
    	}

        /* 各判定用個別文字列を一旦クリアする */
        baseStr = ol1Str = ol2Str = ol3Str = ol4Str = ol5Str = ol6Str = ol7Str
            = ol8Str = ol9Str = "BLANK";

        /* アイテムを見ている場合 */
        if (itemMode == true) {
            // Item paths carry the Item folder directly, because this branch skips the prefix step
            // the room and close-up branches use.
            baseStr = "Item/" + currentItemName;

            /* インスタントカメラの場合 */
            if (currentItemName == "CAMERA") {
                

                /* photoImg1を表示中の場合 */
                if (nowPhoto == 1) {
                    // Photo paths already carry their Room or CloseUp prefix from when they were
                    // taken, so they are loaded as stored. Layer 9 always shows the frame, which
                    // is why a photo keeps only the base and eight overlays.
                    if (photoImg0 == "BLANK")
                    {
                        baseStr = "Item/NOPHOTOFRAME";
                    }
                    else
                    {
                        baseStr = photoImg0;
                    }

                    ol1Str = photoImg1;
                    ol2Str = photoImg2;
                    ol3Str = photoImg3;
                    ol4Str = photoImg4;
                    ol5Str = photoImg5;
                    ol6Str = photoImg6;
                    ol7Str = photoImg7;
                    ol8Str = photoImg8;
                    ol9Str = "Item/PHOTOFRAME";
                } 

            /* photoImg2を表示中の場合 */
            else if (nowPhoto == 2) {
                    // CheckAction lets nowPhoto reach 2 only when the older slot is filled, so
                    // photoImg10 holds a path here.
                    baseStr = photoImg10;
                    ol1Str = photoImg11;
                    ol2Str = photoImg12;
                    ol3Str = photoImg13;
                    ol4Str = photoImg14;
                    ol5Str = photoImg15;
                    ol6Str = photoImg16;
                    ol7Str = photoImg17;
                    ol8Str = photoImg18;
                    ol9Str = "Item/PHOTOFRAME";
                }
            }

            /* 燃料タンクの場合 */
            if (currentItemName == "CYLINDER") {
                // The three liquid overlays are picked by running totals: red by the sum of all
                // three, green by green plus blue, blue by its own count. Example: R2 G1 B3 loads
                // Item/R6, Item/G4 and Item/B3; a colour with zero units draws nothing.
                baseStr = "Item/FUEL";

                if (liquidR != NONE) {
                    int sum = liquidR + liquidG + liquidB;
                    ol1Str = "Item/R" + sum;
                }
                if (liquidG != NONE) {
                    int sum = liquidG + liquidB;
                    ol2Str = "Item/G" + sum;
                }
                if (liquidB != NONE) {
                    ol3Str = "Item/B" + liquidB;
                }

                // The cylinder body goes on overlay 4, above the three liquid layers.
                ol4Str = "Item/CYLINDER2";
            }
        }

        /* 室内の場合 */
        else if (sceneName == "BLANK") {
            // Room views start from the bare direction picture and switch to a variant only when
            // state has changed that wall.
            baseStr = directionName;

            /* 方向ごとに切替 */
            if (directionName == "1N") {

                if (GetItemStatus("BOLT") == DISPOSED)
                {
                    baseStr = "1N_BOLT";
                }
            }
            else if (directionName == "1E") {

                // On 1E the base picture combines door, hook puzzle and item state: with the door
                // open and the puzzle unsolved, disposal of CASCADE and HUNTING picks among four
                // pictures, and once solved the bolt decides between two.
                if (door1Open)
                {
                    if (hookGimmick)
                    {
                        if (GetItemStatus("BOLT") == DISPOSED)
                        {
                            baseStr = "1E_BOLT";
                        }
                        else
                        {
                            baseStr = "1E_CORRECT";
                        }
                    }
                    else {

                        if (GetItemStatus("CASCADE") == DISPOSED)
                        {
                            if (GetItemStatus("HUNTING") == DISPOSED)
                            {
                                baseStr = "1E_OPEN_CASHUN";
                            }
                            else
                            {
                                baseStr = "1E_OPEN_CAS";
                            }
                        }
                        else {
                            if (GetItemStatus("HUNTING") == DISPOSED)
                            {
                                baseStr = "1E_OPEN_HUN";
                            }
                            else
                            {
                                baseStr = "1E_OPEN";
                            }
                        }
                    }
                }
                else
                {
                    // With the door closed the bird on the chair takes precedence over the hunting
                    // variant.
                    if (birdPosition == CHAIR)
                    {
                        baseStr = "1E_BIRD";
                    }
                    else if (GetItemStatus("HUNTING") == DISPOSED)
                    {
                        baseStr = "1E_HUN";
                    }
                }

                // The button overlay follows the bird to the pot, independent of the base picture
                // chosen above.
                if (birdPosition == POT)
                {
                    ol2Str = "1E_BUTTON";
                }
            }
            else if (directionName == "1W") {

                // birdPosition >= POT covers POT and NOWHERE, that is, any time after the second
                // drawer was opened.
                if (birdPosition >= POT && GetItemStatus("HUNTING") == ORIGIN)
                {
                    baseStr = "1W_HUNTING";
                }
                if (GetItemStatus("CAMERA") == ORIGIN)
                {
                    ol2Str = "1W_CAMERA";
                }
            }
            else if (directionName == "1S") {

                if (birdPosition == POT)
                {
                    baseStr = "1S_BIRD";
                }
            }

            // Floor 2 and 3 checks start their own if chains; a directionName matches at most one
            // branch across all of them.
            if (directionName == "2W") {

                if (!door2Lock) {
                    if (door2Open) {
                        baseStr = "2W_FULLOPEN";
                    }
                    else {
                        baseStr = "2W_OPEN";
                    }
                }

            }
            else if (directionName == "2S") {

                if (!door2Lock) {
                    if (door2Open) {
                        baseStr = "2S_FULLOPEN";
                    }
                    else {
                        baseStr = "2S_OPEN";
                    }
                }

            }

            if (directionName == "3N") {

                // On 3N sceneLook is the zoomed flag view, which replaces the whole picture.
                if (sceneLook)
                {
                    baseStr = "FLAG2";
                }
                else {
                    if (GetItemStatus("BOTTLE") == ORIGIN)
                    {
                        baseStr = "3N_BOTTLE";
                    }
                }
            }
            else if (directionName == "3E") {

                if (machineGimmick)
                {
                    baseStr = "3E_CORRECT";
                }
                else {
                    if (digMachine)
                    {
                        // The cylinder picture shows while the cylinder is still in the machine or
                        // was left in it after a wrong mix (PLACED3).
                        if (GetItemStatus("CYLINDER") == ORIGIN || GetItemStatus("CYLINDER") == PLACED3 )
                        {
                            baseStr = "3E_MACHINE_CYLINDER";
                        }
                        else
                        {
                            baseStr = "3E_MACHINE";
                        }
                    }
                }
            }

            else if (directionName == "3W") {

                if (door1Open)
                {
                    baseStr = "3W_OPEN";
                }
                else {
                    if (GetItemStatus("CASCADE") == ORIGIN)
                    {
                        baseStr = "3W_CASCADE";
                    }
                }
                
                // The second door is drawn as an overlay, so it combines with either base picture
                // of 3W.
                if(door2Open) {
                    ol2Str = "3W_FULLOPEN";
                }
            }

            else if (directionName == "3S") {
            }

            /* 渡された文字列の先頭にパスを付加する */
            if (baseStr != "BLANK") {
                // Only layers that were set get the Room folder; BLANK stays unprefixed so the
                // load step below can skip it.
                baseStr = "Room/" + baseStr;
            }
            if (ol1Str != "BLANK") {
                ol1Str = "Room/" + ol1Str;
            }
            if (ol2Str != "BLANK") {
                ol2Str = "Room/" + ol2Str;
            }
            if (ol3Str != "BLANK") {
                ol3Str = "Room/" + ol3Str;
            }
            if (ol4Str != "BLANK") {
                ol4Str = "Room/" + ol4Str;
            }
            if (ol5Str != "BLANK") {
                ol5Str = "Room/" + ol5Str;
            }
            if (ol6Str != "BLANK") {
                ol6Str = "Room/" + ol6Str;
            }
            if (ol7Str != "BLANK") {
                ol7Str = "Room/" + ol7Str;
            }
            if (ol8Str != "BLANK") {
                ol8Str = "Room/" + ol8Str;
            }
            if (ol9Str != "BLANK") {
                ol9Str = "Room/" + ol9Str;
            }
        }
        /* シーン内の場合 */
        else {
            // A close-up's base defaults to its own name, so a close-up without special rules
            // loads CloseUp/ followed by sceneName.
            baseStr = sceneName;

            if (sceneName == "BARREL")
            {
                if (sceneLook)
                {
                    baseStr = "BARREL_OPEN";
                }
                else {

                    if (GetItemStatus("BOLT") == DISPOSED)
                    {
                        if (wineDish) {

                            baseStr = "BARREL_WINE";
                        }
                        else
                        {
                            baseStr = "BARREL_BOLT";
                        }
                    }
                }
            }

            if (sceneName == "ROCK")
            {
                if (GetItemStatus("BOTTLE") == ORIGIN)
                {
                    baseStr = "ROCK_BOTTLE";
                }
            }

            if (sceneName == "BUCKETS")
            {
            }

            if (sceneName == "BOAT")
            {
                if (!toolBoxLock)
                {
                    baseStr = "BOAT_OPEN";
                }
            }

            if (sceneName == "MACHINE")
            {
                if (machineGimmick)
                {
                    baseStr = "MACHINE_CORRECT";
                }
                else {

                    // PLACED1 shows the cylinder during the first second of MachineAnime; PLACED2
                    // falls through to the plain machine picture; PLACED3 adds one overlay per
                    // colour, with the third picture used for 3 or more units.
                    if (GetItemStatus("CYLINDER") == ORIGIN || GetItemStatus("CYLINDER") == PLACED1)
                    {
                        baseStr = "MACHINE_CYLINDER";
                    }
                    else if (GetItemStatus("CYLINDER") == PLACED3)
                    {
                        baseStr = "MACHINE_CYLINDER";

                        if(liquidR == 1)
                        {
                            ol2Str = "MACHINE_R1";
                        }
                        else if (liquidR == 2) {
                            ol2Str = "MACHINE_R2";
                        }
                        else if (liquidR >= 3) {
                            ol2Str = "MACHINE_R3";
                        }

                        if (liquidG == 1) {
                            ol3Str = "MACHINE_G1";
                        }
                        else if (liquidG == 2) {
                            ol3Str = "MACHINE_G2";
                        }
                        else if (liquidG >= 3) {
                            ol3Str = "MACHINE_G3";
                        }

                        if (liquidB == 1) {
                            ol4Str = "MACHINE_B1";
                        }
                        else if (liquidB == 2) {
                            ol4Str = "MACHINE_B2";
                        }
                        else if (liquidB >= 3) {
                            ol4Str = "MACHINE_B3";
                        }
                    }
                }
            }

            if (sceneName == "TOOLBOX")
            {
                if (!toolBoxLock)
                {
                    if (GetItemStatus("WRENCH") == ORIGIN)
                    {
                        baseStr = "TOOLBOX_OPEN_WRENCH";
                    }
                    else {
                        baseStr = "TOOLBOX_OPEN";
                    } 
                }
            }

            if (sceneName == "ENTRANCE")
            {
                if (digMachine)
                {
                    if(GetItemStatus("CYLINDER") == ORIGIN)
                    {
                        baseStr = "ENTRANCE_MACHINE_CYLINDER";
                    }
                    else
                    {
                        baseStr = "ENTRANCE_MACHINE";
                    }
                }
            }

            if (sceneName == "TOHOUSE")
            {
                if (door1Open)
                {
                    baseStr = "TOHOUSE_OPEN";
                }
                else {
                    if (GetItemStatus("CASCADE") == ORIGIN)
                    {
                        baseStr = "TOHOUSE_CASCADE";
                    }
                }
            }

            if (sceneName == "BOARD")
            {
                if (door1Open)
                {
                    baseStr = "BOARD_OPEN";
                }
                if (GetItemStatus("BOLT") == ORIGIN)
                {
                    ol2Str = "BOARD_BOLT";
                }
            }

            if (sceneName == "SOFA")
            {
                if (sceneLook)
                {
                    baseStr = "SOFA_L";
                }
                else if (sceneLook2)
                {
                    baseStr = "SOFA_R_NUM";
                }
            }

            if (sceneName == "ART1")
            {
                if (GetItemStatus("CAMERA") == ORIGIN)
                {
                    ol2Str = "ART1_CAMERA";
                }
            }

            if (sceneName == "ART2")
            {
                if(GetItemStatus("OPENER")==ORIGIN){
                baseStr = "ART2_OPENER";     
                }
            }

            if (sceneName == "EZEL") {

                if (GetItemStatus("HUNTING") == ORIGIN)
                {
                    if (birdPosition >= POT)
                    {
                        baseStr = "EZEL_HUNTING";
                    }
                }
            }

            if (sceneName == "WINDOW1N")
            {
                if (sceneLook) {
                    baseStr = "FLAG1";
                }
            }

            if (sceneName == "LANDING")
            {
                // NONE equals CHAIR, so while the bird sits on the chair only the camera overlay
                // is considered here; the first drawer moves the bird to EZEL.
                if (birdPosition != NONE)
                {
                    if (sceneLook)
                    {
                        if (birdPosition == EZEL)
                        {
                            baseStr = "BINO_EZEL_BIRD";
                        }
                        else if (GetItemStatus("HUNTING") == ORIGIN)
                        {
                            baseStr = "BINO_EZEL_HUNTING";
                        }
                        else {
                            baseStr = "BINO_EZEL";
                        }
                    }
                    else {
                        if (birdPosition == EZEL)
                        {
                            baseStr = "LANDING_BIRD";
                        }
                        else if (GetItemStatus("HUNTING") == ORIGIN)
                        {
                            baseStr = "LANDING_HUNTING";
                        }
                        if (GetItemStatus("CAMERA") == ORIGIN)
                        {
                            ol2Str = "LANDING_CAMERA";
                        }
                    }
                }
                else {
                    if (GetItemStatus("CAMERA") == ORIGIN)
                    {
                        ol2Str = "LANDING_CAMERA";
                    }
                }
            }

            if (sceneName == "DOOR2F")
            {
                if (!door2Lock)
                {
                    baseStr = "DOOR2F_OPEN";
                }
            }

            if (sceneName == "BALCONY")
            {
                if (GetItemStatus("BLUEKEY") == ORIGIN)
                {
                    baseStr = "BALCONY_KEY";
                }
            }

            if (sceneName == "BALCONYSIDE")
            {
                if (GetItemStatus("BLUEKEY") == ORIGIN)
                {
                    baseStr = "BALCONYSIDE_KEY";
                }
            }

            if (sceneName == "CHAIR")
            {
                // The bird on the chair hides the key; the key appears only after the hook puzzle
                // is solved and until it is taken.
                if(birdPosition == CHAIR)
                {
                    baseStr = "CHAIR_BIRD";
                }
                else if (hookGimmick)
                {

                    if(GetItemStatus("REDKEY") == ORIGIN)
                    {
                        baseStr = "CHAIR_KEY";
                    }
                }
            }

            if (sceneName == "RADIO")
            {
                if (sceneLook)
                {
                    ol2Str = "RADIO_ON";
                }
                // Both screws are drawn on every visit, whatever the switch state.
                ol3Str = "RADIO_SCREWL";
                ol4Str = "RADIO_SCREWR";
            }

            if (sceneName == "HOOK") {
                // Each hook's content picks its overlay on layers 2 to 5 by hook position, using
                // the UP picture for the lifted item; an empty hook matches no case and draws
                // nothing.
                switch(hook1) {
                    case HAT:
                        if (hookUp == HAT) {
                            ol2Str = "HOOK_UP_HAT1";
                        } else {
                            ol2Str = "HOOK_HAT1";
                        }
                        break;
                    case STRAW:
                        if (hookUp == STRAW) {
                            ol2Str = "HOOK_UP_STR1";
                        } else {
                            ol2Str = "HOOK_STR1";
                        }
                        break;
                    case CASCADE:
                        if (hookUp == CASCADE) {
                            ol2Str = "HOOK_UP_CAS1";
                        } else {
                            ol2Str = "HOOK_CAS1";
                        }
                        break;
                    case HUNTING:
                        if (hookUp == HUNTING) {
                            ol2Str = "HOOK_UP_HUN1";
                        } else {
                            ol2Str = "HOOK_HUN1";
                        }
                        break;
                    default:
                        break;
                }
                switch(hook2) {
                    case HAT:
                        if (hookUp == HAT) {
                            ol3Str = "HOOK_UP_HAT2";
                        } else {
                            ol3Str = "HOOK_HAT2";
                        }
                        break;
                    case STRAW:
                        if (hookUp == STRAW) {
                            ol3Str = "HOOK_UP_STR2";
                        } else {
                            ol3Str = "HOOK_STR2";
                        }
                        break;
                    case CASCADE:
                        if (hookUp == CASCADE) {
                            ol3Str = "HOOK_UP_CAS2";
                        } else {
                            ol3Str = "HOOK_CAS2";
                        }
                        break;
                    case HUNTING:
                        if (hookUp == HUNTING) {
                            ol3Str = "HOOK_UP_HUN2";
                        } else {
                            ol3Str = "HOOK_HUN2";
                        }
                        break;
                    default:
                        break;
                }
                switch(hook3) {
                    case HAT:
                        if (hookUp == HAT) {
                            ol4Str = "HOOK_UP_HAT3";
                        } else {
                            ol4Str = "HOOK_HAT3";
                        }
                        break;
                    case STRAW:
                        if (hookUp == STRAW) {
                            ol4Str = "HOOK_UP_STR3";
                        } else {
                            ol4Str = "HOOK_STR3";
                        }
                        break;
                    case CASCADE:
                        if (hookUp == CASCADE) {
                            ol4Str = "HOOK_UP_CAS3";
                        } else {
                            ol4Str = "HOOK_CAS3";
                        }
                        break;
                    case HUNTING:
                        if (hookUp == HUNTING) {
                            ol4Str = "HOOK_UP_HUN3";
                        } else {
                            ol4Str = "HOOK_HUN3";
                        }
                        break;
                default:
                    break;
                }
                switch(hook4) {
                    case HAT:
                        if (hookUp == HAT) {
                            ol5Str = "HOOK_UP_HAT4";
                        } else {
                            ol5Str = "HOOK_HAT4";
                        }
                        break;
                    case STRAW:
                        if (hookUp == STRAW) {
                            ol5Str = "HOOK_UP_STR4";
                        } else {
                            ol5Str = "HOOK_STR4";
                        }
                        break;
                    case CASCADE:
                        if (hookUp == CASCADE) {
                            ol5Str = "HOOK_UP_CAS4";
                        } else {
                            ol5Str = "HOOK_CAS4";
                        }
                        break;
                    case HUNTING:
                        if (hookUp == HUNTING) {
                            ol5Str = "HOOK_UP_HUN4";
                        } else {
                            ol5Str = "HOOK_HUN4";
                        }
                        break;
                default:
                    break;
                }
            }

            if (sceneName == "CABINETOPEN1")
            {
                if (GetItemStatus("BINO") == ORIGIN)
                {
                    baseStr = "CABINETOPEN1_BINO";
                }
            }
            if (sceneName == "CABINETOPEN2")
            {
                if (GetItemStatus("STICK") == ORIGIN)
                {
                    baseStr = "CABINETOPEN2_STICK";
                }
            }
            if (sceneName == "CABINETOPEN3")
            {
                if (GetItemStatus("SCOOP") == ORIGIN)
                {
                    baseStr = "CABINETOPEN3_SCOOP";
                }
            }

            if (sceneName == "CABINETLOCK1")
            {
                // Dial pictures are named by digit, so num1 = 7 loads CloseUp/SYM1_7 on overlay 2.
                ol2Str = "SYM1_" + num1;
                ol3Str = "SYM2_" + num2;
                ol4Str = "SYM3_" + num3;
            }

            if (sceneName == "CABINETLOCK2")
            {
                ol2Str = "NUM1_" + num1;
                ol3Str = "NUM2_" + num2;
                ol4Str = "NUM3_" + num3;
            }

            if (sceneName == "CABINETLOCK3")
            {
                ol2Str = "FIG1_" + num1;
                ol3Str = "FIG2_" + num2;
                ol4Str = "FIG3_" + num3;
            }

            /* 渡された文字列の先頭にパスを付加する */
            if (baseStr != "BLANK") {
                // Same prefix rule as the room branch, with the CloseUp folder.
                baseStr = "CloseUp/" + baseStr;
            }
            if (ol1Str != "BLANK") {
                ol1Str = "CloseUp/" + ol1Str;
            }
            if (ol2Str != "BLANK") {
                ol2Str = "CloseUp/" + ol2Str;
            }
            if (ol3Str != "BLANK") {
                ol3Str = "CloseUp/" + ol3Str;
            }
            if (ol4Str != "BLANK") {
                ol4Str = "CloseUp/" + ol4Str;
            }
            if (ol5Str != "BLANK") {
                ol5Str = "CloseUp/" + ol5Str;
            }
            if (ol6Str != "BLANK") {
                ol6Str = "CloseUp/" + ol6Str;
            }
            if (ol7Str != "BLANK") {
                ol7Str = "CloseUp/" + ol7Str;
            }
            if (ol8Str != "BLANK") {
                ol8Str = "CloseUp/" + ol8Str;
            }
            if (ol9Str != "BLANK") {
                ol9Str = "CloseUp/" + ol9Str;
            }
        }

        /* フェードイン演出 */
        if (entryFlag)
        {
            // Pending fades are taken in this order: the entry card, the quick move fade, then the
            // machine and dig fades. FadeIn clears entryFlag itself, and StartCoroutine runs it up
            // to its first yield at once, so the flag is already false for the next call.
            StartCoroutine(FadeIn(1f, 2f, false));
        }
        else if (fadeFlag)
        {
            fadeFlag = false;
            // The quick move fade lets taps back in halfway through, through ShortCuts.
            StartCoroutine(FadeIn(0.1f, 1f, true));
        }
        else if (nowMachine)
        {
            nowMachine = false;
            StartCoroutine(FadeIn(1f, 2f, false));
        }
        else if (nowDig)
        {
            nowDig = false;
            StartCoroutine(FadeIn(1f, 2f, false));
        }

        /* Spriteのセット */
        if (baseStr != "BLANK")
        {
            // Sprites load by path from Resources; Resources.Load returns null for a path with no
            // asset, which leaves that layer empty.
            SetSceneImage(baseStr, 0);
        }
        if (ol1Str != "BLANK")
        {
            SetSceneImage(ol1Str, 1);
        }
        if (ol2Str != "BLANK")
        {
            SetSceneImage(ol2Str, 2);
        }
        if (ol3Str != "BLANK")
        {
            SetSceneImage(ol3Str, 3);
        }
        if (ol4Str != "BLANK")
        {
            SetSceneImage(ol4Str, 4);
        }
        if (ol5Str != "BLANK")
        {
            SetSceneImage(ol5Str, 5);
        }
        if (ol6Str != "BLANK")
        {
            SetSceneImage(ol6Str, 6);
        }
        if (ol7Str != "BLANK")
        {
            SetSceneImage(ol7Str, 7);
        }
        if (ol8Str != "BLANK")
        {
            SetSceneImage(ol8Str, 8);
        }
        if (ol9Str != "BLANK")
        {
            SetSceneImage(ol9Str, 9);
        }

        /* アイテム取得演出中の場合、取得時のサウンドを鳴らす */
        if (gotItem)
        {
            // gotItem makes the pickup sound play once, on the first refresh after
            // GotItemProcedure set it.
            getItemSound.Play();
            gotItem = false;
        }

        /* ジャパンモードの場合、ヒントボタンをアクティベートする*/
        if (japanMode)
        {
            tipsButton.gameObject.SetActive(true);
        }
        else
        {
            tipsButton.gameObject.SetActive(false);
        }

        // Loops follow the machine puzzle and the floor digit of directionName, which keeps the
        // room a close-up was opened from. After the puzzle, floor 3 plays the dark loop, or noise
        // over quiet waves at MACHINE and DOOR2F, and other floors stop the waves. Before it,
        // floor 3 plays full waves plus an extra loop until the dig machine exists, MACHINE
        // switches to noise, RADIO plays noise or the theme, and elsewhere waves play softly.
        if (machineGimmick)
        {
            if (directionName.Substring(0, 1) == "3")
            {
                if (sceneName == "MACHINE" || sceneName == "DOOR2F")
                {
                    waveSound.volume = 0.2f;
                    noiseSound.volume = 0.4f;
                    vacanceDarkSound.Stop();
                    if (!noiseSound.isPlaying)
                    {
                       noiseSound.Play();
                    }
                }
                else
                {
                   	vacanceDarkSound.volume = 0.4f;
                    waveSound.volume = 1f;
                    noiseSound.Stop();
                    if (!vacanceDarkSound.isPlaying)
                    {
                        vacanceDarkSound.Play();
                    }
                }
            }
            else
            {
            	vacanceDarkSound.volume = 1f;
				waveSound.Stop();
				if (!vacanceDarkSound.isPlaying)
				{
                    vacanceDarkSound.Play();
                }
            }
        }
        else
        {
            if (directionName.Substring(0, 1) == "3")
            {
                if (sceneName == "MACHINE")
                {
                    waveSound.volume = 0.2f;
                    noiseSound.volume = 0.4f;
                    vacanceDarkSound.Stop();
                    vacanceSound.Stop();
                    if (!noiseSound.isPlaying)
                    {
                        noiseSound.Play();
                    }
                }
                else
                {
                    waveSound.volume = 1f;
                    if (!digMachine && !vacanceSound.isPlaying)
                    {
						vacanceSound.volume = 0.6f;
						vacanceSound.Play();
					}
                    noiseSound.Stop();
                }
            }
            else
            {
                if (sceneName == "RADIO")
                {
                    noiseSound.volume = 0.1f;
                    if (!noiseSound.isPlaying)
                    {
                        noiseSound.Play();
                    }

                    // With the radio switched on the theme replaces the noise; switched off the
                    // noise returns and the waves drop to a tenth.
                    if (sceneLook)
                    {
                        themeSound.volume = 0.1f;
                        noiseSound.Stop();
                        if (!themeSound.isPlaying)
                        {
                            themeSound.Play();
                        }
                    }
                    else {
                        waveSound.volume = 0.1f;
                        if (!noiseSound.isPlaying)
                        {
                            noiseSound.Play();
                        }
                        themeSound.Stop();      
                    }

                }
                else
                {
                    waveSound.volume = 0.2f;
                    noiseSound.Stop();
                    vacanceSound.Stop();
                    themeSound.Stop();
                }
            }
        }

        /* 方向ボタンの表示非表示を切り替える */
        ChangeDirectionButton();

        /* アイテムを取得して表示する　*/
        DisplayItems();

        // Every refresh loads its layers anew, so sprites no longer referenced are released here.
        Resources.UnloadUnusedAssets ();
    }

    /* クリックポイントに合致するかチェックしたうえで、画面遷移をswitchで切り替える */
    public void CheckAction()
    {
    	/* アイテムを持っている場合 */
        if (itemMode == true)
        {
            /* カメラの場合 */
            if (currentItemName == "CAMERA") {
                /* 画面全体をクリックしたら、ギミック用変数を1つずつ増やす */
                if (CheckTouchPos(allPos)) {
                    // Each tap on the picture steps 0 to 1 to 2 and back to 0. Example: with only
                    // one photo taken, nowPhoto goes 0, 1, then 2 finds photoImg10 BLANK and
                    // returns to 0.
                    nowPhoto++;

                    if(nowPhoto == 2 && photoImg10 == "BLANK") {
                        nowPhoto = 0;
                    }
                    else if (nowPhoto >= 3) {
                        nowPhoto = 0;
                    }
                }
            }

            /* ボトルかつオープナーを持っている場合 */
            if (currentItemName == "BOTTLE" && CheckTouchPos(allPos)) {
                // While viewing the bottle, selecting the opener in the bar and tapping the
                // picture uses up both and opens BOTTLE_OPEN in view with the pickup sound.
                if (hotItemName == "OPENER") {
                    SetItemStatus("BOTTLE", DISPOSED, true);
                    SetItemStatus("OPENER", DISPOSED, true);
                    GotItemProcedure("BOTTLE_OPEN", true);
                    return;
                }
            }

            /* 燃料の場合 */
            if (currentItemName == "CYLINDER") {
                // The empty button acts only when something has been poured; emptying clears all
                // three counters together.
                if (CheckTouchPos(cancelFuelPos)) {

                    int sum = liquidR + liquidG + liquidB;
                    if (sum != NONE) {
                        liquidR = liquidG = liquidB = 0;
                        waterSound.Play();
                        SetScene();
                        return;
                    }
                } else if (CheckTouchPos(allPos) ) {

                    if (hotItemName == "BOTTLE_OPEN") {
                        int sum = liquidR + liquidG + liquidB;

                        // A pour is allowed while the total is at most 5, so the cylinder holds at
                        // most 6 units. Example: R2 G1 B3 already totals 6, so another pour plays
                        // the fail sound and changes nothing.
                        if (sum <= 5) {
                            liquidG++;
                            waterSound.Play();
                            SetScene();
                        }
                        else {
                            /* 警告音orゲームオーバー音 */
                            gameoverSound.Play();
                        }
                        return;
                    }
                } 
            }

            /* ボトルを持ち燃料タンクに遷移中の場合 */
            if (currentItemName == "BOTTLE_OPEN" && CheckTouchPos(allPos)) {
                // The same green pour started the other way round, viewing the opened bottle with
                // the cylinder selected; the view then switches to the cylinder without the pickup
                // sound.
                if (hotItemName == "CYLINDER") {

                    int sum = liquidR + liquidG + liquidB;
                    if (sum <= 5) {
                        liquidG++;
                        waterSound.Play();
                        GotItemProcedure("CYLINDER", false);
                    }
                    else {
                        /* 警告音orゲームオーバー音 */
                        gameoverSound.Play();
                    }
                    return;
                }
            }
        }
        else
        {
            // Outside item view a selected camera turns any tap on the picture into a photo
            // instead of acting on the scene.
            if (hotItemName == "CAMERA" && CheckTouchPos(allPos)) {
                StartCoroutine(CameraFlashAnime());
                return;
            }
        	
            /* 室内 */
            if (sceneName == "BLANK")
            {
                /* クリックポイントのチェック 方向ごとに異なる */
                if (directionName == "1N")
                {
                    // Room taps mostly set sceneName only; the shared SetScene at the end of
                    // CheckAction draws the chosen close-up.
                    if (CheckTouchPos(barrelPos))
                    {
                        sceneName = "BARREL";
                    }
                    else if (CheckTouchPos(stairsPos))
                    {
                        sceneName = "STAIRS";
                    }
                    else if (CheckTouchPos(window1NPos))
                    {
                        sceneName = "WINDOW1N";
                    }
                }
                else if (directionName == "1E")
                {
                    // The hook close-up opens only while the puzzle is unsolved; its layout is
                    // rebuilt as in Start, with nothing lifted.
                    if (CheckTouchPos(barrelEPos))
                    {
                        sceneName = "BARREL";
                    }
                    else if (CheckTouchPos(hookPos) && !hookGimmick)
                    {
                        if (hookGimmick)
                        {
                            hook1 = HAT;
                            hook2 = CASCADE;
                            hook3 = HUNTING;
                            hook4 = STRAW;
                        }
                        else
                        {
                            hook1 = STRAW;
                            hook2 = HAT;
                            hook3 = 0;
                            hook4 = 0;

                            if (GetItemStatus("CASCADE") == DISPOSED)
                            {
                                hook3 = CASCADE;
                            }

                            if (GetItemStatus("HUNTING") == DISPOSED)
                            {
                                hook4 = HUNTING;
                            }
                        }

                        hookUp = 0;
                        sceneName = "HOOK";
                    }
                    else if (CheckTouchPos(chairPos) && GetItemStatus("REDKEY") == ORIGIN)
                    {
                        // The chair opens only while the red key has not been taken.
                        sceneName = "CHAIR";
                    }
                    else if (CheckTouchPos(stairsEPos))
                    {
                        sceneName = "STAIRS";
                    }
                    else if (CheckTouchPos(door1FPos))
                    {
                        // While the door is locked its close-up opens; once unlocked the same tap
                        // goes straight outside to ENTRANCE.
                        if (door1Lock)
                        {
                            sceneName = "DOOR1F";
                        }
                        else
                        {
                            sceneName = "ENTRANCE";
                        }
                    }
                    else if (CheckTouchPos(potEPos) && birdPosition == POT)
                    {
                        // The first look at the bird's button is recorded and saved at once; it is
                        // one of the clues the third combination needs.
                        if (!lookButton)
                        {
                            lookButton = true;
                            SaveData();
                        }

                        sceneName = "BIRD_BUTTON";
                    }
                }
                else if (directionName == "1W")
                {
                    if (CheckTouchPos(doorBRPos))
                    {
                        sceneName = "DOORBR";
                    }
                    else if (CheckTouchPos(window1WPos))
                    {
                        sceneName = "WINDOW1W";
                    }
                    else if (CheckTouchPos(ezelPos) && GetItemStatus("HUNTING") == ORIGIN)
                    {
                        sceneName = "EZEL";
                    }
                    else if (CheckTouchPos(art1Pos))
                    {
                        sceneName = "ART1";
                    }
                }
                else if (directionName == "1S")
                {
                    // The sofa opens only while lock2 is set, that is, before the second drawer is
                    // opened, and each visit restarts the tapping sequence.
                    if (CheckTouchPos(sofaPos) && lock2)
                    {
                        gimmickTrigger = gimmickTrigger2 = 0;
                        sceneName = "SOFA";
                    }
                    else if (CheckTouchPos(art2Pos) && (!sofaGimmick || GetItemStatus("OPENER") == ORIGIN))
                    {
                        // The second painting opens while the sofa is unsolved or while the opener
                        // is still there.
                        sceneName = "ART2";
                    }
                    else if (CheckTouchPos(potPos) && birdPosition == POT)
                    {
                        if (!lookButton)
                        {
                            lookButton = true;
                            SaveData();
                        }

                        sceneName = "BIRD_BUTTON";
                    }
                }

                if (directionName == "2N")
                {
                    if (CheckTouchPos(LandingPos))
                    {
                        sceneName = "LANDING";
                    }
                    else if (CheckTouchPos(balconySidePos))
                    {
                        sceneName = "BALCONYSIDE";
                    }
                }
                else if (directionName == "2E")
                {

                }
                else if (directionName == "2W")
                {
                    // Once door2Open is set, any tap on the picture starts the ending; before that
                    // the door tap either flashes the locked picture or, once the machine has
                    // unlocked it, opens it fully.
                    if (door2Open)
                    {
                        if (CheckTouchPos(allPos))
                        {
                            searchSound.Play();
                            StartCoroutine(EndAnime());
                            return;
                        }
                    }
                    else
                    {
                        if (CheckTouchPos(antennaPos))
                        {
                            sceneName = "ANTENNA";
                        }
                        else if(CheckTouchPos(doorPos))
                        {
                            if (door2Lock)
                            {
                                doorLockSound.Play();
                                StartCoroutine(MomentAnime("Room/2W_LOCKED", 0.3f));
                                return;
                            }
                            else
                            {
                                door2Open = true;
                                unlock2Sound.Play();
                                SetScene();
                                return;
                            }
                        }
                     }
                }
                else if (directionName == "2S")
                {

                }

                if (directionName == "3N")
                {
                    // On 3N a tap anywhere leaves the flag view; with the binoculars selected the
                    // left flag opens it and records colorfulFlag, which the hook solution
                    // requires.
                    if (sceneLook)
                    {
                        if (CheckTouchPos(allPos))
                        {
                            sceneLook = false;
                        }
                    }
                    else if (CheckTouchPos(flag2Pos) && hotItemName == "BINO")
                    {
                        if (!colorfulFlag)
                        {
                            colorfulFlag = true;
                            SaveData();
                        }

                        sceneLook = true;
                    }
                    else if (CheckTouchPos(rockPos))
                    {
                        // The rock opens while the bottle is still there or the third drawer is
                        // still locked, and the first visit is saved as a clue.
                        if (GetItemStatus("BOTTLE") == ORIGIN || lock3)
                        {
                            if (!lookRock)
                            {
                                lookRock = true;
                                SaveData();
                            }

                            sceneName = "ROCK";
                        }
                    }
                }
                else if (directionName == "3E")
                {
                    if (CheckTouchPos(boatPos))
                    {
                        // The boat opens while the wrench is still inside or the third drawer is
                        // still locked.
                        if (GetItemStatus("WRENCH") == ORIGIN || lock3)
                        {
                            sceneName = "BOAT";
                        }
                    }

                    // Before the dig machine exists, tapping its spot with the scoop selected runs
                    // DigAnime; afterwards the machine area leads into MACHINE.
                    if (digMachine)
                    {
                        if (CheckTouchPos(machinePos))
                        {
                            sceneName = "MACHINE";
                        }
                    }
                    else if (CheckTouchPos(digMachinePos) && hotItemName == "SCOOP")
                    {
                        StartCoroutine(DigAnime());
                        return;
                    }
                }
                else if (directionName == "3W")
                {
                    if (CheckTouchPos(backwardPos))
                    {
                        sceneName = "TOHOUSE";
                    }
                }
                else if (directionName == "3S")
                {
                    if (CheckTouchPos(bucketPos))
                    {
                        sceneName = "BUCKETS";
                    }
                }
            }
            /* シーン内 */
            else
            {
                /* ラジオの場合 */
                if (sceneName == "RADIO")
                {
                    // The switch flips sceneLook; SetScene then swaps the radio overlay and the
                    // loop between noise and theme.
                    if (CheckTouchPos(switchPos))
                    {
                        if (sceneLook)
                        {
                            sceneLook = false;
                        }
                        else
                        {
                            sceneLook = true;
                        }

                        SetScene();
                        clickSound.Play();
                        return;
                    }
                }


                /* 燃料タンクによるギミックの場合 */
                if (sceneName == "MACHINE")
                {
                    // The slot does one of three things in this order: an untaken cylinder is
                    // picked up, a selected cylinder is inserted through MachineAnime, and a
                    // cylinder left after a wrong mix is taken back with all liquid poured out.
                    if (CheckTouchPos(cylinderSlotPos))
                    {
                        if (GetItemStatus("CYLINDER") == ORIGIN)
                        {
                            GotItemProcedure("CYLINDER", true);
                            return;
                        }
                        else if (hotItemName == "CYLINDER")
                        {
                            StartCoroutine(MachineAnime());
                            return;
                        }
                        else if (GetItemStatus("CYLINDER") == PLACED3)
                        {
                            liquidR = liquidG = liquidB = 0;
                            GotItemProcedure("CYLINDER", true);
                            return;
                        }
                    }
                }

                /* カベの蛇口 */
                if (sceneName == "BUCKETS")
                {
                    // The tap fills blue under the same at-most-6 limit as the other pours, then
                    // shows the cylinder.
                    if (CheckTouchPos(liquidBPos))
                    {
                        if (hotItemName == "CYLINDER")
                        {
                            int sum = liquidR + liquidG + liquidB;

                            if (sum <= 5)
                            {
                                liquidB++;
                                waterSound.Play();
                                GotItemProcedure("CYLINDER", false);
                            }
                            else
                            {
                                /* 警告音orゲームオーバー音 */
                                gameoverSound.Play();
                            }
                            return;
                        }
                    }
                }

                /* ツールボックス */
                if (sceneName == "TOOLBOX")
                {
                    // Locked, the red key selected starts ToolBoxAnime and anything else flashes
                    // the locked picture; unlocked, the wrench can be taken once.
                    if (toolBoxLock)
                    {
                        if (CheckTouchPos(toolBoxLockPos))
                        {
                            if (hotItemName == "REDKEY")
                            {
                                StartCoroutine(ToolBoxAnime());
                                return;
                            }
                            else
                            {
                                keyChainSound.Play();
                                StartCoroutine(MomentAnime("CloseUp/TOOLBOX_LOCKED", 0.3f));
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (CheckTouchPos(wrenchPos))
                        {
                            if (GetItemStatus("WRENCH") == ORIGIN)
                            {
                                GotItemProcedure("WRENCH", true);
                                return;
                            }
                        }
                    }
                }

                // Both spots push BOAT first, so the back button returns to the boat.
                if (sceneName == "BOAT") {
                    if (CheckTouchPos(toolBoxPos))
                    {
                        StockScene();
                        sceneName = "TOOLBOX";
                    }
                    else if (CheckTouchPos(boatScratchPos))
                    {
                        if (!lookBoat)
                        {
                            lookBoat = true;
                            SaveData();
                        }
                        StockScene();
                        sceneName = "BOATSCRATCH";
                    }
                }

                if (sceneName == "BOARD")
                {
                    if (CheckTouchPos(boltPos))
                    {

                        // The bolt comes out only with the wrench selected and only while the bolt
                        // is still on the board.
                        if (hotItemName == "WRENCH" && GetItemStatus("BOLT") == ORIGIN)
                        {
                            StartCoroutine(BoltAnime());
                            return;
                        }
                    }
                }

                if (sceneName == "ROCK")
                {
                    if (CheckTouchPos(bottlePos))
                    {
                        if (GetItemStatus("BOTTLE") == ORIGIN)
                        {
                            GotItemProcedure("BOTTLE", true);
                            return;
                        }
                    }
                }

                if (sceneName == "BARREL")
                {
                    /* ボルト回し */
                    if (CheckTouchPos(bulbPos))
                    {
                        // After the bolt is fitted, the dial toggles the opened view, and the
                        // first opening records wineDish. Before that, tapping with the bolt
                        // selected fits it, which disposes the bolt.
                        if (GetItemStatus("BOLT") == DISPOSED)
                        {
                            screwSound.Play();

                            if (sceneLook)
                            {
                                sceneLook = false;
                            }
                            else {
                                if (!wineDish)
                                {
                                    wineDish = true;
                                    SaveData();
                                }

                                sceneLook = true;
                            }
                            SetScene();
                            return;
                        }
                        else
                        {
                            if (hotItemName == "BOLT")
                            {
                                screwSound.Play();
                                SetItemStatus("BOLT", DISPOSED, true);
                                SaveData();

                                SetScene();
                                return;
                            }
                        }

                    }
                    else if (CheckTouchPos(winePos))
                    {
                        // Red is poured from the barrel only in the opened view and only with the
                        // cylinder selected.
                        if (sceneLook)
                        {
                            /* ワインを入れる */
                            if (hotItemName == "CYLINDER")
                            {
                                int sum = liquidR + liquidG + liquidB;

                                if (sum <= 5)
                                {
                                    liquidR++;
                                    waterSound.Play();
                                    GotItemProcedure("CYLINDER", false);
                                }
                                else
                                {
                                    /* 警告音orゲームオーバー音 */
                                    gameoverSound.Play();
                                }
                                return;
                            }
                        }

                    }
                }

                /* 椅子のシーン 赤い鍵を取得 */
                if (sceneName == "CHAIR")
                {
                    if (CheckTouchPos(redKeyPos))
                    {
                        // The red key can be taken only after the hook puzzle is solved, which is
                        // also when SetScene starts drawing it.
                        if (hookGimmick)
                        {
                            if (GetItemStatus("REDKEY") == ORIGIN)
                            {
                                GotItemProcedure("REDKEY", true);
                                return;
                            }
                        }
                    }
                }

                if (sceneName == "WINDOW1N")
                {
                    // Same zoom rule as 3N: a tap leaves the zoom, and the binoculars on the right
                    // flag open it and record redFlag.
                    if (sceneLook)
                    {
                        if (CheckTouchPos(allPos))
                        {
                            sceneLook = false;
                        }
                    }
                    else if (CheckTouchPos(flagPos) && hotItemName == "BINO")
                    {

                        if (!redFlag)
                        {
                            redFlag = true;
                            SaveData();
                        }

                        sceneLook = true;
                    }
                }

                /* 組み合わせが指定の場合 */
                if (sceneName == "HOOK" && !hookGimmick)
                {
                    // Hook rules, active only while unsolved. Placing HUNTING or CASCADE from the
                    // bar on a hook moves that hook's old item to the first empty hook in
                    // left-to-right order, then puts the new item there. With neither selected, a
                    // tap lifts a hook's item and the next tap swaps or drops it.
                    if (hotItemName == "HUNTING")
                    {
                        /* 場所１クリック時 */
                        if (CheckTouchPos(hook1Pos))
                        {
                            // Placing uses the item up, which also clears the bar selection and
                            // saves.
                            SetItemStatus("HUNTING", DISPOSED, true);

                            // Example: hooks STRAW, HAT, CASCADE, empty and HUNTING placed on hook
                            // 1 sends STRAW to hook 4, giving HUNTING, HAT, CASCADE, STRAW. An
                            // empty hook matches no case, so nothing moves.
                            switch (hook1)
                            {
                                case HAT:
                                    if (hook2 == 0)
                                    {
                                        hook2 = HAT;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = HAT;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = HAT;
                                    }
                                    break;
                                case STRAW:
                                    if (hook2 == 0)
                                    {
                                        hook2 = STRAW;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = STRAW;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = STRAW;
                                    }
                                    break;
                                case CASCADE:
                                    if (hook2 == 0)
                                    {
                                        hook2 = CASCADE;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = CASCADE;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = CASCADE;
                                    }
                                    break;
                            }

                            // The placed item takes the hook and any lift is cancelled before the
                            // redraw.
                            hook1 = HUNTING;
                            hookUp = 0;
                            moveSound.Play();
                            SetScene();
                            SaveData();
                            return;
                        }
                        /* 場所２クリック時 */
                        if (CheckTouchPos(hook2Pos))
                        {
                            SetItemStatus("HUNTING", DISPOSED, true);

                            switch (hook2)
                            {
                                case HAT:
                                    if (hook1 == 0)
                                    {
                                        hook1 = HAT;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = HAT;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = HAT;
                                    }
                                    break;
                                case STRAW:
                                    if (hook1 == 0)
                                    {
                                        hook1 = STRAW;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = STRAW;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = STRAW;
                                    }
                                    break;
                                case CASCADE:
                                    if (hook1 == 0)
                                    {
                                        hook1 = CASCADE;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = CASCADE;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = CASCADE;
                                    }
                                    break;
                            }

                            hook2 = HUNTING;
                            hookUp = 0;
                            moveSound.Play();
                            SetScene();
                            SaveData();
                            return;
                        }
                        /* 場所３クリック時 */
                        if (CheckTouchPos(hook3Pos))
                        {
                            SetItemStatus("HUNTING", DISPOSED, true);

                            switch (hook3)
                            {
                                case HAT:
                                    if (hook1 == 0)
                                    {
                                        hook1 = HAT;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = HAT;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = HAT;
                                    }
                                    break;
                                case STRAW:
                                    if (hook1 == 0)
                                    {
                                        hook1 = STRAW;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = STRAW;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = STRAW;
                                    }
                                    break;
                                case CASCADE:
                                    if (hook1 == 0)
                                    {
                                        hook1 = CASCADE;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = CASCADE;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = CASCADE;
                                    }
                                    break;
                            }

                            hook3 = HUNTING;
                            hookUp = 0;
                            moveSound.Play();
                            SetScene();

                            // Among placements only HUNTING on hook 3 and CASCADE on hook 2 test
                            // for the solution, since those are their spots in the solved order
                            // HAT, CASCADE, HUNTING, STRAW; colorfulFlag must also be set.
                            if (hook1 == HAT && hook2 == CASCADE && hook3 == HUNTING && hook4 == STRAW && colorfulFlag)
                            {
                                StartCoroutine(KeyDropAnime());
                            }

                            SaveData();
                            return;
                        }
                        /* 場所４クリック時 */
                        if (CheckTouchPos(hook4Pos))
                        {
                            SetItemStatus("HUNTING", DISPOSED, true);

                            switch (hook4)
                            {
                                case HAT:
                                    if (hook1 == 0)
                                    {
                                        hook1 = HAT;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = HAT;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = HAT;
                                    }
                                    break;
                                case STRAW:
                                    if (hook1 == 0)
                                    {
                                        hook1 = STRAW;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = STRAW;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = STRAW;
                                    }
                                    break;
                                case CASCADE:
                                    if (hook1 == 0)
                                    {
                                        hook1 = CASCADE;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = CASCADE;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = CASCADE;
                                    }
                                    break;
                            }

                            hook4 = HUNTING;
                            hookUp = 0;
                            moveSound.Play();
                            SetScene();

                            SaveData();
                            return;
                        }
                    }
                    else if (hotItemName == "CASCADE")
                    {
                        /* 場所１クリック時 */
                        if (CheckTouchPos(hook1Pos))
                        {
                            SetItemStatus("CASCADE", DISPOSED, true);

                            switch (hook1)
                            {
                                case HAT:
                                    if (hook2 == 0)
                                    {
                                        hook2 = HAT;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = HAT;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = HAT;
                                    }
                                    break;
                                case STRAW:
                                    if (hook2 == 0)
                                    {
                                        hook2 = STRAW;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = STRAW;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = STRAW;
                                    }
                                    break;
                                case HUNTING:
                                    if (hook2 == 0)
                                    {
                                        hook2 = HUNTING;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = HUNTING;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = HUNTING;
                                    }
                                    break;
                            }

                            hook1 = CASCADE;
                            hookUp = 0;
                            moveSound.Play();
                            SetScene();
                            SaveData();
                            return;
                        }
                        /* 場所２クリック時 */
                        if (CheckTouchPos(hook2Pos))
                        {
                            SetItemStatus("CASCADE", DISPOSED, true);

                            switch (hook2)
                            {
                                case HAT:
                                    if (hook1 == 0)
                                    {
                                        hook1 = HAT;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = HAT;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = HAT;
                                    }
                                    break;
                                case STRAW:
                                    if (hook1 == 0)
                                    {
                                        hook1 = STRAW;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = STRAW;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = STRAW;
                                    }
                                    break;
                                case HUNTING:
                                    if (hook1 == 0)
                                    {
                                        hook1 = HUNTING;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = HUNTING;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = HUNTING;
                                    }
                                    break;
                            }

                            hook2 = CASCADE;
                            hookUp = 0;
                            moveSound.Play();
                            SetScene();

                            if (hook1 == HAT && hook2 == CASCADE && hook3 == HUNTING && hook4 == STRAW && colorfulFlag)
                            {
                                StartCoroutine(KeyDropAnime());
                            }

                            SaveData();
                            return;
                        }
                        /* 場所３クリック時 */
                        if (CheckTouchPos(hook3Pos))
                        {
                            SetItemStatus("CASCADE", DISPOSED, true);

                            switch (hook3)
                            {
                                case HAT:
                                    if (hook1 == 0)
                                    {
                                        hook1 = HAT;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = HAT;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = HAT;
                                    }
                                    break;
                                case STRAW:
                                    if (hook1 == 0)
                                    {
                                        hook1 = STRAW;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = STRAW;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = STRAW;
                                    }
                                    break;
                                case HUNTING:
                                    if (hook1 == 0)
                                    {
                                        hook1 = HUNTING;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = HUNTING;
                                    }
                                    else if (hook4 == 0)
                                    {
                                        hook4 = HUNTING;
                                    }
                                    break;
                            }

                            hook3 = CASCADE;
                            hookUp = 0;
                            moveSound.Play();
                            SetScene();
                            SaveData();
                            return;
                        }
                        /* 場所４クリック時 */
                        if (CheckTouchPos(hook4Pos))
                        {
                            SetItemStatus("CASCADE", DISPOSED, true);

                            switch (hook4)
                            {
                                case HAT:
                                    if (hook1 == 0)
                                    {
                                        hook1 = HAT;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = HAT;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = HAT;
                                    }
                                    break;
                                case STRAW:
                                    if (hook1 == 0)
                                    {
                                        hook1 = STRAW;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = STRAW;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = STRAW;
                                    }
                                    break;
                                case HUNTING:
                                    if (hook1 == 0)
                                    {
                                        hook1 = HUNTING;
                                    }
                                    else if (hook2 == 0)
                                    {
                                        hook2 = HUNTING;
                                    }
                                    else if (hook3 == 0)
                                    {
                                        hook3 = HUNTING;
                                    }
                                    break;
                            }

                            hook4 = CASCADE;
                            hookUp = 0;
                            moveSound.Play();
                            SetScene();
                            SaveData();
                            return;
                        }
                    }
                    else
                    {
                        // Lifting copies the tapped hook's value into hookUp; an empty hook cannot
                        // be lifted.
                        if (hookUp == 0)
                        {
                            /* 場所１クリック時 */
                            if (CheckTouchPos(hook1Pos))
                            {
                                if (hook1 != 0)
                                {
                                    hookUp = hook1;
                                    moveSound.Play();
                                    SetScene();

                                    // The solution test also runs on lift, so a layout that is
                                    // already correct triggers as soon as any hook is tapped.
                                    if (hook1 == HAT && hook2 == CASCADE && hook3 == HUNTING && hook4 == STRAW && colorfulFlag)
                                    {
                                        StartCoroutine(KeyDropAnime());
                                    }

                                    return;
                                }
                            }
                            /* 場所２クリック時 */
                            if (CheckTouchPos(hook2Pos))
                            {
                                if (hook2 != 0)
                                {
                                    hookUp = hook2;
                                    moveSound.Play();
                                    SetScene();

                                    if (hook1 == HAT && hook2 == CASCADE && hook3 == HUNTING && hook4 == STRAW && colorfulFlag)
                                    {
                                        StartCoroutine(KeyDropAnime());
                                    }

                                    return;
                                }
                            }
                            /* 場所３クリック時 */
                            if (CheckTouchPos(hook3Pos))
                            {
                                if (hook3 != 0)
                                {
                                    hookUp = hook3;
                                    moveSound.Play();
                                    SetScene();
                                    
                                    if (hook1 == HAT && hook2 == CASCADE && hook3 == HUNTING && hook4 == STRAW && colorfulFlag)
                                    {
                                        StartCoroutine(KeyDropAnime());
                                    }

                                    return;
                                }
                            }
                            /* 場所４クリック時 */
                            if (CheckTouchPos(hook4Pos))
                            {
                                if (hook4 != 0)
                                {
                                    hookUp = hook4;
                                    moveSound.Play();
                                    SetScene();

                                    if (hook1 == HAT && hook2 == CASCADE && hook3 == HUNTING && hook4 == STRAW && colorfulFlag)
                                    {
                                        StartCoroutine(KeyDropAnime());
                                    }

                                    return;
                                }
                            }
                        }
                        else
                        {
                            /* 場所１クリック時 */
                            if (CheckTouchPos(hook1Pos))
                            {
                                // Drop on hook 1: whichever other hook holds the lifted value gets
                                // hook 1's old value, then hook 1 takes the lifted value. Example:
                                // HAT lifted from hook 2 onto STRAW on hook 1 swaps them; dropping
                                // on the hook it came from changes nothing; dropping on an empty
                                // hook moves the item and empties its old hook.
                                if (hook2 == hookUp)
                                {
                                    hook2 = hook1;
                                }
                                else if (hook3 == hookUp)
                                {
                                    hook3 = hook1;
                                }
                                else if (hook4 == hookUp)
                                {
                                    hook4 = hook1;
                                }

                                hook1 = hookUp;

                                hookUp = 0;
                                moveSound.Play();
                                SetScene();

                                if (hook1 == HAT && hook2 == CASCADE && hook3 == HUNTING && hook4 == STRAW && colorfulFlag)
                                {
                                    StartCoroutine(KeyDropAnime());
                                }

                                return;
                            }
                            /* 場所２クリック時 */
                            if (CheckTouchPos(hook2Pos))
                            {
                                // Same swap as hook 1, with hook 2 as the target.
                                if (hook1 == hookUp)
                                {
                                    hook1 = hook2;
                                }
                                else if (hook3 == hookUp)
                                {
                                    hook3 = hook2;
                                }
                                else if (hook4 == hookUp)
                                {
                                    hook4 = hook2;
                                }

                                hook2 = hookUp;

                                hookUp = 0;
                                moveSound.Play();
                                SetScene();

                                if (hook1 == HAT && hook2 == CASCADE && hook3 == HUNTING && hook4 == STRAW && colorfulFlag)
                                {
                                    StartCoroutine(KeyDropAnime());
                                }

                                return;
                            }
                            /* 場所３クリック時 */
                            if (CheckTouchPos(hook3Pos))
                            {
                                if (hook1 == hookUp)
                                {
                                    hook1 = hook3;
                                }
                                else if (hook2 == hookUp)
                                {
                                    hook2 = hook3;
                                }
                                else if (hook4 == hookUp)
                                {
                                    hook4 = hook3;
                                }

                                hook3 = hookUp;

                                hookUp = 0;
                                moveSound.Play();
                                SetScene();

                                if (hook1 == HAT && hook2 == CASCADE && hook3 == HUNTING && hook4 == STRAW && colorfulFlag)
                                {
                                    StartCoroutine(KeyDropAnime());
                                }

                                return;
                            }
                            /* 場所４クリック時 */
                            if (CheckTouchPos(hook4Pos))
                            {
                                if (hook1 == hookUp)
                                {
                                    hook1 = hook4;
                                }
                                else if (hook2 == hookUp)
                                {
                                    hook2 = hook4;
                                }
                                else if (hook3 == hookUp)
                                {
                                    hook3 = hook4;
                                }

                                hook4 = hookUp;

                                hookUp = 0;
                                moveSound.Play();
                                SetScene();

                                if (hook1 == HAT && hook2 == CASCADE && hook3 == HUNTING && hook4 == STRAW && colorfulFlag)
                                {
                                    StartCoroutine(KeyDropAnime());
                                }

                                return;
                            }
                        }
                    }
                }

                // Each open drawer gives its item once, then the tap does nothing.
                if (sceneName == "CABINETOPEN1")
                {
                    if (CheckTouchPos(cabinetGetPos))
                    {
                        if (GetItemStatus("BINO") == ORIGIN)
                        {
                            GotItemProcedure("BINO", true);
                            return;
                        }                        
                    }
                }
                if (sceneName == "CABINETOPEN2")
                {
                    if (CheckTouchPos(cabinetGetPos))
                    {
                        if (GetItemStatus("STICK") == ORIGIN)
                        {
                            GotItemProcedure("STICK", true);
                            return;
                        }
                    }
                }
                if (sceneName == "CABINETOPEN3")
                {
                    if (CheckTouchPos(cabinetGetPos))
                    {
                        if (GetItemStatus("SCOOP") == ORIGIN)
                        {
                            GotItemProcedure("SCOOP", true);
                            return;
                        }
                    }
                }

                if (sceneName == "CABINETLOCK1")
                {
                    // Each button steps its digit 0 to 9 and wraps to 0; the test runs after every
                    // press, so the drawer opens the moment the dials read 2, 8, 5.
                    if (CheckTouchPos(button1Pos))
                    {
                        clickSound.Play();
                        num1++;
                        if (num1 > 9)
                        {
                            num1 = 0;
                        }

                        SetScene();
                        if (num1 == 2 && num2 == 8 && num3 == 5)
                        {
                            StartCoroutine(Cabinet1Anime());
                        }

                        return;
                    }

                    if (CheckTouchPos(button2Pos))
                    {
                        clickSound.Play();
                        num2++;
                        if (num2 > 9)
                        {
                            num2 = 0;
                        }

                        SetScene();
                        if (num1 == 2 && num2 == 8 && num3 == 5)
                        {
                            StartCoroutine(Cabinet1Anime());
                        }

                        return;
                    }

                    if (CheckTouchPos(button3Pos))
                    {
                        clickSound.Play();
                        num3++;
                        if (num3 > 9)
                        {
                            num3 = 0;
                        }

                        SetScene();
                        if (num1 == 2 && num2 == 8 && num3 == 5)
                        {
                            StartCoroutine(Cabinet1Anime());
                        }

                        return;
                    }
                }

                if (sceneName == "CABINETLOCK2")
                {
                    if (CheckTouchPos(button1Pos))
                    {
                        clickSound.Play();
                        num1++;
                        if (num1 > 9)
                        {
                            num1 = 0;
                        }

                        SetScene();
                        // The second drawer also needs the coffee, easel and red flag clues seen
                        // and the sofa solved; with the right digits but a missing condition
                        // nothing happens until a later press.
                        if (num1 == 7 && num2 == 6 && num3 == 5 && lookCoffee && lookEzel && redFlag && sofaGimmick)
                        {
                            StartCoroutine(Cabinet2Anime());
                        }

                        return;
                    }

                    if (CheckTouchPos(button2Pos))
                    {
                        clickSound.Play();
                        num2++;
                        if (num2 > 9)
                        {
                            num2 = 0;
                        }

                        SetScene();
                        if (num1 == 7 && num2 == 6 && num3 == 5 && lookCoffee && lookEzel && redFlag && sofaGimmick)
                        {
                            StartCoroutine(Cabinet2Anime());
                        }

                        return;
                    }

                    if (CheckTouchPos(button3Pos))
                    {
                        clickSound.Play();
                        num3++;
                        if (num3 > 9)
                        {
                            num3 = 0;
                        }

                        SetScene();
                        if (num1 == 7 && num2 == 6 && num3 == 5 && lookCoffee && lookEzel && redFlag && sofaGimmick)
                        {
                            StartCoroutine(Cabinet2Anime());
                        }

                        return;
                    }
                }

                if (sceneName == "CABINETLOCK3")
                {
                    if (CheckTouchPos(button1Pos))
                    {
                        clickSound.Play();
                        num1++;
                        if (num1 > 9)
                        {
                            num1 = 0;
                        }

                        SetScene();
                        // The third drawer needs the boat, button and rock clues seen as well as
                        // the digits.
                        if (num1 == 2 && num2 == 9 && num3 == 1 && lookBoat && lookButton && lookRock)
                        {
                            StartCoroutine(Cabinet3Anime());
                        }

                        return;
                    }

                    if (CheckTouchPos(button2Pos))
                    {
                        clickSound.Play();
                        num2++;
                        if (num2 > 9)
                        {
                            num2 = 0;
                        }

                        SetScene();
                        if (num1 == 2 && num2 == 9 && num3 == 1 && lookBoat && lookButton && lookRock)
                        {
                            StartCoroutine(Cabinet3Anime());
                        }

                        return;
                    }

                    if (CheckTouchPos(button3Pos))
                    {
                        clickSound.Play();
                        num3++;
                        if (num3 > 9)
                        {
                            num3 = 0;
                        }

                        SetScene();
                        if (num1 == 2 && num2 == 9 && num3 == 1 && lookBoat && lookButton && lookRock)
                        {
                            StartCoroutine(Cabinet3Anime());
                        }

                        return;
                    }
                }

                /* 階段に出た後 */
                if (sceneName == "STAIRS")
                {
                    // Climbing the stairs enters room 2S with the quick fade.
                    if (CheckTouchPos(stairsUpPos))
                    {
                        fadeFlag = true;
                        sceneName = "BLANK";
                        directionName = "2S";
                    }
                }

                /* 青キーをゲットする */
                if (sceneName == "BALCONY")
                {
                    // The blue key can be reached only with the stick selected, which is used up
                    // in the process.
                    if (CheckTouchPos(blueKeyPos))
                    {
                        if (hotItemName == "STICK")
                        {
                            if (GetItemStatus("BLUEKEY") == ORIGIN)
                            {
                                SetItemStatus("STICK", DISPOSED, true);
                                GotItemProcedure("BLUEKEY", true);
                                return;
                            }
                        }
                    }
                }

                /* 塀を跨いでバルコニーに行く */
                if (sceneName == "BALCONYSIDE")
                {

                    if (CheckTouchPos(balconyPos))
                    {
                        sceneName = "BALCONY";
                    }
                }

                if (sceneName == "LANDING")
                {
                    // Same zoom rule again: the binoculars on the far spot open the view and
                    // record lookEzel, a clue for the second drawer.
                    if (sceneLook)
                    {
                        if (CheckTouchPos(allPos))
                        {
                            sceneLook = false;
                        }
                    }
                    else if (CheckTouchPos(binoEzelPos) && hotItemName == "BINO")
                    {
                        if (!lookEzel)
                        {
                            lookEzel = true;
                            SaveData();
                        }

                        sceneLook = true;
                    }
                    else if (CheckTouchPos(stairsDownPos))
                    {
                        fadeFlag = true;
                        sceneName = "BLANK";
                        directionName = "1W";
                    }
                }

                if (sceneName == "DOOR1F")
                {
                    /* ドアのクリック時 */
                    if (CheckTouchPos(doorPos))
                    {
                        // With the blue key selected the door opens through DoorOpenAnime;
                        // anything else flashes the locked picture.
                        if (door1Lock)
                        {
                            if (hotItemName == "BLUEKEY")
                            {
                                StartCoroutine(DoorOpenAnime());
                                return;
                            }
                            else
                            {
                                StartCoroutine(MomentAnime("CloseUp/DOOR1F_LOCKED", 0.3f));
                                doorLockSound.Play();
                                return;
                            }
                        }
                    }
                }

                if (sceneName == "DOORBR")
                {                    
                    /* ドアのクリック時 */
                    if (CheckTouchPos(doorPos))
                    {
                        // This door only ever shows its locked picture while bathroomLock is set.
                        if (bathroomLock)
                        {
                            StartCoroutine(MomentAnime("CloseUp/DOORBR_LOCKED", 0.3f));
                            doorLockSound.Play();
                            return;
                        }
                    }
                }

                /* ソファをクリックした後 */
                if (sceneName == "SOFA")
                {
                    /* すでにギミックが戻っている場合 */
                    if (sofaGimmick)
                    {
                        // After the puzzle, each half toggles its own view and closes the other,
                        // so at most one of sceneLook and sceneLook2 is on.
                        if (CheckTouchPos(sofaLPos))
                        {
                            if(sceneLook) {
                                sceneLook = false;
                            } else {
                                sceneLook = true;
                                sceneLook2 = false;
                            }
                            moveSound.Play();
                            SetScene();
                            return;
                        }
                        else
                        {
                            if (CheckTouchPos(sofaRPos))
                            {
                                if(sceneLook2) {
                                    sceneLook2 = false;
                                } else {
                                    sceneLook2 = true;
                                    sceneLook = false;
                                }
                                moveSound.Play();
                                SetScene();
                                return;
                            }
                        }
                    }
                    /* ギミック作動前 */
                    else
                    {
                        if (CheckTouchPos(sofaLPos))
                        {
                            moveSound.Play();

                            // The solving order is left, right, right, left, right, left, right:
                            // gimmickTrigger goes 1, 2, 3, 4, 5, 6 and the last right tap solves.
                            // A wrong left tap restarts at 1; a wrong right tap leaves the count
                            // where it was.
                            if (gimmickTrigger == 0 || gimmickTrigger == 1)
                            {
                                gimmickTrigger = 1;
                            }
                            else if (gimmickTrigger == 3)
                            {
                                gimmickTrigger = 4;
                            }
                            else if (gimmickTrigger == 5)
                            {
                                gimmickTrigger = 6;
                            }
                            else
                            {
                                gimmickTrigger = 1;
                            }

                            StartCoroutine(MomentAnime("CloseUp/SOFA_L", 0.3f));
                            return;
                        }
                        else if (CheckTouchPos(sofaRPos))
                        {
                            moveSound.Play();

                            if (gimmickTrigger == 1)
                            {
                                gimmickTrigger = 2;
                            }
                            else if (gimmickTrigger == 2)
                            {
                                gimmickTrigger = 3;
                            }
                            else if (gimmickTrigger == 4)
                            {
                                gimmickTrigger = 5;
                            }
                            else if (gimmickTrigger == 6)
                            {
                                // Solving shows the right half's number picture at once and saves.
                                gimmickTrigger = 0;
                                sofaGimmick = true;
                                sceneLook2 = true;
                                SetScene();
                                SaveData();
                                return;
                            }

                            StartCoroutine(MomentAnime("CloseUp/SOFA_R", 0.3f));
                            return;
                        }
                    }

                    /* ギミックの正誤に拘らずコーヒーのクリック判定は行う */
                    if (CheckTouchPos(coffeePos))
                    {
                        // The coffee is checked in either state, but only when no earlier branch
                        // returned; its first look is saved as a clue for the second drawer.
                        StockScene();
                        if (!lookCoffee)
                        {
                            lookCoffee = true;
                            SaveData();
                        }

                        sceneName = "COFFEE";
                    }
                }

                /* キャビネットを開く/施錠中なのかを判定する */
                if (sceneName == "CABINET")
                {
                    /* キャビネットの施錠状態により切替わる */
                    if (CheckTouchPos(lock1Pos))
                    {
                        // Each drawer row pushes CABINET so back returns to it; a locked row opens
                        // its dial, an open row its contents.
                        StockScene();
                        if (lock1)
                        {
                            doorLockSound.Play();
                            sceneName = "CABINETLOCK1";
                        }
                        else
                        {
                            drawerSound.Play();
                            sceneName = "CABINETOPEN1";
                            SetScene();
                            return;
                        }
                    }
                    else if (CheckTouchPos(lock2Pos))
                    {
                        StockScene();
                        if (lock2)
                        {
                            doorLockSound.Play();
                            sceneName = "CABINETLOCK2";
                        }
                        else
                        {
                            drawerSound.Play();
                            sceneName = "CABINETOPEN2";
                            SetScene();
                        }
                    }
                    else if (CheckTouchPos(lock3Pos))
                    {
                        StockScene();
                        if (lock3)
                        {
                            doorLockSound.Play();
                            sceneName = "CABINETLOCK3";
                        }
                        else
                        {
                            drawerSound.Play();
                            sceneName = "CABINETOPEN3";
                            SetScene();
                        }
                    }
                }

                if (sceneName == "ART1")
                {
                    if (CheckTouchPos(cameraPos))
                    {
                        if (GetItemStatus("CAMERA") == ORIGIN)
                        {
                            GotItemProcedure("CAMERA", true);
                            return;
                        }
                    }
                    else if (CheckTouchPos(radioPos))
                    {
                        StockScene();
                        sceneName = "RADIO";
                    }
                    else if (CheckTouchPos(cabinetPos) && GetItemStatus("SCOOP") == ORIGIN)
                    {
                        // The cabinet opens from the painting only while the scoop is still in it.
                        StockScene();
                        sceneName = "CABINET";
                    }

                }

                if (sceneName == "ART2")
                {
                    if (CheckTouchPos(openerPos) && GetItemStatus("OPENER") == ORIGIN)
                    {
                        GotItemProcedure("OPENER", true);
                        return;
                    }
                }

                if (sceneName == "EZEL") {

                    // The hunting item can be taken only once the bird has left the easel for the
                    // pot or beyond.
                    if (CheckTouchPos(huntingPos))
                    {
                        if(GetItemStatus("HUNTING") == ORIGIN)
                        {
                            if (birdPosition >= POT)
                            {
                                GotItemProcedure("HUNTING", true);
                                return;
                            }
                        }
                    }
                }

                if (sceneName == "ENTRANCE")
                {
                    // Walking forward reaches room 3E with the quick fade.
                    if (CheckTouchPos(forwardPos))
                    {
                        fadeFlag = true;
                        directionName = "3E";
                        sceneName = "BLANK";
                    }
                }

                if (sceneName == "TOHOUSE")
                {
                    // Open, the close button shuts it and the doorway leads into room 1W; closed,
                    // the open button opens it and the cascade can be picked up.
                    if (door1Open)
                    {
                        if (CheckTouchPos(entClosePos))
                        {
                            unlock2Sound.Play();
                            door1Open = false;
                            SetScene();
                            return;
                        }
                        else
                        {
                            if (CheckTouchPos(entDoorPos))
                            {
                                fadeFlag = true;
                                directionName = "1W";
                                sceneName = "BLANK";
                            }
                        }
                    }
                    else
                    {
                        if (CheckTouchPos(entOpenPos))
                        {
                            unlock2Sound.Play();
                            door1Open = true;
                            SetScene();
                            return;
                        }
                        else
                        {
                            if (CheckTouchPos(cascadePos))
                            {
                                if (GetItemStatus("CASCADE") == ORIGIN)
                                {
                                    GotItemProcedure("CASCADE", true);
                                    return;
                                }
                            }
                        }
                    }

                    // The board opens only while the bolt is still on it, and pushes TOHOUSE for
                    // the way back.
                    if (CheckTouchPos(boardPos))
                    {
                        if (GetItemStatus("BOLT") == ORIGIN)
                        {
                            StockScene();
                            sceneName = "BOARD";
                        }
                    }
                }
            }

        }

        // Any picture tap that reached this point plays the search click, and the final SetScene
        // draws whatever the branches chose.
        if (CheckTouchPos(allPos))
        {
            searchSound.Play();
        }

        SetScene();
    }

	/* カメラのフラッシュ演出/写真撮影 */
	private IEnumerator CameraFlashAnime()
	{
        // The white mask starts opaque and fades over 0.5 seconds with input blocked; the photo is
        // stored only after the fade ends.
        disabledUI = true;
        cameraSound.Play();
	    time = fadetime = 0.5f;
        fadingAlpha = 1f;
        fadingSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
        fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);

        while (fadingAlpha >= 0f)
        {
            time -= Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
            fadingAlpha = time / fadetime;
            fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
        }
        disabledUI = false;

        // The newest photo moves into the older slots, dropping the older one, then the current
        // layer paths, already prefixed, become the newest. Overlay 9 is not kept, since the
        // viewer draws the frame there.
        photoImg10 = photoImg0;
        photoImg11 = photoImg1;
        photoImg12 = photoImg2;
        photoImg13 = photoImg3;
        photoImg14 = photoImg4;
        photoImg15 = photoImg5;
        photoImg16 = photoImg6;
        photoImg17 = photoImg7;
        photoImg18 = photoImg8;

        photoImg0 = baseStr;
        photoImg1 = ol1Str;
        photoImg2 = ol2Str;
        photoImg3 = ol3Str;
        photoImg4 = ol4Str;
        photoImg5 = ol5Str;
        photoImg6 = ol6Str;
        photoImg7 = ol7Str;
        photoImg8 = ol8Str;

        // Clearing the selection stops the next picture tap from taking another photo.
        ClearSelectedItemBox();

        SavePhotoData();
        SetScene();
    }

	/* フックの組み合わせが正解した時に鍵が落ちる演出 */
    private IEnumerator KeyDropAnime()
    {
        // Shows the key falling frame by frame on overlay 1, about 0.02 seconds per frame, then
        // marks the puzzle solved.
        disabledUI = true;

        yield return new WaitForSeconds(0.5f);
        
        pingpongSound.Play();

        yield return new WaitForSeconds(1f);
        
        SetSceneImage("CloseUp/HOOK_KEY0", 1);
        
        yield return new WaitForSeconds(0.02f);

        SetSceneImage("CloseUp/HOOK_KEY1", 1);
       
        yield return new WaitForSeconds(0.02f);
        
        SetSceneImage("CloseUp/HOOK_KEY2", 1);
        
        yield return new WaitForSeconds(0.02f);
        
        SetSceneImage("CloseUp/HOOK_KEY3", 1);
        
        yield return new WaitForSeconds(0.02f);
        
        SetSceneImage("CloseUp/HOOK_KEY4", 1);
        
        yield return new WaitForSeconds(0.02f);
        
        SetSceneImage("CloseUp/HOOK_KEY5", 1);
        
        yield return new WaitForSeconds(0.02f);
        
        SetSceneImage("CloseUp/HOOK_KEY6", 1);
        
        yield return new WaitForSeconds(0.02f);
        
        SetSceneImage("CloseUp/HOOK_KEY7", 1);
        
        yield return new WaitForSeconds(0.02f);
        
        // The last frame puts the plain hook picture back on overlay 1 before the drop sound.
        SetSceneImage("CloseUp/HOOK", 1);
        
        dropSound.Play();

        yield return new WaitForSeconds(0.5f);
        
        disabledUI = false;

        // With hookGimmick set, the next SetScene shows the key on the chair and CheckAction no
        // longer opens the hook close-up; the binoculars are used up.
        hookGimmick = true;
        SetItemStatus("BINO", DISPOSED, true);
        SetScene();
        SaveData();
    }

	/* 燃料タンクを機械にセットする演出 */
    private IEnumerator MachineAnime()
    {
        // The cylinder passes PLACED1 and PLACED2 with a redraw after each, so the machine picture
        // changes during the wait.
        disabledUI = true;

        SetItemStatus("CYLINDER", PLACED1, true);
        
        dropSound.Play();
        
        SetScene();
        
        yield return new WaitForSeconds(1f);
        
        airlockSound.Play();
        
        SetItemStatus("CYLINDER", PLACED2, true);
        
        SetScene();
        
        yield return new WaitForSeconds(1.5f);
        
        // Only 2 red, 1 green and 3 blue units pass. Any other mix leaves the cylinder as PLACED3
        // with its levels shown, and taking it back empties it.
        if (liquidR == 2 && liquidG ==1 && liquidB == 3) {
            // MachineAnimeCorrect keeps input blocked through its own sequence, which is why
            // disabledUI is cleared only in the other branch.
            StartCoroutine(MachineAnimeCorrect());
        }
        else {
            disabledUI = false;
        
            dropSound.Play();
        
            SetItemStatus("CYLINDER", PLACED3, true);
        
            SetScene();
            SaveData();
        }
    }

    // 条件を満たしたときに外につながるという演出
    private IEnumerator MachineAnimeCorrect() {

        // The cylinder and the opened bottle are used up; setting machineGimmick switches the
        // loops on the next SetScene.
        SetItemStatus("CYLINDER", DISPOSED, true);
        SetItemStatus("BOTTLE_OPEN", DISPOSED, true);

        machineGimmick = true;
        bootSound.Play();

        /* 画像をセットする */
        SetScene();

        yield return new WaitForSeconds(2f);


        // nowMachine makes the next SetScene fade into DOOR2F, where FadeIn leaves input blocked;
        // this routine re-enables it after the door unlocks and the view returns to MACHINE.
        nowMachine = true;
        sceneName = "DOOR2F";
        noiseSound.volume = 1f;

        /* 画像をセットする */
        SetScene();

        yield return new WaitForSeconds(4f);

        // Unlocking the second door here is what lets the 2W door tap open it later.
        door2Lock = false;
        unlock2Sound.Play();

        SetScene();
        yield return new WaitForSeconds(2f);      

        disabledUI = false;

        sceneName = "MACHINE";
        SetScene();
        SaveData();
    }

	/* 青い鍵でドアを開ける演出 */
    private IEnumerator DoorOpenAnime()
    {
        // Input stays blocked for the 1.5 seconds of sound; then the door is unlocked and open,
        // the key is used up and the view returns to the room.
        disabledUI = true;

        yield return new WaitForSeconds(0.5f);
        
        unlockSound.Play();

        yield return new WaitForSeconds(1f);
        
        disabledUI = false;
        
        unlock2Sound.Play();
        door1Lock = false;
        door1Open = true;
        SetItemStatus("BLUEKEY", DISPOSED, true);
        sceneName = "BLANK";
        SetScene();
        SaveData();
    }

    /* 穴掘り機械の演出 */
    private IEnumerator DigAnime()
    {
        // digMachine and nowDig are set before the first SetScene, so it draws the machine behind
        // a fade that holds 1 second and lasts 2; the scoop is used up after the 3 second wait.
        disabledUI = true;
        digMachine = true;
        nowDig = true;
    	SetScene();
        digSound.Play();

        vacanceSound.Stop();

        yield return new WaitForSeconds(3f);
        
        disabledUI = false;

        SetItemStatus("SCOOP", DISPOSED, true);

        SetScene();
        SaveData();
    }

	/* レンチでボルトを外す演出 */
    private IEnumerator BoltAnime()
    {
        // The wrench is used up and the bolt goes into the bar and opens in item view through
        // GotItemProcedure.
        disabledUI = true;

        screwSound.Play();

        yield return new WaitForSeconds(1f);

        disabledUI = false;

        SetItemStatus("WRENCH",DISPOSED, true);

        GotItemProcedure("BOLT", true);
        SetScene();
        SaveData();
    }

	/* 赤い鍵でツールボックスを開ける演出 */
    private IEnumerator ToolBoxAnime()
    {
        // After the unlock sound the toolbox is unlocked and the red key used up; the same
        // close-up then shows the open box.
        disabledUI = true;

        yield return new WaitForSeconds(0.5f);
        
        unlockSound.Play();

        yield return new WaitForSeconds(1f);
        
        disabledUI = false;

        keyChainSound.Play();
        toolBoxLock = false;
        
        SetItemStatus("REDKEY", DISPOSED, true);
        SetScene();
        SaveData();
    }

    /* 鍵を開ける準備をして、シーン切替をおこなう */
    private IEnumerator Cabinet1Anime()
    {
        // Opening a drawer also moves the bird one step: the first drawer to the easel, the second
        // to the pot, the third out of sight. These positions gate later items and pictures.
        disabledUI = true;

        yield return new WaitForSeconds(0.5f);
        
        unlockSound.Play();

        yield return new WaitForSeconds(1f);
        
        disabledUI = false;

        drawerSound.Play();
        lock1 = false;
        birdPosition = EZEL;
        sceneName = "CABINETOPEN1";
        SetScene();
        SaveData();
    }

    /* 鍵を開ける準備をして、シーン切替をおこなう */
    private IEnumerator Cabinet2Anime()
    {
        // The second drawer sends the bird to the pot, which shows the button on 1E and 1S and
        // frees the hunting item.
        disabledUI = true;

        yield return new WaitForSeconds(0.5f);
        
        unlockSound.Play();

        yield return new WaitForSeconds(1f);
        
        disabledUI = false;

        drawerSound.Play();
        lock2 = false;
        birdPosition = POT;
        sceneName = "CABINETOPEN2";
        SetScene();
        SaveData();
    }

    /* 鍵を開ける準備をして、シーン切替をおこなう */
    private IEnumerator Cabinet3Anime()
    {
        // The third drawer sends the bird out of sight; birdPosition >= POT tests still treat this
        // as past the pot.
        disabledUI = true;

        yield return new WaitForSeconds(0.5f);
        
        unlockSound.Play();

        yield return new WaitForSeconds(1f);
        
        disabledUI = false;

        drawerSound.Play();
        lock3 = false;
        birdPosition = NOWHERE;
        sceneName = "CABINETOPEN3";
        SetScene();
        SaveData();
    }

    /* エンディング演出フラグをONにし、結果画面へ */
    private IEnumerator EndAnime()
    {
        // Fades the black mask in from clear over 3 seconds; the loop ends once alpha passes 1.
        disabledUI = true;
        time = 0;
        fadetime = 3f;
        fadingAlpha = 0f;
        fadingSprite.sprite = Resources.Load<Sprite>("ETC/FADINGMASK");
        fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);

        while (fadingAlpha <= 1f)
        {
            time += Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
            fadingAlpha = time / fadetime;
            fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
        }

        yield return new WaitForSeconds(0.5f);
        // chapterNum 2 is saved before the End scene loads, so a later Start does not treat the
        // game as new.
        chapterNum = 2;

        SaveData();

        SceneManager.LoadScene("End");
    }

    /* 施錠中の場合に表示するだけして、すぐ戻ってくる。 */
    private IEnumerator MomentAnime(string imgName, float tm)
    {
        // Shows a temporary picture on overlay 1 for tm seconds, then SetScene redraws the real
        // view over it; input is not blocked meanwhile.
        SetSceneImage(imgName, 1);
        yield return new WaitForSeconds(tm);
        SetScene();
    }

    /* ボタン 表示/非表示を切り替える */
    private void SwitchButtons(bool show)
    {
        // Shows or hides every bar and navigation control together and records the choice in
        // buttonStat, which SaveData stores. Showing also redraws, and that SetScene then hides
        // direction buttons that do not apply to the view.
        if (show == true)
        {
            buttonStat = true;
            turnRightButton.gameObject.SetActive(true);
            turnLeftButton.gameObject.SetActive(true);
            goBackButton.gameObject.SetActive(true);

            itemBox1.gameObject.SetActive(true);
            itemBox2.gameObject.SetActive(true);
            itemBox3.gameObject.SetActive(true);
            itemBox4.gameObject.SetActive(true);
            itemBox5.gameObject.SetActive(true);
            itemBox6.gameObject.SetActive(true);
            itemBox7.gameObject.SetActive(true);
            itemBoxImage1.gameObject.SetActive(true);
            itemBoxImage2.gameObject.SetActive(true);
            itemBoxImage3.gameObject.SetActive(true);
            itemBoxImage4.gameObject.SetActive(true);
            itemBoxImage5.gameObject.SetActive(true);
            itemBoxImage6.gameObject.SetActive(true);
            itemBoxImage7.gameObject.SetActive(true);

            informationButton.gameObject.SetActive(true);

            if (japanMode)
            {
                tipsButton.gameObject.SetActive(true);
            }

            SetScene();
        }
        else
        {
            buttonStat = false;
            turnRightButton.gameObject.SetActive(false);
            turnLeftButton.gameObject.SetActive(false);
            goBackButton.gameObject.SetActive(false);
            
            itemBox1.gameObject.SetActive(false);
            itemBox2.gameObject.SetActive(false);
            itemBox3.gameObject.SetActive(false);
            itemBox4.gameObject.SetActive(false);
            itemBox5.gameObject.SetActive(false);
            itemBox6.gameObject.SetActive(false);
            itemBox7.gameObject.SetActive(false);
            itemBoxImage1.gameObject.SetActive(false);
            itemBoxImage2.gameObject.SetActive(false);
            itemBoxImage3.gameObject.SetActive(false);
            itemBoxImage4.gameObject.SetActive(false);
            itemBoxImage5.gameObject.SetActive(false);
            itemBoxImage6.gameObject.SetActive(false);
            itemBoxImage7.gameObject.SetActive(false);

            informationButton.gameObject.SetActive(false);

            tipsButton.gameObject.SetActive(false);
        }
    }

    /* シーンをクリアする */
    private void ClearSceneImage(int i)
    {
        // An index outside 0 to 9 matches no case and clears nothing.
        switch (i)
        {
            case 0:
                baseSprite.sprite = null;
                break;
            case 1:
                ol1Sprite.sprite = null;
                break;
            case 2:
                ol2Sprite.sprite = null;
                break;
            case 3:
                ol3Sprite.sprite = null;
                break;
            case 4:
                ol4Sprite.sprite = null;
                break;
            case 5:
                ol5Sprite.sprite = null;
                break;
            case 6:
                ol6Sprite.sprite = null;
                break;
            case 7:
                ol7Sprite.sprite = null;
                break;
            case 8:
                ol8Sprite.sprite = null;
                break;
            case 9:
                ol9Sprite.sprite = null;
                break;
        }
    }

    /* 指定したシーン画像をセットする */
    private void SetSceneImage(string imgName,int i)
    {
        /* リソースから指定した画像をロードする */
        Sprite img = Resources.Load<Sprite>(imgName);

        // Same index mapping as ClearSceneImage; a null sprite from a missing path leaves the
        // layer empty.
        switch (i)
        {
            case 0:
                baseSprite.sprite = img;
                break;
            case 1:
                ol1Sprite.sprite = img;
                break;
            case 2:
                ol2Sprite.sprite = img;
                break;
            case 3:
                ol3Sprite.sprite = img;
                break;
            case 4:
                ol4Sprite.sprite = img;
                break;
            case 5:
                ol5Sprite.sprite = img;
                break;
            case 6:
                ol6Sprite.sprite = img;
                break;
            case 7:
                ol7Sprite.sprite = img;
                break;
            case 8:
                ol8Sprite.sprite = img;
                break;
            case 9:
                ol9Sprite.sprite = img;
                break;
        }
    }

    /* アイテムを取得した時の処理 */
    private void GotItemProcedure(string itemName, bool snd)
    {
        // These fields are set before SetItemStatus because that call runs SetScene, which must
        // already see item view and gotItem. With snd false the view still switches, silently.
        gotItem = snd;

        currentItemName = itemName;

        hotItemName = "BLANK";

        /* itemMode＝trueにする */
        itemMode = true;

        /* アイテムボックスに保存する */
        SetItemStatus(itemName, OWNED, true);
    }

    /* アイテムの状態を変更する */
    public void SetItemStatus(string itemName, int status, bool clearSelect)
    {
        /* アイテムの数だけ繰り返す */
        for (int i = 0; i < item.Length; i++)
        {
            /* アイテム名が一致した場合 */
            if (item[i].itemName == itemName)
            {
                /* ステータスを変更する */
                item[i].itemStatus = status;

                /* 選択状態クリアの場合 */
                if (clearSelect)
                {
                    /* アイテムを選択していないと設定する */
                    hotItemName = "BLANK";

                    // Clearing the selection keeps a used or moved item from staying selected in
                    // the bar.
                    ClearSelectedItemBox();
                }

                // Only the first entry with the name changes; a name missing from the table still
                // refreshes and saves.
                SetScene();
                SaveData();
                return;
            }
        }

        SetScene();
        SaveData();
    }

    /* フェードイン処理 */
    IEnumerator FadeIn(float intervalTime, float excecuteTime, bool shortCut)
    {
        // Blocks input, picks the entry card by japanMode on entry or the plain mask otherwise,
        // holds it opaque for intervalTime, then fades alpha from 1 to below 0 over excecuteTime.
        // Example: FadeIn(1, 2, false) holds 1 second and fades over about 2.
        disabledUI = true;
        /* 入場フラグがONの場合は「月曜日」の文言を表示させる */
        if (entryFlag)
        {
            entryFlag = false;

			if (japanMode) {
				fadingSprite.sprite = Resources.Load<Sprite>("ETC/LUNDI");
			} else {
				fadingSprite.sprite = Resources.Load<Sprite>("ETC/MONDAY");	
			}

        }
        else
        {
            fadingSprite.sprite = Resources.Load<Sprite>("ETC/FADINGMASK");
        }

        if (shortCut)
        {
            // ShortCuts starts before the hold, so its half-time counts from here. Example:
            // FadeIn(0.1, 1, true) re-enables input after 0.5 seconds while the fade continues.
            StartCoroutine(ShortCuts(excecuteTime));
        }

        time = fadetime = excecuteTime;

        fadingAlpha = 1f;
        fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
        yield return new WaitForSeconds(intervalTime);
        while (fadingAlpha >= 0f)
        {
            time -= Time.deltaTime;			
            yield return new WaitForSeconds(Time.deltaTime);
            fadingAlpha = time / fadetime;
            fadingSprite.material.color = new Color(1f, 1f, 1f, fadingAlpha);
        }

        // The door view is shown only by the machine sequence, which gives input back itself.
        if (sceneName != "DOOR2F")
        {
            disabledUI = false;
        }
    }

    /* 実行時間の半分でタッチ無効期間を解除する */
    IEnumerator ShortCuts(float excecuteTime)
    {
        // Re-enables input at half the given time, whatever the fade is doing.
        yield return new WaitForSeconds(excecuteTime / 2);

        disabledUI = false;
    }

    /* 直前に訪れていたシーンを記録をする */
    void StockScene()
    {
        // Pushes the current close-up; anything below the fourth slot is dropped.
        sceneStock4 = sceneStock3;
        sceneStock3 = sceneStock2;
        sceneStock2 = sceneStock1;
        sceneStock1 = sceneName;
    }

    /* シーン維持用の変数をクリアする */
    void ClearStockScene()
    {
        sceneStock4 = sceneStock3 = sceneStock2 = sceneStock1 = "BLANK";
    }

    /* アイテムの状態を返す */
    private int GetItemStatus(string itemName)
    {
        // Returns the status of the first entry with the name; a name not in the table reads as
        // ORIGIN.
        for (int i = 0; i < item.Length; i++)
        {
            if (item[i].itemName == itemName)
            {
                return item[i].itemStatus;
            }
        }

        return ORIGIN;
    }

    /* 方向ボタンの表示非表示を切り替える */
    private void ChangeDirectionButton()
    {
        /* インベントリーを見ている場合 */
        if (itemMode == true)
        {
            // In item view only the back button is shown.
            turnRightButton.gameObject.SetActive(false);
            turnLeftButton.gameObject.SetActive(false);
            goBackButton.gameObject.SetActive(true);
        }
        /* 部屋を見ている場合 */
        else
        {
            if (sceneName == "BLANK")
            {
                /* シーン調査中の場合 */
                if (sceneLook && directionName == "3N")
                {
                    // The zoomed flag view on 3N is left by tapping the picture, so no buttons are
                    // shown.
                    turnRightButton.gameObject.SetActive(false);
                    turnLeftButton.gameObject.SetActive(false);
                    goBackButton.gameObject.SetActive(false);
                }
                else
                {

                    turnRightButton.gameObject.SetActive(true);
                    turnLeftButton.gameObject.SetActive(true);
                    goBackButton.gameObject.SetActive(false);
                }
            }
            else
            {
                /* シーン調査中の場合 */
                if (sceneLook)
                {
                    if (sceneName == "LANDING" || sceneName == "WINDOW1N")
                    {
                        // The zoomed views on LANDING and WINDOW1N are also left by a picture tap,
                        // so every button is hidden.
                        turnRightButton.gameObject.SetActive(false);
                        turnLeftButton.gameObject.SetActive(false);
                        goBackButton.gameObject.SetActive(false);

                        return;
                    }
                }

                /* 機械の施設内の場合 */
                if (sceneName == "DOOR2F")
                {
                    // DOOR2F is shown only during the machine sequence, which moves on to MACHINE
                    // itself, so no buttons are offered.
                    turnRightButton.gameObject.SetActive(false);
                    turnLeftButton.gameObject.SetActive(false);
                    goBackButton.gameObject.SetActive(false);
                }
                else
                {
                    turnRightButton.gameObject.SetActive(false);
                    turnLeftButton.gameObject.SetActive(false);
                    goBackButton.gameObject.SetActive(true);
                }
            }
                    
        }
    }

    /* タッチポイントを調査する */
    private bool CheckTouchPos (TouchPoint touchPoint)
    {
        /* 引数がnullならばスタートもエンドも0で初期化する */
        if (touchPoint == null)
        {
            // A null rectangle becomes a zero-sized one, which never matches because all four
            // comparisons are strict; taps exactly on an edge do not count either. The tap is read
            // again from Input and scaled by a freshly computed ratio before testing.
            touchPoint = new TouchPoint(0f, 0f, 0f, 0f);
        }

        /* マウス位置を確認 */
        touchPos = Input.mousePosition;

        /* 画面サイズを取得 */
        AdjustTouchPoint();

        /* タッチポイントにタッチしているか確認 */
		if ((touchPos.y * adjustHeight > touchPoint.startPoint.y) && (touchPos.y * adjustHeight < touchPoint.endPoint.y) 
			&& (touchPos.x * adjustWidth > touchPoint.startPoint.x) && (touchPos.x * adjustWidth < touchPoint.endPoint.x))
        {
			/* 合致している場合 */
            return true;
        }

        /* 合致していない場合 */
        return false;
    }

    /* 画面サイズから座標の調整比率を求める */
    private void AdjustTouchPoint()
    {
        // Example: on a 1080 by 1920 screen adjustWidth is 600/1080, about 0.556, and adjustHeight
        // 1024/1920, about 0.533, so a tap at (540, 960) maps to (300, 512).
        adjustWidth = refWidth / Screen.width;
        adjustHeight = refHeight / Screen.height;
    }

    /* 引数の文字列にてTrue/Falseを返す。 */
    private bool StrToBool(string str)
    {
        // Matches the True text that bool.ToString writes; a missing PlayerPrefs string comes back
        // empty and reads as false.
        if (str == "True" )
            return true;
        else
            return false;
    }

    /* アイテムクリック時の処理  アイテムを表示する */
    public void OnItemBox1Clicked()
    {
        // Slot 1 doubles as the back arrow to page one. Otherwise the first tap selects the item
        // for use on the scene (hotItemName), and a second tap on the selected slot opens it in
        // item view.
        if (itemBox1.itemName == "BLANK" || disabledUI)
        {
            return;
        }

        searchSound.Play();

        if (itemBox1.itemName == "LeftArrow")
        {
            itemBoxPage = true;
            hotItemName = "BLANK";
            ClearSelectedItemBox();
            SetScene();
            return;
        }

        if (itemBox1.isSelected)
        {
            itemBox1.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            // Every slot is cleared first, so at most one slot is selected at a time.
            ClearSelectedItemBox();
            itemBox1.isSelected = true;
            hotItemName = itemBox1.itemName;
        }
    }

	/* アイテムクリック時の処理  アイテムを表示する */
    public void OnItemBox2Clicked()
    {
        if (itemBox2.itemName == "BLANK" || disabledUI)
        {
            return;
        }

        searchSound.Play();

        // Same select-then-open rule as slot 1; this slot never holds an arrow.
        if (itemBox2.isSelected)
        {
            itemBox2.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox2.isSelected = true;
            hotItemName = itemBox2.itemName;
        }
    }

	/* アイテムクリック時の処理  アイテムを表示する */
    public void OnItemBox3Clicked()
    {
        if (itemBox3.itemName == "BLANK" || disabledUI)
        {
            return;
        }

        searchSound.Play();

        if (itemBox3.isSelected)
        {
            itemBox3.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox3.isSelected = true;
            hotItemName = itemBox3.itemName;
        }
    }

	/* アイテムクリック時の処理  アイテムを表示する */
    public void OnItemBox4Clicked()
    {
        if (itemBox4.itemName == "BLANK" || disabledUI)
        {
            return;
        }

        searchSound.Play();

        if (itemBox4.isSelected)
        {
            itemBox4.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox4.isSelected = true;
            hotItemName = itemBox4.itemName;
        }
    }

	/* アイテムクリック時の処理  アイテムを表示する */
    public void OnItemBox5Clicked()
    {
        if (itemBox5.itemName == "BLANK" || disabledUI)
        {
            return;
        }

        searchSound.Play();

        if (itemBox5.isSelected)
        {
            itemBox5.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox5.isSelected = true;
            hotItemName = itemBox5.itemName;
        }
    }

	/* アイテムクリック時の処理  アイテムを表示する */
    public void OnItemBox6Clicked()
    {
        if (itemBox6.itemName == "BLANK" || disabledUI)
        {
            return;
        }

        searchSound.Play();

        if (itemBox6.isSelected)
        {
            itemBox6.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox6.isSelected = true;
            hotItemName = itemBox6.itemName;
        }
    }

	/* アイテムクリック時の処理  アイテムを表示する */
    public void OnItemBox7Clicked()
    {
        if (itemBox7.itemName == "BLANK" || disabledUI)
        {
            return;
        }

        searchSound.Play();

        // Slot 7 doubles as the forward arrow to page two.
        if (itemBox7.itemName == "RightArrow")
        {
            itemBoxPage = false;
            hotItemName = "BLANK";
            ClearSelectedItemBox();
            SetScene();
            return;
        }

        if (itemBox7.isSelected)
        {
            itemBox7.isSelected = false;
            itemLook = false;
            DisplayCurrentItem();
        }
        else
        {
            ClearSelectedItemBox();
            itemBox7.isSelected = true;
            hotItemName = itemBox7.itemName;
        }
    }

    /* 現在のアイテムを表示する */
    private void DisplayCurrentItem()
    {
        // The selected item becomes the viewed one and the selection clears; opening an item also
        // saves progress.
        currentItemName = hotItemName;
        hotItemName = "BLANK";
        itemMode = true;
        SetScene();
        SaveData();
    }

    /* ボタン選択状態をクリアする */
    public void ClearSelectedItemBox()
    {
        // Also clears hotItemName, so no item stays armed for the next scene tap.
        itemBox1.isSelected = itemBox2.isSelected = itemBox3.isSelected = itemBox4.isSelected =
        itemBox5.isSelected = itemBox6.isSelected = itemBox7.isSelected = false;

        hotItemName = "BLANK";
    }
        
    /* ownItemを入れ替える前に、ownItemをBlankItemで空にする */
    private void ClearOwnItems()
    {
        // Every entry is reset to the placeholder so items no longer owned drop out of the list.
        for (int i =0; i< ownItem.Length; i++)
        {
            ownItem[i] = blankItem;
        }
    }

    /* ownItemに所有中(OWNED)のアイテムを入れる */
    private void ListUpOwnItems()
    {
        /* ownItemを入れ替える前に、ownItemをBlankItemで空にする */
        ClearOwnItems();

        /* アイテムの数だけ繰り返す */
        for (int i = 0; i < item.Length; i++)
        {
            /* アイテムが所有中の場合 */
            if (item[i].itemStatus == OWNED)
            {
                /* ownItemのサイズだけ繰り返す */
                for (int j = 0; j < ownItem.Length; j++)
                {
                    /* ownItemの空きがあれば */
                    if (ownItem[j].itemName == "BLANK")
                    {
                        /* アイテムボックスにアイテムを格納して、処理を抜ける */
                        ownItem[j] = item[i];

                        // Owned items fill ownItem in item-table order; once every entry is taken,
                        // further owned items find no free spot and are left out.
                        break;
                    }
                }
            }
        }
    }

    /* アイテムボックスを空にする */
    private void ClearItems()
    {
        // Empties all slots first so slots not filled below show the placeholder.
        itemBox1.itemName = blankItem.itemName;
        itemBox2.itemName = blankItem.itemName;
        itemBox3.itemName = blankItem.itemName;
        itemBox4.itemName = blankItem.itemName;
        itemBox5.itemName = blankItem.itemName;
        itemBox6.itemName = blankItem.itemName;
        itemBox7.itemName = blankItem.itemName;

        itemImage1.sprite = blankItem.itemImageSmall;
        itemImage2.sprite = blankItem.itemImageSmall;
        itemImage3.sprite = blankItem.itemImageSmall;
        itemImage4.sprite = blankItem.itemImageSmall;
        itemImage5.sprite = blankItem.itemImageSmall;
        itemImage6.sprite = blankItem.itemImageSmall;
        itemImage7.sprite = blankItem.itemImageSmall;
    }

	/* アイテムを表示する */
    public void DisplayItems()
    {
        /* 所有中のアイテムを取得する */
        ListUpOwnItems();

        /* アイテムボックスを一旦空にする */
        ClearItems();

        /* アイテムが７個以下の場合 */
        if (ownItem[7].itemName == "BLANK")
        {
            /* アイテムボックスにアイテムをセットする */
            itemBox1.itemName = ownItem[0].itemName;
            // ownItem[7] is the eighth owned item; while it is empty all owned items fit in seven
            // slots and no arrows are needed.
            itemBox2.itemName = ownItem[1].itemName;
            itemBox3.itemName = ownItem[2].itemName;
            itemBox4.itemName = ownItem[3].itemName;
            itemBox5.itemName = ownItem[4].itemName;
            itemBox6.itemName = ownItem[5].itemName;
            itemBox7.itemName = ownItem[6].itemName;

            itemImage1.sprite = ownItem[0].itemImageSmall;
            itemImage2.sprite = ownItem[1].itemImageSmall;
            itemImage3.sprite = ownItem[2].itemImageSmall;
            itemImage4.sprite = ownItem[3].itemImageSmall;
            itemImage5.sprite = ownItem[4].itemImageSmall;
            itemImage6.sprite = ownItem[5].itemImageSmall;
            itemImage7.sprite = ownItem[6].itemImageSmall;
        }
        /* ８個以上あり、１ページ目の場合 */ 
        else if (itemBoxPage)
        {
            // Page one shows the first six items and gives slot 7 to the forward arrow.
            itemBox1.itemName = ownItem[0].itemName;
            itemBox2.itemName = ownItem[1].itemName;
            itemBox3.itemName = ownItem[2].itemName;
            itemBox4.itemName = ownItem[3].itemName;
            itemBox5.itemName = ownItem[4].itemName;
            itemBox6.itemName = ownItem[5].itemName;    
            itemBox7.itemName = rightArrow.itemName;

            itemImage1.sprite = ownItem[0].itemImageSmall;
            itemImage2.sprite = ownItem[1].itemImageSmall;
            itemImage3.sprite = ownItem[2].itemImageSmall;
            itemImage4.sprite = ownItem[3].itemImageSmall;
            itemImage5.sprite = ownItem[4].itemImageSmall;
            itemImage6.sprite = ownItem[5].itemImageSmall;   
            itemImage7.sprite = rightArrow.itemImageSmall;
        }
        /* ８個以上あり、２ページ目の場合 */
        else
        {
            /* アイテムボックスにアイテムをセットする */
            itemBox1.itemName = leftArrow.itemName;
            // Page two gives slot 1 to the back arrow and shows items 6 to 11. Example: with nine
            // owned items it shows items 6, 7 and 8 followed by three empty slots.
            itemBox2.itemName = ownItem[6].itemName;
            itemBox3.itemName = ownItem[7].itemName;
            itemBox4.itemName = ownItem[8].itemName;
            itemBox5.itemName = ownItem[9].itemName;
            itemBox6.itemName = ownItem[10].itemName;   
            itemBox7.itemName = ownItem[11].itemName;            
            
            itemImage1.sprite = leftArrow.itemImageSmall;
            itemImage2.sprite = ownItem[6].itemImageSmall;
            itemImage3.sprite = ownItem[7].itemImageSmall;
            itemImage4.sprite = ownItem[8].itemImageSmall;
            itemImage5.sprite = ownItem[9].itemImageSmall;
            itemImage6.sprite = ownItem[10].itemImageSmall;   
            itemImage7.sprite = ownItem[11].itemImageSmall;
        }
    }

    /* アイテム状態を保存 */
    private void SaveItemData(string itemName)
    {
        for (int i = 0; i < item.Length; i++)
        {
            if (itemName == item[i].itemName)
            {
                // Status is stored as an int under the item's own name.
                PlayerPrefs.SetInt(itemName, item[i].itemStatus);
                break;
            }
        }
    }

    /* アイテム状態をロード */
    private void LoadItemData(string itemName)
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, which is ORIGIN, so an item never saved
        // reads as still in place.
        for (int i = 0; i < item.Length; i++)
        {
            /* アイテムの数だけループ */
            if (itemName == item[i].itemName)
            {
                /* アイテムの状態を受け取る */
                item[i].itemStatus = PlayerPrefs.GetInt(itemName);
            }
        }
    }

    /* インフォメーションボタンクリック時 */
    public void OnInformationButtonClicked() {
        // Saves first, then leaves for the Info scene after a short loading picture.
        if (disabledUI) {
            return;
        }
        else {
            searchSound.Play();
            SaveData();
            StartCoroutine(GoInfo());
        }
    }

    /* ヒントボタンクリック時 */
    public void OnTipsButtonClicked()
    {
        if (disabledUI)
        {
            return;
        }
        else
        {
            // Opens the yes/no alert, which blocks scene taps until it closes.
            searchSound.Play();
            ShowAlert(true);
        }
    }

    /* 次画面遷移前に演出 */
    private IEnumerator GoInfo()
    {
        // The loading picture goes on the base layer for the 0.5 second wait.
        baseSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");

        yield return new WaitForSeconds(0.5f);

        SceneManager.LoadScene("Info");
    }

    /* アラートボタンのオンオフ */
    public void ShowAlert(bool onOff)
    {
        if (onOff)
        {
            disabledUI = true;
            rightButton.gameObject.SetActive(true);
            leftButton.gameObject.SetActive(true);
            alertImage.gameObject.SetActive(true);
        }
        else
        {
            // Input comes back only after DelayFalse's 0.5 seconds.
            StartCoroutine(DelayFalse());
            rightButton.gameObject.SetActive(false);
            leftButton.gameObject.SetActive(false);
            alertImage.gameObject.SetActive(false);
        }
    }

	/* 少し待ってからUIを有効にする */
    private IEnumerator DelayFalse()
    {
        yield return new WaitForSeconds(0.5f);
        
        disabledUI = false;
    }

    /* アラートYESクリック時。ヒント画面へ遷移 */
    public void OnLeftButtonClicked()
    {
        searchSound.Play();
        ShowAlert(false);

        // The opaque loading mask covers the scene while the ad and the scene change happen.
        fadingSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");
        fadingSprite.material.color = new Color(1f, 1f, 1f, 1f);

		if (Maio.CanShow()) {
        	Maio.Show();
		}

        // Progress is saved before the hint scene loads.
        SaveData();
        StartCoroutine(goTips());
    }

    /* アラートNOクリック時　元の画面に戻る処理 */
    public void OnRightButtonClicked()
    {
        searchSound.Play();

        ShowAlert(false);
    }

    /* Tips画面に遷移 */
    private IEnumerator goTips()
    {
        // tipsNum is the first unfinished step in play order. Example: with the hook puzzle solved
        // and the bolt still owned but not fitted, it is 10.
        if (lock1) {
            tipsNum = 1;
        }
        else if (!sofaGimmick) {
            tipsNum = 2;
        }
        else if (!lookCoffee || !redFlag) {
            tipsNum = 3;
        }
        else if (lock2) {
            tipsNum = 4;
        }
        else if (GetItemStatus("BLUEKEY") == ORIGIN) {
            tipsNum = 5;
        }
        else if (GetItemStatus("CASCADE") == ORIGIN) {
            tipsNum  = 6;
        }
        else if (GetItemStatus("HUNTING") == ORIGIN) {
            tipsNum = 7;
        }
        else if (!hookGimmick) {
            tipsNum = 8;
        }
        else if (GetItemStatus("BOLT") == ORIGIN) {
            // BOLT at ORIGIN means not yet taken from the board; OWNED means taken but not yet
            // fitted in the barrel.
            tipsNum = 9;
        }
        else if (GetItemStatus("BOLT") == OWNED) {
            tipsNum = 10;
        }
        else if (GetItemStatus("BOTTLE_OPEN") == ORIGIN) {
            tipsNum = 11;
        }
        else if (lock3) {
            tipsNum = 12;
        }
        else if (GetItemStatus("SCOOP") == OWNED) {
            tipsNum = 13;
        }
        else if (!machineGimmick) {
            tipsNum = 14;
        }
        else {
            tipsNum = 15;
        }

        // tipsNum is written under TIPSNUM before the scene change.
        SaveData();

        yield return new WaitForSeconds(0.5f);

        SceneManager.LoadScene("Tips");
    }

    /* データ読込 */
    public void LoadData()
    {
        /* チャプター数を取得する */
        chapterNum = PlayerPrefs.GetInt("CHAPTERNUM", 0);

        /* 日本語表示モードを取得する */
        japanMode = StrToBool(PlayerPrefs.GetString("JAPANMODE"));
    
        /* チャプター数を取得できなかった場合 */
        if (chapterNum == 0)
        {
            /* チャプター数を１とする */
            chapterNum = 1;

            // chapterNum 0 means no save exists: direction, scene and item statuses keep their
            // inspector values, the entry card is requested and an initial save is written.
            entryFlag = true;

            /* フォトフレームデータ初期化 */
            photoImg0 = photoImg1 = photoImg2 = photoImg3 = photoImg4
            = photoImg5 = photoImg6 = photoImg7 = photoImg8 
            = photoImg10 = photoImg11 = photoImg12 = photoImg13 = photoImg14
            = photoImg15 = photoImg16 = photoImg17 = photoImg18
            = "BLANK";

            SaveData();
            SavePhotoData();
        }
        else
        {
            /* アイテムステータス取得 */
            LoadItemData("CAMERA");
            // Only these fourteen items are loaded, the same list SaveData writes.
            LoadItemData("BINO");
            LoadItemData("STICK");
            LoadItemData("REDKEY");
            LoadItemData("BLUEKEY");
            LoadItemData("BOLT");
            LoadItemData("CASCADE");
            LoadItemData("BOTTLE");
            LoadItemData("BOTTLE_OPEN");
            LoadItemData("CYLINDER");
            LoadItemData("WRENCH");
            LoadItemData("SCOOP");
            LoadItemData("OPENER");
            LoadItemData("HUNTING");

            /* 位置やギミック進捗のデータを取得 */
            door1Lock = StrToBool(PlayerPrefs.GetString("DOOR1LOCK"));
            // Flags were saved as True or False strings; a missing one reads as false.
            door2Lock = StrToBool(PlayerPrefs.GetString("DOOR2LOCK"));
            bathroomLock = StrToBool(PlayerPrefs.GetString("BATHROOMLOCK"));
            lock1 = StrToBool(PlayerPrefs.GetString("LOCK1"));
            lock2 = StrToBool(PlayerPrefs.GetString("LOCK2"));
            lock3 = StrToBool(PlayerPrefs.GetString("LOCK3"));
            toolBoxLock = StrToBool(PlayerPrefs.GetString("TOOLBOXLOCK"));
            door1Open = StrToBool(PlayerPrefs.GetString("DOOR1OPEN"));
            door2Open = StrToBool(PlayerPrefs.GetString("DOOR2OPEN"));
            hookGimmick = StrToBool(PlayerPrefs.GetString("HOOKGIMMICK"));
            sofaGimmick = StrToBool(PlayerPrefs.GetString("SOFAGIMMICK"));
            machineGimmick = StrToBool(PlayerPrefs.GetString("MACHINEGIMMICK"));
            digMachine = StrToBool(PlayerPrefs.GetString("DIGMACHINE"));
            wineDish = StrToBool(PlayerPrefs.GetString("WINEDISH"));
            redFlag = StrToBool(PlayerPrefs.GetString("REDFLAG"));
            lookCoffee = StrToBool(PlayerPrefs.GetString("LOOKCOFFEE"));
            lookEzel = StrToBool(PlayerPrefs.GetString("LOOKEZEL"));
            lookBoat = StrToBool(PlayerPrefs.GetString("LOOKBOAT"));
            lookButton = StrToBool(PlayerPrefs.GetString("LOOKBUTTON"));
            lookRock = StrToBool(PlayerPrefs.GetString("LOOKROCK"));
            colorfulFlag = StrToBool(PlayerPrefs.GetString("COLORFULFLAG"));
            // Ints that were never saved read as 0, which is CHAIR for the bird and empty for the
            // liquids.
            birdPosition = PlayerPrefs.GetInt("BIRDPOSITION");
            liquidR = PlayerPrefs.GetInt("LIQUIDR");
            liquidG = PlayerPrefs.GetInt("LIQUIDG");
            liquidB = PlayerPrefs.GetInt("LIQUIDB");

            // DIRECTION and SCENE restore the exact view the last save recorded.
            directionName = PlayerPrefs.GetString("DIRECTION");
            sceneName = PlayerPrefs.GetString("SCENE");

            chapterNum = PlayerPrefs.GetInt("CHAPTERNUM");

            tipsNum =  PlayerPrefs.GetInt("TIPSNUM");

            buttonStat = StrToBool(PlayerPrefs.GetString("BUTTONSTAT"));

            // Restores the entry card request if it had not yet been shown when the last save ran.
            entryFlag = StrToBool(PlayerPrefs.GetString("ENTRYFLAG"));
        }
    }

    /* 今後のためのデータ保存用メソッド */
    public void SaveData()
    {
        /* アイテム状態をセーブ */
        SaveItemData("CAMERA");
        // Writes every persisted field; it runs after most state changes and on quit.
        SaveItemData("BINO");
        SaveItemData("STICK");
        SaveItemData("REDKEY");
        SaveItemData("BLUEKEY");
        SaveItemData("BOLT");
        SaveItemData("CASCADE");
        SaveItemData("BOTTLE");
        SaveItemData("BOTTLE_OPEN");
        SaveItemData("CYLINDER");
        SaveItemData("WRENCH");
        SaveItemData("SCOOP");
        SaveItemData("OPENER");
        SaveItemData("HUNTING");

        /* その他各文字列データを記録する */
        PlayerPrefs.SetString("DOOR1LOCK", door1Lock.ToString());
        // Booleans go in as True or False strings, the form StrToBool reads back.
        PlayerPrefs.SetString("DOOR2LOCK", door2Lock.ToString());
        PlayerPrefs.SetString("BATHROOMLOCK", bathroomLock.ToString());
        PlayerPrefs.SetString("LOCK1", lock1.ToString());
        PlayerPrefs.SetString("LOCK2", lock2.ToString());
        PlayerPrefs.SetString("LOCK3", lock3.ToString());
        PlayerPrefs.SetString("TOOLBOXLOCK", toolBoxLock.ToString());
        PlayerPrefs.SetString("DOOR1OPEN", door1Open.ToString());
        PlayerPrefs.SetString("DOOR2OPEN", door2Open.ToString());
        PlayerPrefs.SetString("HOOKGIMMICK", hookGimmick.ToString());
        PlayerPrefs.SetString("SOFAGIMMICK", sofaGimmick.ToString());
        PlayerPrefs.SetString("MACHINEGIMMICK", machineGimmick.ToString());
        PlayerPrefs.SetString("DIGMACHINE", digMachine.ToString());
        PlayerPrefs.SetString("WINEDISH", wineDish.ToString());
        PlayerPrefs.SetString("REDFLAG", redFlag.ToString());
        PlayerPrefs.SetString("LOOKCOFFEE", lookCoffee.ToString());
        PlayerPrefs.SetString("LOOKEZEL", lookEzel.ToString());
        PlayerPrefs.SetString("LOOKBOAT", lookBoat.ToString());
        PlayerPrefs.SetString("LOOKBUTTON", lookButton.ToString());
        PlayerPrefs.SetString("LOOKROCK", lookRock.ToString());
        PlayerPrefs.SetString("COLORFULFLAG", colorfulFlag.ToString());
        // Numeric state is stored as ints under fixed keys.
        PlayerPrefs.SetInt("BIRDPOSITION", birdPosition);
        PlayerPrefs.SetInt("LIQUIDR", liquidR);
        PlayerPrefs.SetInt("LIQUIDG", liquidG);
        PlayerPrefs.SetInt("LIQUIDB", liquidB);

        // directionNameを保存する
        PlayerPrefs.SetString("DIRECTION", directionName);
        // sceneNameを保存する
        PlayerPrefs.SetString("SCENE", sceneName);

        /* チャプター数を記録する */
        PlayerPrefs.SetInt("CHAPTERNUM", chapterNum);

        /* ヒントの数を記録する */
        PlayerPrefs.SetInt("TIPSNUM", tipsNum);

        /* 日本語表示モードを記録する */
        PlayerPrefs.SetString("JAPANMODE", japanMode.ToString());

        /* ボタンのオンオフステータスを記録する */
        PlayerPrefs.SetString("BUTTONSTAT", buttonStat.ToString());

        /* 入場フラグのオンオフステータスを記録する */
        PlayerPrefs.SetString("ENTRYFLAG", entryFlag.ToString());
    }
    
    /* フォトフレームの記録データをロード */
    public void LoadPhotoData() {
        // A missing slot reads as BLANK, the marker SetScene and CheckAction treat as no photo.
        photoImg0 = PlayerPrefs.GetString("PHOTOIMG0", "BLANK");
        photoImg1 = PlayerPrefs.GetString("PHOTOIMG1", "BLANK");
        photoImg2 = PlayerPrefs.GetString("PHOTOIMG2", "BLANK");
        photoImg3 = PlayerPrefs.GetString("PHOTOIMG3", "BLANK");
        photoImg4 = PlayerPrefs.GetString("PHOTOIMG4", "BLANK");
        photoImg5 = PlayerPrefs.GetString("PHOTOIMG5", "BLANK");
        photoImg6 = PlayerPrefs.GetString("PHOTOIMG6", "BLANK");
        photoImg7 = PlayerPrefs.GetString("PHOTOIMG7", "BLANK");
        photoImg8 = PlayerPrefs.GetString("PHOTOIMG8", "BLANK");
        photoImg10 = PlayerPrefs.GetString("PHOTOIMG10", "BLANK");
        photoImg11 = PlayerPrefs.GetString("PHOTOIMG11", "BLANK");
        photoImg12 = PlayerPrefs.GetString("PHOTOIMG12", "BLANK");
        photoImg13 = PlayerPrefs.GetString("PHOTOIMG13", "BLANK");
        photoImg14 = PlayerPrefs.GetString("PHOTOIMG14", "BLANK");
        photoImg15 = PlayerPrefs.GetString("PHOTOIMG15", "BLANK");
        photoImg16 = PlayerPrefs.GetString("PHOTOIMG16", "BLANK");
        photoImg17 = PlayerPrefs.GetString("PHOTOIMG17", "BLANK");
        photoImg18 = PlayerPrefs.GetString("PHOTOIMG18", "BLANK");
    }

    /* フォトフレームの記録データをセーブ */
    public void SavePhotoData() {
        // Stored separately from SaveData and called only where photos change: after a shot and on
        // a first launch.
        PlayerPrefs.SetString("PHOTOIMG0", photoImg0);
        PlayerPrefs.SetString("PHOTOIMG1", photoImg1);
        PlayerPrefs.SetString("PHOTOIMG2", photoImg2);
        PlayerPrefs.SetString("PHOTOIMG3", photoImg3);
        PlayerPrefs.SetString("PHOTOIMG4", photoImg4);
        PlayerPrefs.SetString("PHOTOIMG5", photoImg5);
        PlayerPrefs.SetString("PHOTOIMG6", photoImg6);
        PlayerPrefs.SetString("PHOTOIMG7", photoImg7);
        PlayerPrefs.SetString("PHOTOIMG8", photoImg8);
        PlayerPrefs.SetString("PHOTOIMG10", photoImg10);
        PlayerPrefs.SetString("PHOTOIMG11", photoImg11);
        PlayerPrefs.SetString("PHOTOIMG12", photoImg12);
        PlayerPrefs.SetString("PHOTOIMG13", photoImg13);
        PlayerPrefs.SetString("PHOTOIMG14", photoImg14);
        PlayerPrefs.SetString("PHOTOIMG15", photoImg15);
        PlayerPrefs.SetString("PHOTOIMG16", photoImg16);
        PlayerPrefs.SetString("PHOTOIMG17", photoImg17);
        PlayerPrefs.SetString("PHOTOIMG18", photoImg18);
    }

    /* サウンドリソースを設定 */
    private void SetSound()
    {
        AudioSource[] audioSource = GetComponents<AudioSource>();
        // Sources are taken by position in the array GetComponents returns, so adding, removing or
        // reordering AudioSource components on this object reassigns the sounds; at least
        // twenty-five are needed.
        searchSound = audioSource[0];
        waveSound = audioSource[1];
        getItemSound = audioSource[2];
        unlockSound = audioSource[3];
        unlock2Sound = audioSource[4];
        doorLockSound = audioSource[5];
        moveSound = audioSource[6];
        clickSound = audioSource[7];
        drawerSound = audioSource[8];
        keyChainSound = audioSource[9];
        dropSound = audioSource[10];
        shelfOpenSound = audioSource[11];
        pingpongSound = audioSource[12];
        screwSound = audioSource[13];
        cameraSound = audioSource[14];
        digSound = audioSource[15];
        airlockSound = audioSource[16];
        noiseSound = audioSource[17];
        waterSound = audioSource[18];
        gameoverSound = audioSource[19];
        bootSound = audioSource[20];
        closeDoorSound = audioSource[21];
        themeSound = audioSource[22];
        vacanceSound = audioSource[23];
        vacanceDarkSound = audioSource[24];
    }

    /* ポジションを設定する */
    private void SetPos()
    {
        // Each rectangle gives the x and y of one corner, then the x and y of the opposite corner,
        // in reference units, as the lock rows below show. allPos, the picture area, spans y 320
        // to 1024, so taps lower than 320 never count as picture taps.
        allPos = new TouchPoint(0, 320f, refWidth, refHeight);
        windowClosePos = new TouchPoint(0, 330f, refWidth, 470f);
        languagePos = new TouchPoint(0, 470f, refWidth, 610f);
        resetPos = new TouchPoint(0, 610f, refWidth, 750f);
        windowAllPos = new TouchPoint(60, 290f, 540, 930f); 
        japanesePos = new TouchPoint(120, 610, 480, 760f);
        englishPos = new TouchPoint(120, 460, 480, 610f);
        resultPos = new TouchPoint(90, 350, 300, 550f);
        stairsPos = new TouchPoint(330, 520, refWidth, 930f); //階段へ
        stairsUpPos = new TouchPoint(210, 740, refWidth, refHeight); //階段を上る
        LandingPos = new TouchPoint(200, 380f, 450f, 510f); //踊り場に行く
        stairsDownPos = new TouchPoint(60, 370, 440, 670);
        // doorPos is shared by several door close-ups, which all place their door in this area.
        doorPos = new TouchPoint(150, 400f, 450f, 910f);  //ドア
        barrelPos = new TouchPoint(460, 520, refWidth, 620f); //樽へ
        stairsEPos = new TouchPoint(0, 500f, 180f, 830f);  //階段へ
        barrelEPos = new TouchPoint(30, 500f, 120f, 620f); //樽へ
        door1FPos = new TouchPoint(330f, 530f, 440f, 710f); //１階から外へ
        doorBRPos = new TouchPoint(75f, 530f, 180f, 710f); //浴室のドアへ
        window1WPos = new TouchPoint(380f, 610f, 510f, 710f); //窓へ
        binoEzelPos = new TouchPoint(150f, 360f, 280f, 480f); //遠くを見る
        window1NPos = new TouchPoint(130, 610, 240, 710f); //窓へ
        sofaPos = new TouchPoint(200, 500, 400, 720f); //ソファーへ
        art1Pos = new TouchPoint(240, 510, 360, 720f); //絵画遷移a
        art2Pos = new TouchPoint(400, 640, 490, 720f); //絵画遷移b
        sofaRPos = new TouchPoint(300, 590, 550, 880f); //ソファR
        sofaLPos = new TouchPoint(50, 590, 300, 880f); //ソファL
        balconySidePos = new TouchPoint(0f, 370f, 200f, refHeight); //バルコニー側へ
        forwardPos = new TouchPoint(0, 370f, refWidth, refHeight); //1階入り口から外へ
        backwardPos = new TouchPoint(110, 500f, 310f, 820f); //家の方へ
        entDoorPos = new TouchPoint(175f, 520f, 375f, 965f); //扉をくぐる
        cabinetPos = new TouchPoint(90f, 370f, 510f, 570f); //キャビネットへいく
        boardPos = new TouchPoint(50f, 430f, 375f, 520f); //板の部分
        // The three drawer rows run 430-600, 600-780 and 780-950 from bottom to top.
        lock1Pos = new TouchPoint(0f, 780f, refWidth, 950f);
        lock2Pos = new TouchPoint(0f, 600f, refWidth, 780f);
        lock3Pos = new TouchPoint(0f, 430f, refWidth, 600f);
        // The three dial buttons share one band and split the width at x 285 and 420.
        button1Pos = new TouchPoint(140f, 500f, 285f, 650f);
        button2Pos = new TouchPoint(285f, 500f, 420f, 650f);
        button3Pos = new TouchPoint(420f, 500f, 560f, 650f);
        
        // The hook and the chair on 1E are stacked: the chair band ends at y 620, where the hook
        // band starts.
        hookPos = new TouchPoint(200f, 620f, 300f, 690f); //フックへ
        chairPos = new TouchPoint(200f, 520f, 300f, 620f); //赤い鍵がある椅子
        cabinetGetPos = new TouchPoint(0f, 460f, refWidth, 810f); //引き出しからアイテムを取る
        coffeePos = new TouchPoint(120f, 470f, 240f, 570f); //コーヒー
        flagPos = new TouchPoint(360f, 750f, 480f, 870f); //右側の旗
        flag2Pos = new TouchPoint(110f, 710f, 220f, 800f); //左側の旗　有色
        ezelPos = new TouchPoint(380f, 510f, 510f, 610f); //イーゼル
        balconyPos = new TouchPoint(0f, 490f, 480f, 840f); //塀 バルコニーへ
        blueKeyPos = new TouchPoint(100f, 430f, 220f, 520f); //バルコニーで鍵を取る
        entOpenPos = new TouchPoint(310f, 680f, 400f, 800f); //扉開けるボタン
        entClosePos = new TouchPoint(0f, 710f, 100f, 820f); //扉閉めるボタン
        cascadePos = new TouchPoint(70f, 560f, 150f, 650f); //カスケード地面
        boltPos = new TouchPoint(500f, 560f, refWidth, 650f); //ボルト
        boatPos = new TouchPoint(220f, 540f, 500f, 660f); //ボート
        toolBoxPos = new TouchPoint(50f, 500f, 190f, 650f); //ツールボックス
        toolBoxLockPos = new TouchPoint(230f, 460f, 370f, 600f); //鍵がかかってる部分
        wrenchPos = new TouchPoint(160f, 630f, 440f, 740f); //レンチ
        digMachinePos = new TouchPoint(60f, 440f, 250f, 540f); //穴機械
        machinePos = new TouchPoint(70f, 430f, 280f, 660f); //機械へ
        // Four 150-unit columns across the width, matching hook1 to hook4 from left to right.
        hook1Pos = new TouchPoint(0f, 580f, 150f, 850f); //フックの1番目
        hook2Pos = new TouchPoint(150f, 580f, 300f, 850f); //フックの2番目
        hook3Pos = new TouchPoint(300f, 580f, 450f, 850f); //フックの3番目
        hook4Pos = new TouchPoint(450f, 580f, refWidth, 850f); //フックの4番目
        redKeyPos = new TouchPoint(220f, 430f, 380f, 520f); //椅子から赤い鍵をとる
        potPos = new TouchPoint(0, 500f, 120f, 660f); //1階窓際左の鉢植えへ
        potEPos = new TouchPoint(460f, 500f, refWidth, 660f); //1階窓際右の鉢植えへ
        openerPos = new TouchPoint(230f, 910f, 400f, 990f); //オープナー
        bulbPos = new TouchPoint(230f, 540f, 370f, 670f); //ボルト回し
        winePos = new TouchPoint(230f, 320f, 370f, 540f); //ワイン投入
        cameraPos = new TouchPoint(400f, 570f, 5100f, 640f); //カメラ
        boatScratchPos = new TouchPoint(190f, 500f, 370f, 710f); //ボート削り
        rockPos = new TouchPoint(450f, 470f, refWidth, 560f); //岩遷移
        bottlePos = new TouchPoint(100f, 560f, 340f, 730f); //岩からボトル
        bucketPos = new TouchPoint(60f, 530f, 170f, 610f); //バケツへ遷移
        cylinderSlotPos = new TouchPoint(200f, 710f, 400f, 920f); //燃料スロット
        cancelFuelPos = new TouchPoint(450f, 420f, refWidth, 570f); //燃料キャンセル
        liquidBPos = new TouchPoint(140f, 630f, 440f, 740f); //バケツに液体を入れる
        antennaPos = new TouchPoint(0f, 0f, 0f, 0f); //アンテナへ遷移
        huntingPos = new TouchPoint(150f, 820f, 280f, 1000f); //イーゼルからハンティングを取る
        radioPos = new TouchPoint(90f, 570f, 250f, 710f); //ラジオへ
        switchPos = new TouchPoint(260f, 460f, 340f, 540f); //ラジオスイッチ
    }

}
