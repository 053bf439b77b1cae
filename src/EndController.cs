using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndController:MonoBehaviour{
    Vector3 touchPos;

    public bool disabledUI;
    public bool japanMode;
    public bool clearedFlag;
    public bool fromInfo;
    public int chapterNum;

    /// <summary>
    /// Scale factors from screen pixels to the 600x1024 reference space, set by AdjustTouchPoint;
    /// on a 1200-pixel-wide screen adjustWidth is 0.5, so a tap at x 800 maps to 400.
    /// </summary>
    float adjustWidth;
    float adjustHeight;
    const float refWidth = 600;
    const float refHeight =1024;

    //背景
    public Scene thankYou;
    public Scene copyRight;
    public Button informationButton;
   

    SpriteRenderer baseSprite;
    SpriteRenderer thankYouSprite;
    SpriteRenderer endSceneSprite;
    SpriteRenderer copyRightSprite;

    //結末
    GameObject endScene;
    AudioSource searchSound;

    
    //トゥートゥルルー
    AudioSource vacanceEndSound;

    //カランコロン
    AudioSource doorCloseSound;

    /// <summary>
    /// Rectangle covering the whole reference area, built in SetPos.
    /// </summary>
    TouchPoint allPos;

    private void Start(){
        thankYouSprite =thankYou.GetComponent<SpriteRenderer>();
        copyRightSprite = copyRight.GetComponent<SpriteRenderer>();
        endScene = GameObject.Find("EndScene");
        endSceneSprite = endScene.GetComponent<SpriteRenderer>();

        disabledUI = false;

        // Must run before any Play call below, since the sound fields stay null until SetSound
        // fills them.
        SetSound();

        AdjustTouchPoint();
        SetPos();
        // LoadData overwrites chapterNum and the flags, so the assignments that force them must
        // stay after this call.
        LoadData();
        //クリアしたら全クリです
        if(clearedFlag==false){
            clearedFlag=true;
        }
        chapterNum=2;
        // This save stores fromInfo as loaded; it is cleared and saved again below only on the
        // direct-display path.
        SaveData();

        endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE_LUNDI");


        //日本語モードでタイトル変更
        if(japanMode==true){
            thankYouSprite.sprite =  Resources.Load<Sprite>("ETC/END_LUNDI");
        }
        else{
            thankYouSprite.sprite =  Resources.Load<Sprite>("ETC/END_MONDAY");

        }

        //結末に反映
        if(fromInfo == true){
            // Reset and saved so that the next start of this scene plays the fade sequence again.
            fromInfo =false;
            SaveData();

           
           
            thankYouSprite.material.color =new Color(1.0f,1.0f,1.0f,1.0f);
            copyRightSprite.material.color =new Color(1.0f,1.0f,1.0f,1.0f);
            endSceneSprite.material.color =new Color(1.0f,1.0f,1.0f,1.0f);
            informationButton.gameObject.SetActive(true);


             vacanceEndSound.Play();
            StartCoroutine(EndLoop());
        }
        else{
            // Alpha 0 hides the sprites so that EndFade can raise them from nothing.
            thankYouSprite.material.color =new Color(1.0f,1.0f,1.0f,0.0f);
            copyRightSprite.material.color =new Color(1.0f,1.0f,1.0f,0.0f);
            endSceneSprite.material.color =new Color(1.0f,1.0f,1.0f,0.0f);
            informationButton.gameObject.SetActive(false);
            StartCoroutine(EndFade());

        }

    }

    private void Update(){
          if(Input.GetMouseButtonUp(0)==true){
            touchPos = Input.mousePosition;
            Debug.Log("X= "+touchPos.x+" Y= "+touchPos.y);
            Debug.Log("CHK1");
            if(disabledUI == false){
                Debug.Log("CHK2");
                CheckAction();
            }
        }
    }

    private void Awake(){
    }

    private void OnApplicationQuit(){
        vacanceEndSound.Stop();
        SaveData();

    }

    public void CheckAction(){
    }

    /// <summary>
    /// Blocks taps, waits 2 s after the door sound, then fades the ending picture in over 3 s,
    /// waits 2 s and fades the title in over 4 s. Each loop adds one frame's deltaTime, so alpha
    /// equals elapsed time divided by the fade time. The loop exits only once alpha passes 1.0, so
    /// the last colour set can be slightly above 1.
    /// </summary>
    IEnumerator EndFade(){
        disabledUI = true;
        
        doorCloseSound.Play();
        yield return new WaitForSeconds(2.0f);

        vacanceEndSound.Play();

        float time =0f;
        float fadetime =3.0f;
        float endSceneAlpha =0f;

        while(endSceneAlpha <=1.0f){
            time+=Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
            endSceneAlpha =time/fadetime;
            endSceneSprite.material.color =new Color(1.0f,1.0f,1.0f,endSceneAlpha);
        }

        yield return new WaitForSeconds(2.0f);
        time =0f;
        fadetime =4.0f;
        float thankYouAlpha =0f;

        while(thankYouAlpha <=1.0f){
            time+=Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
            thankYouAlpha =time/fadetime;
            thankYouSprite.material.color =new Color(1.0f,1.0f,1.0f,thankYouAlpha);
        }

        disabledUI = false; 

        informationButton.gameObject.SetActive(true);

        copyRightSprite.material.color =new Color(1.0f,1.0f,1.0f,1.0f);

        StartCoroutine(EndLoop());

    }

  

    /// <summary>
    /// Shows four pictures for 5 s each; 50 rounds take about 1000 s and end on the first picture.
    /// </summary>
    IEnumerator EndLoop(){
        int lp =0;
        while(lp<50){
            endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE_LUNDI2");
            yield return new WaitForSeconds(5.0f);
            endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE_LUNDI3");
            yield return new WaitForSeconds(5.0f);
            endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE_LUNDI4");
            yield return new WaitForSeconds(5.0f);
            endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE_LUNDI");
            yield return new WaitForSeconds(5.0f);
            lp++;
        }
    }

    /// <summary>
    /// A null rectangle becomes a zero-size one, which the strict comparisons never match. The tap
    /// is scaled to reference space, so at 1200x2048 a tap at (300, 1000) becomes (150, 500).
    /// </summary>
    bool CheckTouchPos(TouchPoint touchPoint){
        if(touchPoint == null){touchPoint = new TouchPoint(0,0,0,0);}
        touchPos = Input.mousePosition;

        AdjustTouchPoint();
        if((touchPos.y*adjustHeight)>touchPoint.startPoint.y && (touchPos.y*adjustHeight)<touchPoint.endPoint.y &&
        (touchPos.x*adjustWidth)>touchPoint.startPoint.x && (touchPos.x*adjustWidth)<touchPoint.endPoint.x){
            return true;
        }
        return false;
    }

    void AdjustTouchPoint(){
        adjustWidth=refWidth/Screen.width;
        adjustHeight =refHeight/Screen.height;
    }



    /// <summary>
    /// Matches the "True" written by bool.ToString in SaveData; any other text, including a missing
    /// key's default, gives false.
    /// </summary>
    bool StrToBool(string str){
        if(str == "True"){return true;}
        return false;
    }

    /// <summary>
    /// Ignored while the fade runs; the 0.5 s delay in GoInfo lets searchSound begin before the
    /// scene changes.
    /// </summary>
    public void OnInformationButtonClicked(){
        if(disabledUI ==true){
            return;
        }
        searchSound.Play();
        SaveData();
        StartCoroutine(GoInfo());

    }

    IEnumerator GoInfo(){
    yield return new WaitForSeconds(0.5f);
    UnityEngine.SceneManagement.SceneManager.LoadScene("Info");

    }




    /// <summary>
    /// The keys must match those in SaveData; a missing CHAPTERNUM reads as 0.
    /// </summary>
    public void LoadData(){
        chapterNum = PlayerPrefs.GetInt("CHAPTERNUM");
        japanMode = StrToBool(PlayerPrefs.GetString("JAPANMODE"));
        clearedFlag = StrToBool(PlayerPrefs.GetString("CLEAREDFLAG"));
        fromInfo = StrToBool(PlayerPrefs.GetString("FROMINFO"));
    }
    public void SaveData(){
        PlayerPrefs.SetInt("CHAPTERNUM",chapterNum);
        PlayerPrefs.SetString("JAPANMODE",japanMode.ToString());
        PlayerPrefs.SetString("CLEAREDFLAG",clearedFlag.ToString());
        PlayerPrefs.SetString("FROMINFO",fromInfo.ToString());
    }

        void SetSound(){
        // Depends on component order on this GameObject; fewer than three AudioSources throws
        // IndexOutOfRangeException.
        AudioSource[] sounds =  GetComponents<AudioSource>();
        searchSound =sounds[0];
        vacanceEndSound =sounds[1];
        doorCloseSound =sounds[2];
    }

    void SetPos(){
        allPos = new TouchPoint(0,0,refWidth,refHeight);
    }



    

}
