/*
 * Runs an eight-question betting quiz. The player spreads a bankroll over answer slots and keeps
 * only the stake on the correct answer. Control moves through a chain of delayed coroutines: mode
 * click, logo exit, intro, game-play setup, question pick, category pick, answer reveal. Update
 * then counts down until time runs out or the stop button calls ProcessRightAnswer. When the money
 * counter finishes ticking, WaitUntilMoneyFishCounting starts the next question or ends the game.
 * Shared state covers the bankroll, per-slot bets, question number, timer, and a cursor over chip
 * objects under allMoney whose tags track where each chip is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    //CONTROLLER
    private static GameController gameController;

    /// <summary>
    /// Audio components are assigned in Start and also fetched by object name on first access
    /// through sfx and sbg.
    /// </summary>
    private static AudioFX audioFX;
    private static AudioBG audioBG;
    /// <summary>
    /// Ad component on the same GameObject; Start subscribes to its reward and skip events.
    /// </summary>
    private AdsManager adManager;
    //BLOCK AND CONTROLLER
    public GameObject objLogo;
    public GameObject objMainMenu;
    public GameObject objIntro;
    public GameObject objGamePlay;
    public GameObject objQuestionBar;
    public GameObject objGameWinLose;
    public GameObject objWin;
    public GameObject objLose;
    public GameObject objYourMoneyLeft;
    public GameObject objBtResetMoney;
    public GameObject objBtSponsor;
    public GameObject objBtStopTime;
    public GameObject objBtAddTime;
    public GameObject objLigh5;
    public GameObject objMoneyLeft;
    public GameObject objSponsorSupport;

    //MODE 1: 1M 2: 10M
    private int iGameMode = 1;

    //Money
    private int iTotalMoney = 1000000;

    /// <summary>
    /// Value of one chip, so each add or remove click moves exactly this amount; the mode clicks
    /// set it to 25,000 or 250,000.
    /// </summary>
    private int MIN_MONEY = 25000;

    //MAX_MONEY:1000000
    private int MAX_MONEY = 1000000;

    /// <summary>
    /// Stake per answer slot, indexed 0–3 in the same order as the answer objects and moneySlots;
    /// cleared between questions and after win or lose.
    /// </summary>
    private List<int> arrIBetValue = new List<int>(new int[4]);
    private List<int> arrListOpenID = new List<int>(new int[4]);
    /// <summary>
    /// Money not yet bet on any slot; bets subtract from it, and whatever remains when time stops
    /// is deducted from the bankroll in ProcessRightAnswer.
    /// </summary>
    private int iTotalMoneyInTable = 1000000;

    //Tutorial
    public GameObject objTutorial;

    //Button
    public GameObject objBtCategoryA;

    public GameObject objBtCategoryB;

    //Money
    public Text[] arrTxtMoneyBet;

    public Text txtTotalMoney;
    public Text txtCategoryA;
    public Text texCategoryB;
    public Text textQuestion;
    public Text txtTime;
    public Text txtYourWin;

    public Text txtIntroMoney;
    public Text txtYourMoneyLeftValue;

    //Question

    public Text txtNumberQuestionLeft;
    public Text txtQuestionIncorrect;
    /// <summary>
    /// One marker per question, indexed by question number minus one; WaitingMCTalkCatagory
    /// triggers the current one.
    /// </summary>
    public GameObject[] arrObjQuestion;

    /// <summary>
    /// Answer slot objects and their text, indexed 0–3; GotoSelectQuestion hides the trailing slots
    /// that a question does not use.
    /// </summary>
    public GameObject[] arrObjAnswer;
    public Text[] arrTextAnswer;
    /// <summary>
    /// Four money displays, shown only from ShowQuestion until ResetMoneyBack hides them.
    /// </summary>
    public GameObject[] arrMoneyShow;

    //Gamecontroller value
    private int iCurrentQuestion = 1;

    /// <summary>
    /// Seconds left on the current question, decremented by Update and reloaded from
    /// arrQuestionTime for each new question.
    /// </summary>
    private int iPlayTime = 60;
    /// <summary>
    /// Time.time of the last timer tick; Update measures the next second from it.
    /// </summary>
    private float iBackupTime;
    /// <summary>
    /// True only during the answer phase; it gates the timer and every bet, reset, add-time and
    /// stop handler.
    /// </summary>
    private bool isAnswerQuestion;
    /// <summary>
    /// Loaded from PlayerPrefs in Start and set permanently on the first press of any bet button.
    /// </summary>
    private bool isFinishTutorial;

    //Data
    private DataService ds;

    /// <summary>
    /// Category ids already drawn, passed to ds.GetRandomCategory; each drawn category is appended
    /// straight after its draw.
    /// </summary>
    private List<int> selectedCategory;
    private List<Category> randomCategorys;
    private Category category1;
    private Category category2;

    //Time Play
    private List<int> arrQuestionTime = new List<int>(new int[] { 60, 60, 60, 75, 75, 75, 90, 120 });

    //Number Answer
    private List<int> arrNumberAnserBet = new List<int>(new int[] { 3, 3, 3, 3, 2, 2, 2, 1 });

    /// <summary>
    /// Answers shown per question. arrNumberAnserBet caps how many of those shown slots may hold
    /// money, and is always one less, so at least one shown slot stays empty. Example: question 5
    /// shows 3 answers and allows stakes on at most 2.
    /// </summary>
    private List<int> arrNumberAnser = new List<int>(new int[] { 4, 4, 4, 4, 3, 3, 3, 2 });

    //New Money In Game
    public Transform targetDropMoneyPos;

    public Transform moneyFly;
    public GameObject moneyBonusEffect;
    /// <summary>
    /// One slot per answer, using the same 0–3 index as arrIBetValue.
    /// </summary>
    public MoneySlot[] moneySlots;

    /// <summary>
    /// Rows of chip objects, five positions per row; the cursor fields below address a chip as row,
    /// then position.
    /// </summary>
    public GameObject allMoney;

    /// <summary>
    /// Row of the next chip to bet.
    /// </summary>
    private int currentMoneyIndex = 0;//0-1. 1-2. 2-3. 3-4

    /// <summary>
    /// Position within that row of the next chip to bet; it counts down from 4 as chips leave the
    /// table.
    /// </summary>
    private int currentMoneyInRowIndex = 4;

    /// <summary>
    /// Chips on the table. A last row that is not full holds iNumberBlock % 5 chips.
    /// MoveMoneyToTable rewrites this after each question.
    /// </summary>
    private int iNumberBlock = 40;

    /// <summary>
    /// Slot index (0–3) where ProcessChooseCategory placed the correct answer.
    /// </summary>
    public int iCurrentRightAnswerID = 0;

    /// <summary>
    /// Selects what the reward callback does: 1 starts the 10M mode from the menu, 2 opens the
    /// sponsor panel in game.
    /// </summary>
    private int iRewardedAdsMode = 1;

    //END NEW Money

    //GAME

    private void Awake()
    {
        Application.targetFrameRate = 60;
        // Sets up LeanTween's pool for up to 1000 simultaneous tweens before any Start runs.
        LeanTween.init(1000);
    }

    public static GameController game
    {
        get
        {
            if (gameController == null)
                gameController = FindObjectOfType(typeof(GameController)) as GameController;

            return gameController;
        }
    }

    public static AudioFX sfx
    {
        get
        {
            if (audioFX == null)
                audioFX = GameObject.Find("AudioFX").GetComponent<AudioFX>();

            return audioFX;
        }
    }

    public static AudioBG sbg
    {
        get
        {
            if (audioBG == null)
                audioBG = GameObject.Find("AudioBG").GetComponent<AudioBG>();

            return audioBG;
        }
    }

    /// <summary>
    /// Wires ad events and counter callbacks and leaves only the main menu visible. txtTotalMoney
    /// finishing its count drives the move to the next question; txtIntroMoney's callback does
    /// nothing.
    /// </summary>
    private void Start()
    {
        adManager = GetComponent<AdsManager>();
        adManager.InitAds();
        adManager.onRewardAds += AdManager_onRewardAds;
        adManager.onAdsSkipped += AdManager_onAdsSkipped;

        objMainMenu.SetActive(true);
        objIntro.SetActive(false);
        objGamePlay.SetActive(false);
        objGameWinLose.SetActive(false);
        objTutorial.SetActive(false);

        audioFX = GameObject.Find("AudioFX").GetComponent<AudioFX>();
        audioBG = GameObject.Find("AudioBG").GetComponent<AudioBG>();

        ds = new DataService("data.db");
        this.selectedCategory = new List<int>();
        this.randomCategorys = new List<Category>();

        ShowButtonSupport(false);

        for (int i = 0; i < 4; ++i)
        {
            arrMoneyShow[i].SetActive(false);
        }

        txtTotalMoney.GetComponent<TextTickCount>().onCountDone += WaitUntilMoneyFishCounting;
        txtIntroMoney.GetComponent<TextTickCount>().onCountDone += JustWait;

        // Any stored value other than 0 counts as a finished tutorial.
        int finishTutorial = PlayerPrefs.GetInt("isFinishTutorial", 0);
        if (finishTutorial == 0)
        {
            isFinishTutorial = false;
        }
        else
        {
            isFinishTutorial = true;
        }
        // Menu music waits for the welcome clip to end and starts only if the menu is still
        // showing.
        StartCoroutine(PlaySoundBackgroundMenu(sbg.sbgWelcome.length, true));
    }

    /// <summary>
    /// With check_state true, the music plays only if the main menu is still active after the
    /// delay, so it does not start once a mode has been chosen. With check_state false it always
    /// plays.
    /// </summary>
    private IEnumerator PlaySoundBackgroundMenu(float delay, bool check_state)
    {
        yield return new WaitForSeconds(delay);
        if (check_state && objMainMenu.activeSelf)
        {
            sbg.playBackgroundMenu();
        }
        else if (!check_state)
        {
            sbg.playBackgroundMenu();
        }
    }

    private void Update()
    {
        float currentTime = Time.time;
        // A tick needs more than one second since the last tick, so at 60 fps it lands on the
        // first frame after that. Example: last tick at 10.0 s, so the next one fires on the frame
        // at about 11.02 s.
        if (currentTime - iBackupTime > 1f && iPlayTime > 0 && isAnswerQuestion)
        {
            if (iPlayTime > 0)
            {
                iPlayTime--;
            }
            // Voice cues fire exactly at 30, 20, 15 and 10 seconds left.
            if (iPlayTime == 30)
            {
                sfx.play30s();
            }
            else if (iPlayTime == 20)
            {
                sfx.play20s();
            }
            else if (iPlayTime == 15)
            {
                sfx.play15s();
            }
            else if (iPlayTime == 10)
            {
                sfx.playMCCountDown();
            }
            // A value of 60 or more is shown as minutes and seconds, with the minutes padded by a
            // literal "0". Example: 75 becomes "01:15".
            if (iPlayTime >= 60)
            {
                int tmpMinute = (iPlayTime / 60);
                int tmpSecond = (iPlayTime - tmpMinute * 60);
                if (tmpSecond >= 10)
                {
                    txtTime.GetComponent<Text>().text = "0" + tmpMinute + ":" + tmpSecond;
                }
                else
                {
                    txtTime.GetComponent<Text>().text = "0" + tmpMinute + ":0" + tmpSecond;
                }
                txtTime.GetComponent<Text>().color = Color.white;
            }
            else if (iPlayTime < 10)
            {
                txtTime.GetComponent<Text>().text = "00:0" + iPlayTime;
                txtTime.GetComponent<Text>().color = Color.red;
            }
            else
            {
                // From 10 to 59 seconds no padding is needed, e.g. 45 shows "00:45".
                txtTime.GetComponent<Text>().text = "00:" + iPlayTime;
                txtTime.GetComponent<Text>().color = Color.white;
            }

            // Running out of time takes the same settlement path as StopTimeClick, without the
            // stop sound.
            if (iPlayTime == 0)
            {
                isAnswerQuestion = false;
                ShowButtonSupport(false);
                ProcessRightAnswer();
                RemoveAllMoneyLeftOnTable();
            }
            iBackupTime = currentTime;
        }
    }

    /// <summary>
    /// The four support buttons are always shown or hidden together.
    /// </summary>
    public void ShowButtonSupport(bool status)
    {
        objBtAddTime.SetActive(status);
        objBtResetMoney.SetActive(status);
        objBtSponsor.SetActive(status);
        objBtStopTime.SetActive(status);
    }

    //EVENTS
    public void PlayMode1Click(Button b1)
    {
        b1.GetComponent<Animator>().SetTrigger("CLICK");
        // The coroutine waits before reading the mode fields, so setting them after starting it
        // still takes effect.
        StartCoroutine(ShowLogoOut(0.6f, 1));
        iGameMode = 1;
        iTotalMoney = 1000000;
        iTotalMoneyInTable = iTotalMoney;

        // In both modes a chip is 1/40 of the bankroll (1,000,000 / 25,000 = 10,000,000 / 250,000
        // = 40), matching the 40 chips in iNumberBlock.
        MAX_MONEY = iTotalMoney;
        MIN_MONEY = 25000;
    }

    /// <summary>
    /// The 10M mode goes through a rewarded ad. If ShowRewardAds returns false, an interstitial is
    /// shown and the reward handler is called directly, so the game still starts. With
    /// iRewardedAdsMode 1 that handler calls ShowLogoOut with mode 10.
    /// </summary>
    public void PlayMode2Click(Button b2)
    {
        iRewardedAdsMode = 1;
        b2.GetComponent<Animator>().SetTrigger("CLICK");
        if (!adManager.ShowRewardAds())
        {
            adManager.ShowIntersialAds();
            AdManager_onRewardAds(string.Empty, 1);
        }
        iGameMode = 2;
        iTotalMoney = 10000000;
        iTotalMoneyInTable = iTotalMoney;

        MAX_MONEY = iTotalMoney;
        MIN_MONEY = 250000;
    }

    //LOGO OUT
    private IEnumerator ShowLogoOut(float delay, int mode)
    {
        sbg.Stop();
        sfx.Stop();

        if (mode == 1)
        {
            sfx.playStart();
        }
        else if (mode == 10)
        {
            sfx.playStart10();
        }
        yield return new WaitForSeconds(delay);

        objLogo.GetComponent<Animator>().SetTrigger("LOGOOUT");
        StartCoroutine(GotoIntro(1f));
    }

    /// <summary>
    /// The intro money count starts 1.2 s and game play 7 s after this point, both timed from here.
    /// </summary>
    private IEnumerator GotoIntro(float delay)
    {
        yield return new WaitForSeconds(delay);
        objMainMenu.SetActive(false);
        objIntro.SetActive(true);

        StartCoroutine(ShowIntroMoney(1.2f));
        StartCoroutine(GotoGamePlay(7f));
    }

    private IEnumerator ShowIntroMoney(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.txtIntroMoney.GetComponent<TextTickCount>().SetMoneyIntro(iTotalMoney);
    }

    public void JustWait()
    {
    }

    /// <summary>
    /// Resets the screen, answer slots, question markers and money slots for question 1, then
    /// starts the question announcement.
    /// </summary>
    private IEnumerator GotoGamePlay(float delay)
    {
        yield return new WaitForSeconds(delay);
        objIntro.SetActive(false);
        objSponsorSupport.SetActive(false);
        objGamePlay.SetActive(true);
        iCurrentQuestion = 1;

        iTotalMoneyInTable = iTotalMoney;
        txtTotalMoney.GetComponent<Text>().text = FormatMoney(iTotalMoneyInTable);
        objQuestionBar.GetComponent<Animator>().Play("Normal");

        for (int i = 0; i < 4; ++i)
        {
            arrObjAnswer[i].SetActive(true);
            arrObjAnswer[i].GetComponent<Animator>().Play("Normal");
        }
        for (int i = 0; i < 8; ++i)
        {
            arrObjQuestion[i].GetComponent<Animator>().Play("anQuestionNormal");
        }

        foreach (MoneySlot mZ in moneySlots)
        {
            mZ.ResetMoneySlot();
        }

        //PlaySound
        sbg.playBackground();

        //Show money

        txtYourMoneyLeftValue.text = FormatMoney(iTotalMoney);
        txtYourMoneyLeftValue.color = Color.yellow;
        // Questions left counts the current one, so question 1 shows 8.
        txtNumberQuestionLeft.text = string.Empty + (8 - (iCurrentQuestion - 1));
        // Add-time is re-enabled only here, so it can be used once per game.
        objBtAddTime.GetComponent<Button>().interactable = true;

        StartCoroutine(GotoSelectQuestion(iCurrentQuestion, 1.5f));
    }

    /// <summary>
    /// Clears the money slots, shows the money-left panels, and hides the answer slots this
    /// question does not use.
    /// </summary>
    private IEnumerator GotoSelectQuestion(int question, float delay)
    {
        yield return new WaitForSeconds(delay);
        sfx.playQuestions(iCurrentQuestion);

        //RESET STACK BET
        foreach (MoneySlot mZ in moneySlots)
        {
            mZ.ResetMoneySlot();
        }

        this.txtNumberQuestionLeft.gameObject.SetActive(true);
        objMoneyLeft.SetActive(true);
        objYourMoneyLeft.SetActive(true);

        // The sponsor hint is re-enabled for every question except the last; SponsorClick disables
        // it after each use.
        if (iCurrentQuestion < 8)
        {
            objBtSponsor.GetComponent<Button>().interactable = true;
        }

        int numberAnswer;
        numberAnswer = arrNumberAnser[iCurrentQuestion - 1];
        // The answer counts only fall from one question to the next (4, 3, 2), so slots hidden
        // here stay correctly hidden. All four are reactivated only in GotoGamePlay.
        if (numberAnswer == 2)
        {
            arrObjAnswer[2].SetActive(false);
            arrObjAnswer[3].SetActive(false);
        }
        else if (numberAnswer == 3)
        {
            arrObjAnswer[3].SetActive(false);
        }

        // The category step waits for the length of this question's announcement clip.
        StartCoroutine(GotoSelectCatagory(iCurrentQuestion, sfx.getQuestionDuration(iCurrentQuestion)));
    }

    private IEnumerator GotoSelectCatagory(int question, float delay)
    {
        yield return new WaitForSeconds(delay);
        sfx.playShowCatagory();

        StartCoroutine(WaitingMCTalkCatagory(iCurrentQuestion, 1.8f));
    }

    private IEnumerator WaitingMCTalkCatagory(int question, float delay)
    {
        yield return new WaitForSeconds(delay);

        objYourMoneyLeft.SetActive(false);
        arrObjQuestion[question - 1].GetComponent<Animator>().SetTrigger("SELECT");

        StartCoroutine(ShowCategory(iCurrentQuestion, 0.5f));
    }

    /// <summary>
    /// Opens both category buttons and draws the two categories to offer.
    /// </summary>
    private IEnumerator ShowCategory(int questionID, float delay)
    {
        yield return new WaitForSeconds(delay);

        objQuestionBar.GetComponent<Animator>().SetTrigger("SHOWCATEGORY");

        objBtCategoryA.GetComponent<Button>().interactable = true;
        objBtCategoryB.GetComponent<Button>().interactable = true;

        ProcessChooseQuestion(questionID);
    }

    //Category1
    public void CategoryAClick()
    {
        objQuestionBar.GetComponent<Animator>().SetTrigger("CHOOSE1");
        objBtCategoryA.GetComponent<Button>().interactable = false;
        StartCoroutine(ShowAnswer(0, iCurrentQuestion, 0.5f));
        ProcessChooseCategory(this.category1);
        if (!isFinishTutorial)
        {
            objTutorial.SetActive(false);
        }
    }

    //Category2
    public void CategoryBClick()
    {
        objQuestionBar.GetComponent<Animator>().SetTrigger("CHOOSE2");
        objBtCategoryB.GetComponent<Button>().interactable = false;
        StartCoroutine(ShowAnswer(1, iCurrentQuestion, 0.5f));
        ProcessChooseCategory(category2);
        if (!isFinishTutorial)
        {
            objTutorial.SetActive(false);
        }
    }

    /// <summary>
    /// Draws two categories. The first id is added to selectedCategory before the second draw, so
    /// the list passed to the second call already contains it.
    /// </summary>
    public void ProcessChooseQuestion(int questionID)
    {
        category1 = ds.GetRandomCategory(this.selectedCategory);
        this.selectedCategory.Add(category1.Id);
        this.txtCategoryA.GetComponent<Text>().text = string.Empty + category1.Name;
        category2 = ds.GetRandomCategory(this.selectedCategory);
        this.selectedCategory.Add(category2.Id);
        this.texCategoryB.GetComponent<Text>().text = string.Empty + category2.Name;

        //tutorial
        if (!isFinishTutorial)
        {
            objTutorial.SetActive(true);
            objTutorial.GetComponent<Animator>().Play("anHandCategory");
        }
    }

    /// <summary>
    /// Shows a question of the chosen category and its answers.
    /// </summary>
    /// <param name="chosenCategory">Chosen category.</param>
    public void ProcessChooseCategory(Category chosenCategory)
    {
        // Difficulty level by question: 1–2 give level 1, 3–4 level 2, 5–6 level 3, 7 level 4, 8
        // level 5.
        int level = 1;
        switch (iCurrentQuestion)
        {
            case 1:
            case 2:
                level = 1;
                break;

            case 3:
            case 4:
                level = 2;
                break;

            case 5:
            case 6:
                level = 3;
                break;

            case 7:
                level = 4;
                break;

            case 8:
                level = 5;
                break;

            default:
                level = 1;
                break;
        }

        Question q = ds.GetQuestionByCategory(chosenCategory.Id, level);
        this.textQuestion.gameObject.SetActive(true);
        this.textQuestion.GetComponent<Text>().text = string.Empty + q.Content;
        IEnumerable<Answer> answerList = ds.GetAnswerList(q.Id);
        LogHelper.ToConsole(answerList);
        int indexUpdate = 0;
        int cUpdate = 0;
        Answer correctA = null;
        bool needMark = false;

        int numberAnswer;
        numberAnswer = arrNumberAnser[iCurrentQuestion - 1];

        // With 4 answers shown, every answer fills the slots in order. With fewer, wrong answers
        // are dropped only until one answer has been counted, so they are skipped only when they
        // come first. Example with 2 shown and order W1, W2, C, W3: W1 and W2 are skipped, C goes
        // to slot 0 and W3 to slot 1. The slot where the first correct answer lands becomes
        // iCurrentRightAnswerID.
        foreach (Answer a in answerList)
        {
            if (numberAnswer == 4)
            {
                arrTextAnswer[indexUpdate].GetComponent<Text>().text = string.Empty + a.Content;
                arrTextAnswer[indexUpdate].GetComponent<Text>().color = Color.white;

                if (a.IsAnswer == 1 && !needMark)
                {
                    correctA = a;
                    iCurrentRightAnswerID = indexUpdate;
                    needMark = true;
                }
                indexUpdate++;
            }
            else if (numberAnswer == 3)
            {
                if (a.IsAnswer == 1 && !needMark)
                {
                    arrTextAnswer[indexUpdate].GetComponent<Text>().text = string.Empty + a.Content;
                    arrTextAnswer[indexUpdate].GetComponent<Text>().color = Color.white;
                    correctA = a;
                    iCurrentRightAnswerID = indexUpdate;
                    needMark = true;

                    indexUpdate++;
                    cUpdate++;
                }
                else if (cUpdate == 0)
                {
                    cUpdate++;
                    continue;
                }
                else
                {
                    arrTextAnswer[indexUpdate].GetComponent<Text>().text = string.Empty + a.Content;
                    arrTextAnswer[indexUpdate].GetComponent<Text>().color = Color.white;

                    indexUpdate++;
                    cUpdate++;
                }
            }
            else if (numberAnswer == 2)
            {
                if (a.IsAnswer == 1 && !needMark)
                {
                    arrTextAnswer[indexUpdate].GetComponent<Text>().text = string.Empty + a.Content;
                    arrTextAnswer[indexUpdate].GetComponent<Text>().color = Color.white;
                    correctA = a;
                    iCurrentRightAnswerID = indexUpdate;
                    needMark = true;

                    indexUpdate++;
                    cUpdate++;
                }
                else if (cUpdate == 0 || cUpdate == 1)
                {
                    cUpdate++;
                }
                else
                {
                    arrTextAnswer[indexUpdate].GetComponent<Text>().text = string.Empty + a.Content;
                    arrTextAnswer[indexUpdate].GetComponent<Text>().color = Color.white;

                    indexUpdate++;
                    cUpdate++;
                }
            }
        }
        this.textQuestion.gameObject.SetActive(true);
        this.textQuestion.GetComponent<Text>().text = string.Empty + q.Content;
        LogHelper.Log(correctA.ToString());
    }

    /// <summary>
    /// Answers are revealed one second apart (0, 1, 2, 3 s). The question bar follows 5 s after
    /// this point, and the answer phase opens there.
    /// </summary>
    private IEnumerator ShowAnswer(int category, int question, float delay)
    {
        sfx.playChooseCatagory();
        yield return new WaitForSeconds(delay);

        int numberAnswer;
        numberAnswer = arrNumberAnser[iCurrentQuestion - 1];
        for (int i = 0; i < numberAnswer; ++i)
        {
            StartCoroutine(ShowEachAnswer(category, i, 1f * i));
        }

        StartCoroutine(ShowQuestion(category, iCurrentQuestion, 5f));
    }

    private IEnumerator ShowEachAnswer(int category, int id, float delay)
    {
        yield return new WaitForSeconds(delay);

        sfx.playShowAnswer();
        arrObjAnswer[id].GetComponent<Animator>().SetTrigger("SHOW");
    }

    /// <summary>
    /// Starts the answer phase: the timer runs, the support buttons appear, and betting is allowed.
    /// </summary>
    private IEnumerator ShowQuestion(int category, int id, float delay)
    {
        yield return new WaitForSeconds(delay);

        sfx.playShowQuestion();
        if (category == 0)
        {
            objQuestionBar.GetComponent<Animator>().SetTrigger("SHOWQUESTION1");
        }
        else
        {
            objQuestionBar.GetComponent<Animator>().SetTrigger("SHOWQUESTION2");
        }

        //Trigger play game
        isAnswerQuestion = true;

        ShowButtonSupport(true);

        //Show money
        for (int i = 0; i < 4; ++i)
        {
            arrMoneyShow[i].SetActive(true);
        }

        objLigh5.SetActive(false);
        if (!isFinishTutorial)
        {
            objTutorial.SetActive(true);
            objTutorial.GetComponent<Animator>().Play("anHandBetMoney");
        }
    }

    /// <summary>
    /// Adds one chip from the table to slot id. The first press of any bet button ends the tutorial
    /// for good, even outside the answer phase.
    /// </summary>
    public void AddButtonClick(int id)
    {
        if (!isFinishTutorial)
        {
            objTutorial.SetActive(false);
            isFinishTutorial = true;
            PlayerPrefs.SetInt("isFinishTutorial", 1);
        }
        if (!isAnswerQuestion)
        {
            return;
        }

        //SPECIAL: If not open ==0 and have to open another answer -> Show tutorial to re-open
        if (arrIBetValue[id] == 0 && !CanBetMoneyMoney(iCurrentQuestion))
        {
            objTutorial.SetActive(true);
            objTutorial.GetComponent<Animator>().Play("anEmptySlot");
            StartCoroutine(HideGuide(1.5f));
            sfx.playMoneyCantBet();

            return;
        }

        // Needs room in the slot and at least one full chip left on the table.
        if (arrIBetValue[id] < MAX_MONEY && iTotalMoneyInTable >= MIN_MONEY)
        {
            // Eight rows of five positions hold the 40 chips.
            if (currentMoneyIndex < 8)
            {
                // Only a chip still tagged NORMAL can be bet. Otherwise nothing moves, but the
                // labels are refreshed.
                Transform ac = allMoney.transform.GetChild(currentMoneyIndex).GetChild(currentMoneyInRowIndex);
                if (ac.CompareTag("NORMAL"))
                {
                    sfx.playMoneyIncrease();
                    // The cursor walks down each row. When a row is used up it moves to the next
                    // row at position 4, except for a last row that is not full. Example: with 37
                    // chips, 37 / 5 = 7 and 37 % 5 = 2, so row 7 starts at position 1.
                    currentMoneyInRowIndex--;
                    //processing 'index'
                    if (currentMoneyInRowIndex < 0)
                    {
                        currentMoneyIndex++;
                        //special
                        if (currentMoneyIndex == iNumberBlock / 5)
                        {
                            int iMBlock = iNumberBlock % 5;
                            if (iMBlock == 0)
                            {
                                currentMoneyInRowIndex = 4;
                            }
                            else
                            {
                                currentMoneyInRowIndex = iMBlock - 1;
                            }
                        }
                        else
                        {
                            currentMoneyInRowIndex = 4;
                        }
                    }
                    //End processing 'index'
                    moneySlots[id].MoneyIn(ac, id);
                    moneySlots[id].onFlyingDone += GameController_onFlyingDone;
                    // HASFLIED marks a chip that has left the table. ReduceButtonClick refuses to
                    // act while any chip carries this tag and takes back only chips tagged
                    // FLYINGDONE.
                    ac.tag = "HASFLIED";
                    iTotalMoneyInTable -= MIN_MONEY;
                    arrIBetValue[id] += MIN_MONEY;
                }
            }
        
            arrTxtMoneyBet[id].GetComponent<Text>().text = FormatMoney(arrIBetValue[id]);
            txtTotalMoney.GetComponent<Text>().text = FormatMoney(iTotalMoneyInTable);
        }
        else
        {
            sfx.playMoneyCantBet();
        }
    }

    private IEnumerator HideGuide(float delay)
    {
        yield return new WaitForSeconds(delay);
        objTutorial.SetActive(false);
    }

    /// <summary>
    /// Shows a floating gain label over the slot. The text is fixed per mode and matches MIN_MONEY.
    /// </summary>
    private void GameController_onFlyingDone(int slotIndex)
    {
        Debug.Log("Flying Done:" + slotIndex);
        GameObject mB = Instantiate(moneyBonusEffect, moneySlots[slotIndex].transform.parent);
        mB.transform.position = moneySlots[slotIndex].transform.position;
        if (iGameMode == 1)
        {
            mB.GetComponent<MoneyBonus>().StartFly("+$25K");
        }
        else
        {
            mB.GetComponent<MoneyBonus>().StartFly("+$250K");
        }
    }

    /// <summary>
    /// Returns to the menu and restores the chip grid; the bankroll is reset by the next mode
    /// click.
    /// </summary>
    public void RetryButtonClick()
    {
        sfx.playClick();
        objGameWinLose.SetActive(false);
        objMainMenu.SetActive(true);

        ResetAllMoneyForReplay();
    }

    /// <summary>
    /// Takes one chip back from slot id and walks the table cursor back toward the chips already
    /// bet.
    /// </summary>
    public void ReduceButtonClick(int id)
    {
        if (!isAnswerQuestion)
        {
            return;
        }

        // Needs money in the slot and a table that is not already full.
        if (arrIBetValue[id] > 0 && iTotalMoneyInTable < MAX_MONEY)
        {
            if (moneySlots[id].IsOutOfMoney())
            {
                Debug.Log("Out of money!!");
                return;
            }
            //GAME BUG when iCurrentBackStackMoney = 0 -> decrease money -> incorrect money Slot
            if (currentMoneyIndex == 0 && currentMoneyInRowIndex > 4)
            {
                currentMoneyIndex = 0;
                return;
            }

            //Prevent un-clear current index
            int numberChild = allMoney.transform.childCount;
            // Any chip still in flight blocks removal, and the method returns silently.
            for (int i = 0; i < numberChild; ++i)
            {
                Transform child = allMoney.transform.GetChild(i);
                int numberChild1 = child.childCount;
                for (int j = 0; j < numberChild1; ++j)
                {
                    Transform child1 = child.GetChild(j);
                    if (child1.CompareTag("HASFLIED"))
                    {
                        return;
                    }
                }
            }

            //END

            //processing 'index'
            if (currentMoneyIndex == iNumberBlock / 5)
            {
                // Reverses AddButtonClick's move. The position rises within a row, and after a
                // row's top position it wraps to position 0 of the previous row, which is the last
                // chip taken from that row. Example: row 3 at position 4 goes to row 2 at position
                // 0.
                if (currentMoneyInRowIndex == 4)
                {
                    currentMoneyInRowIndex = 0;
                    currentMoneyIndex--;
                }
                else if (currentMoneyInRowIndex == iNumberBlock % 5 - 1)
                {
                    currentMoneyInRowIndex = 0;
                    currentMoneyIndex--;
                }
                else
                {
                    currentMoneyInRowIndex++;
                }
            }
            else if (currentMoneyInRowIndex == 4)
            {
                currentMoneyInRowIndex = 0;
                currentMoneyIndex--;
            }
            else
            {
                currentMoneyInRowIndex++;
            }

            // Stepping back from row 0 would underflow, so it clamps and stops.
            if (currentMoneyIndex < 0)
            {
                currentMoneyIndex = 0;
                return;
            }

            Transform acZ = allMoney.transform.GetChild(currentMoneyIndex).GetChild(currentMoneyInRowIndex);
            // Only a chip that has finished landing in a slot is returned. Retagging it NORMAL
            // makes it available to AddButtonClick again.
            if (acZ.CompareTag("FLYINGDONE"))
            {
                //Update Stacks UI
                moneySlots[id].MoneyOut(acZ);

                GameObject mB = Instantiate(moneyBonusEffect, moneySlots[id].transform.parent);
                mB.transform.position = moneySlots[id].transform.position;
                mB.GetComponentInChildren<TMPro.TextMeshProUGUI>().color = Color.red;
                if (iGameMode == 1)
                {
                    mB.GetComponent<MoneyBonus>().StartFly("-$25K");
                }
                else
                {
                    mB.GetComponent<MoneyBonus>().StartFly("-$250K");
                }
                acZ.tag = "NORMAL";
                iTotalMoneyInTable += MIN_MONEY;
                arrIBetValue[id] -= MIN_MONEY;

                arrTxtMoneyBet[id].GetComponent<Text>().text = FormatMoney(arrIBetValue[id]);
                txtTotalMoney.GetComponent<Text>().text = FormatMoney(iTotalMoneyInTable);

                sfx.playMoneyDecrease();
            }
        }
        else
        {
            sfx.playMoneyCantBet();
        }
    }

    /// <summary>
    /// Counts the shown slots that hold money and returns false once the count reaches the cap for
    /// this question. Example: question 8 shows 2 slots with a cap of 1, so once A holds money an
    /// empty B cannot take a bet.
    /// </summary>
    public bool CanBetMoneyMoney(int questionID)
    {
        int num = 0;
        for (int i = 0; i < arrNumberAnser[questionID - 1]; i++)
        {
            if (arrIBetValue[i] != 0)
            {
                num++;
            }
        }

        if (num >= arrNumberAnserBet[questionID - 1])
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Hides table chips and then rebuilds the grid from the winning slot's chips through
    /// MoveMoneyToTable.
    /// </summary>
    private void ResetMoneyBack()
    {
        //Reset money
        currentMoneyIndex = 0;
        currentMoneyInRowIndex = 0;

        // Walks the rows in order and stops when (row + 1) * (position + 1) reaches 40, which
        // first happens at row 7, position 4.
        while (true)
        {
            if (currentMoneyInRowIndex > 4)
            {
                currentMoneyInRowIndex = 0;
                currentMoneyIndex++;
            }
            if ((currentMoneyIndex + 1) * (currentMoneyInRowIndex + 1) >= 40)
            {
                break;
            }
            Transform ac = allMoney.transform.GetChild(currentMoneyIndex).GetChild(currentMoneyInRowIndex);
            ac.gameObject.tag = "HASDROPPED";
            ac.gameObject.SetActive(false);
            currentMoneyInRowIndex++;
        }

        // The out parameters overwrite the cursor and the chip count with the state that MoneySlot
        // builds from the winning stake.
        moneySlots[iCurrentRightAnswerID].MoveMoneyToTable(allMoney, out currentMoneyIndex, out currentMoneyInRowIndex, out iNumberBlock);

        for (int i = 0; i < 4; ++i)
        {
            arrMoneyShow[i].SetActive(false);
        }
    }

    /// <summary>
    /// Makes every chip visible and NORMAL again and resets the cursor to the full 40-chip layout.
    /// </summary>
    private void ResetAllMoneyForReplay()
    {
        int numberChild = allMoney.transform.childCount;
        for (int i = 0; i < numberChild; ++i)
        {
            Transform child = allMoney.transform.GetChild(i);
            int numberChild1 = child.childCount;
            for (int j = 0; j < numberChild1; ++j)
            {
                Transform child1 = child.GetChild(j);
                child1.gameObject.SetActive(true);
                child1.tag = "NORMAL";
                child1.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        currentMoneyIndex = 0;
        currentMoneyInRowIndex = 4;
        iNumberBlock = 40;
    }

    /// <summary>
    /// Shows the result screen and starts menu music after the win or lose clip. It resets the
    /// question number, the bets and the timer for question 1, then shows an interstitial.
    /// </summary>
    public void ShowWinLose(bool isWin)
    {
        objGamePlay.SetActive(false);
        objGameWinLose.SetActive(true);

        objYourMoneyLeft.SetActive(false);

        sbg.Stop();
        StartCoroutine(PlaySoundBackgroundMenu(isWin ? sfx.sfxWin.length : sfx.sfxLose.length, false));

        if (isWin)
        {
            sfx.playWin();

            objWin.SetActive(true);
            objLose.SetActive(false);
        }
        else
        {
            sfx.playLose();

            objWin.SetActive(false);
            objLose.SetActive(true);
        }

        iCurrentQuestion = 1;
        for (int i = 0; i < 4; ++i)
        {
            arrIBetValue[i] = 0;
        }

        iPlayTime = arrQuestionTime[iCurrentQuestion - 1];

        //Show Admod
        adManager.ShowIntersialAds();
    }

    /// <summary>
    /// Clears all bets during the answer phase. iTotalMoney still equals this question's starting
    /// money, because it only drops at settlement, so it restores the table total.
    /// </summary>
    public void ResetMoneyClick(Button bt)
    {
        if (!isAnswerQuestion)
        {
            return;
        }
        bool playSound = false;
        for (int i = 0; i < 4; ++i)
        {
            if (arrIBetValue[i] > 0)
            {
                playSound = true;
            }
            arrIBetValue[i] = 0;
            arrTxtMoneyBet[i].GetComponent<Text>().text = FormatMoney(arrIBetValue[i]);
        }
        txtTotalMoney.GetComponent<Text>().text = FormatMoney(iTotalMoney);
        MoneyFlyingBackToTable();
        iTotalMoneyInTable = iTotalMoney;

        if (playSound)
            sfx.playMoneyReset();
    }

    /// <summary>
    /// Moves the bet money back to the table.
    /// </summary>
    private void MoneyFlyingBackToTable()
    {
        // Turns every chip that is in flight or already in a slot back to NORMAL and counts the
        // NORMAL chips. The cursor goes to row 0 at position min(count, 5) - 1. Example: 40 chips
        // give position 4, 3 chips give position 2.
        int currentIndex = 0;
        currentMoneyIndex = 0;
        currentMoneyInRowIndex = 0;

        while (true)
        {
            if (currentMoneyInRowIndex > 4)
            {
                currentMoneyInRowIndex = 0;
                currentMoneyIndex++;
            }
            if (currentMoneyIndex >= 8)
            {
                break;
            }

            Transform ac = allMoney.transform.GetChild(currentMoneyIndex).GetChild(currentMoneyInRowIndex);
            if (ac.gameObject.tag == "FLYINGDONE" || ac.gameObject.tag == "HASFLIED")
            {
                ac.gameObject.tag = "NORMAL";
                ac.gameObject.SetActive(true);
                ac.transform.localScale = new Vector3(1, 1, 1);
            }

            if (ac.gameObject.tag == "NORMAL")
            {
                currentIndex++;
            }

            currentMoneyInRowIndex++;
        }

        if (currentIndex > 4)
        {
            currentMoneyInRowIndex = 4;
        }
        else if (currentIndex > 0)
        {
            currentMoneyInRowIndex = currentIndex - 1;
        }

        currentMoneyIndex = 0;
        foreach (MoneySlot mZ in moneySlots)
        {
            mZ.ResetMoneySlot();
        }
    }

    /// <summary>
    /// Names one wrong answer by letter. listFalse holds the three slot indices other than the
    /// right one, in ascending order. The hint text is set now; the reward handler shows the panel.
    /// </summary>
    public void SponsorClick(Button bt)
    {
        sfx.playClick();
        iRewardedAdsMode = 2;
        List<int> listFalse = new List<int>(new int[] { 0, 1, 2, 3 });
        listFalse.Remove(iCurrentRightAnswerID);
        int numberAnswer = arrNumberAnser[iCurrentQuestion - 1];
        // The int overload of Random.Range excludes its upper bound, so this picks from the first
        // numberAnswer - 1 wrong options. With 3 options shown it picks index 0 or 1 only, which
        // keeps the hidden fourth slot out of the pick unless the right answer sits among the first
        // three.
        int selectNumber = Random.Range(0, numberAnswer - 1);
        int selectGet = listFalse[selectNumber];
        string result = string.Empty;
        if (selectGet == 0)
        {
            result = "A";
        }
        else if (selectGet == 1)
        {
            result = "B";
        }
        else if (selectGet == 2)
        {
            result = "C";
        }
        else
        {
            result = "D";
        }
        txtQuestionIncorrect.text = result;
        bt.GetComponent<Button>().interactable = false;
        if (!adManager.ShowRewardAds())
        {
            adManager.ShowIntersialAds();
            AdManager_onRewardAds(string.Empty, 1);
        }
    }

    /// <summary>
    /// Ends the answer phase early and settles it the same way as running out of time.
    /// </summary>
    public void StopTimeClick(Button bt)
    {
        if (isAnswerQuestion)
        {
            isAnswerQuestion = false;
            ShowButtonSupport(false);
            sfx.Stop();
            sfx.playStopTimer();
            ProcessRightAnswer();
            RemoveAllMoneyLeftOnTable();
        }
    }

    /// <summary>
    /// Removes all money left on table.
    /// </summary>
    public void RemoveAllMoneyLeftOnTable()
    {
        int numberChild = allMoney.transform.childCount;
        for (int i = 0; i < numberChild; ++i)
        {
            Transform child = allMoney.transform.GetChild(i);
            int numberChild1 = child.childCount;
            for (int j = 0; j < numberChild1; ++j)
            {
                Transform child1 = child.GetChild(j);
                if (child1.CompareTag("NORMAL"))
                {
                    child1.tag = "HASDROPPED";
                    child1.gameObject.SetActive(false);
                }
            }
        }

        GameObject mB = Instantiate(moneyBonusEffect, txtTotalMoney.transform.parent);
        mB.GetComponentInChildren<TMPro.TextMeshProUGUI>().color = Color.red;
        mB.transform.position = txtTotalMoney.transform.position;

        mB.GetComponent<MoneyBonus>().StartFly("-$" + iTotalMoneyInTable.ToString());
        txtTotalMoney.GetComponent<Text>().text = "$0";
    }

    /// <summary>
    /// Adds 30 seconds and disables the button; it is only re-enabled when a new game starts.
    /// </summary>
    public void AddTimeClick(Button bt)
    {
        if (isAnswerQuestion)
        {
            iPlayTime += 30;
            bt.GetComponent<Button>().interactable = false;
            sfx.Stop();
            sfx.playTimeAdd();
        }
    }

    /// <summary>
    /// Settles the question. The unbet money and every wrong slot's stake come off the bankroll,
    /// leaving exactly the stake on the right slot. Example: 1,000,000 with 600,000 on the right
    /// slot, 300,000 on a wrong one and 100,000 unbet leaves 600,000.
    /// </summary>
    public void ProcessRightAnswer()
    {
        //Right answer
        List<int> listFalse = new List<int>(new int[] { 0, 1, 2, 3 });
        listFalse.Remove(iCurrentRightAnswerID);
        int numberAnswer = arrNumberAnser[iCurrentQuestion - 1];
        float waitTime = 0;

        iTotalMoney -= iTotalMoneyInTable;

        //Show wrong
        for (int i = 0; i < numberAnswer - 1; ++i)
        {
            int timeDelayQ = 3;
            waitTime += timeDelayQ;
            iTotalMoney -= arrIBetValue[listFalse[i]];
            StartCoroutine(ShowDropMoney(listFalse[i], waitTime, i, numberAnswer - 2));
        }

        StartCoroutine(ProcessNextQuestion(waitTime + 4));
    }

    /// <summary>
    /// Plays win sounds when the right slot holds a stake, using the money-back variant on the
    /// final drop. A zero bankroll on the final drop plays the lose sound.
    /// </summary>
    private IEnumerator ShowDropMoney(int boxID, float delay, int id, int maxQ)
    {
        yield return new WaitForSeconds(delay);
        if (boxID != iCurrentRightAnswerID && arrIBetValue[iCurrentRightAnswerID] > 0)
        {
            if (id == maxQ)
            {
                sfx.playDropWinMoneyBack();
            }
            else
            {
                sfx.playDropWin();
            }
        }
        else if (iTotalMoney == 0 && id == maxQ)
        {
            sfx.playDropLose();
        }
        else
        {
            sfx.playDrop();
        }

        arrObjAnswer[boxID].GetComponent<Animator>().SetTrigger("DROP");
        moneySlots[boxID].ResetMoneySlot();

        if (arrIBetValue[boxID] != 0)
        {
            arrTextAnswer[boxID].GetComponent<Text>().text = "-" + FormatMoney(arrIBetValue[boxID]);
            arrTextAnswer[boxID].GetComponent<Text>().color = Color.red;
        }
        else
        {
            arrTextAnswer[boxID].GetComponent<Text>().text = "$0";
            arrTextAnswer[boxID].GetComponent<Text>().color = Color.white;
        }

        arrTxtMoneyBet[boxID].GetComponent<Text>().text = "$0";
    }

    /// <summary>
    /// Starts the bankroll count animation; its onCountDone event calls WaitUntilMoneyFishCounting.
    /// </summary>
    private IEnumerator ProcessNextQuestion(float delay)
    {
        yield return new WaitForSeconds(delay);

        arrTxtMoneyBet[iCurrentRightAnswerID].GetComponent<Text>().text = "$0";
        textQuestion.gameObject.SetActive(false);

        objQuestionBar.GetComponent<Animator>().Play("Normal");

        for (int i = 0; i < 4; ++i)
        {
            arrObjAnswer[i].GetComponent<Animator>().Play("Normal");
        }

        txtTotalMoney.GetComponent<TextTickCount>().SetMoneyBonus(iTotalMoney);
        iTotalMoneyInTable = iTotalMoney;
    }

    /// <summary>
    /// Rebuilds the table from the winning stake, then either queues the next question with its
    /// time limit or ends the game. An empty bankroll ends it as a loss.
    /// </summary>
    public void WaitUntilMoneyFishCounting()
    {
        ResetMoneyBack();
        if (iTotalMoney > 0)
        {
            this.txtNumberQuestionLeft.text = string.Empty + (8 - (iCurrentQuestion - 1));
            objYourMoneyLeft.SetActive(true);
            objLigh5.SetActive(true);
            txtYourMoneyLeftValue.text = FormatMoney(iTotalMoney);
            txtYourMoneyLeftValue.color = Color.yellow;

            iCurrentQuestion++;
            for (int i = 0; i < 4; ++i)
            {
                arrIBetValue[i] = 0;
            }

            if (iCurrentQuestion <= 8)
            {
                iTotalMoneyInTable = iTotalMoney;
                this.txtNumberQuestionLeft.text = string.Empty + (8 - (iCurrentQuestion - 1));
                StartCoroutine(GotoSelectQuestion(iCurrentQuestion, 2f));
                // The timer is set after the coroutine starts, but that coroutine waits 2 s, so
                // the new value is in place before the answer phase.
                iPlayTime = arrQuestionTime[iCurrentQuestion - 1];
            }
            else
            {
                //End game
                this.txtNumberQuestionLeft.gameObject.SetActive(false);
                objMoneyLeft.SetActive(false);
                objYourMoneyLeft.SetActive(true);
                objLigh5.SetActive(true);
                txtYourMoneyLeftValue.text = FormatMoney(iTotalMoney);
                txtYourMoneyLeftValue.color = Color.yellow;
                StartCoroutine(ProcessEndGame(3f));
            }
        }
        else
        {
            this.txtNumberQuestionLeft.gameObject.SetActive(false);
            objMoneyLeft.SetActive(false);
            objYourMoneyLeft.SetActive(true);
            objLigh5.SetActive(true);
            txtYourMoneyLeftValue.text = FormatMoney(iTotalMoney);
            txtYourMoneyLeftValue.color = Color.red;
            StartCoroutine(ProcessEndGame(3f));
        }
    }

    /// <summary>
    /// A win requires passing question 8, which only happens with money left. A zero bankroll
    /// leaves the counter at 8 or below, which gives the lose screen.
    /// </summary>
    private IEnumerator ProcessEndGame(float delay)
    {
        yield return new WaitForSeconds(delay);
        //end game
        if (iCurrentQuestion > 8)
        {
            //End game: You Got
            txtYourWin.GetComponent<Text>().text = FormatMoney(iTotalMoney);
            ShowWinLose(true);
        }
        else
        {
            //End game but lose
            ShowWinLose(false);
        }
    }

    /// <summary>
    /// Adds thousands separators to positive amounts above 1000. Amounts of 1000 or less, including
    /// negatives, stay plain, e.g. "$1000".
    /// </summary>
    public string FormatMoney(int money)
    {
        string temp = "$" + money;
        // Example: 1,050,007 gives i = 1050, j = 1, temp1 "050" and temp2 "007", so the result is
        // "$1,050,007".
        if (money >= 1000000)
        {
            int i = money / 1000;
            var temp2 = (money % 1000).ToString();

            int j = i / 1000;

            var temp1 = (i % 1000).ToString();
            var length = temp1.Length;
            for (int k = 0; k < 3 - length; ++k)
            {
                temp1 = "0" + temp1;
            }
            length = temp2.Length;
            for (int k = 0; k < 3 - length; ++k)
            {
                temp2 = "0" + temp2;
            }
            temp = "$" + j + "," + temp1 + "," + temp2;
        }
        else if (money > 1000)
        {
            var i = money / 1000;
            var temp1 = i.ToString();
            var temp2 = (money % 1000).ToString();
            var length = temp2.Length;
            for (int j = 0; j < 3 - length; ++j)
            {
                temp2 = "0" + temp2;
            }
            temp = "$" + temp1 + "," + temp2;
        }
        return temp;
    }

    /// <summary>
    /// Closes the sponsor hint panel that the reward handler opened.
    /// </summary>
    public void ContinueClick()
    {
        sfx.playClick();
        objSponsorSupport.SetActive(false);
    }

    private void AdManager_onAdsSkipped(string type, double amount)
    {
    }

    /// <summary>
    /// Runs after a rewarded ad and is also called directly when no rewarded ad could be shown.
    /// iRewardedAdsMode picks between starting the 10M mode and revealing the sponsor hint.
    /// </summary>
    private void AdManager_onRewardAds(string type, double amount)
    {
        Debug.Log("HAI: " + iRewardedAdsMode);
        if (iRewardedAdsMode == 1)
        {
            Debug.Log("HAI: MAINMENU");
            StartCoroutine(ShowLogoOut(0.6f, 10));
        }
        else
        {
            Debug.Log("HAI: INGAME");
            objSponsorSupport.SetActive(true);
        }
    }
}
