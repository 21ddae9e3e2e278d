/*
 * Builds every object of the game on a freshly cleared engine, wires each button to a
 * GameController handler through a closure, and reads the result back as text. The constructor
 * makes each parent before its children. It ends with one frame, which starts the behaviours under
 * active objects before any input comes in. Click, Text and Screen search the objects and panels
 * lists by name and active state, while Wait moves the frame loop on, which is where coroutines
 * and tweens progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as the Unity scene holds it: every public field of
/// GameController is set and each button's onClick calls its handler. Blank clips, no art.
/// </summary>
public class Scene
{
    public readonly GameController game;
    /// <summary>
    /// Every object made here, in creation order. Click and Text take the first one whose name
    /// matches, and chip names repeat from row to row.
    /// </summary>
    private readonly List<GameObject> objects = new List<GameObject>();
    private readonly List<GameObject> panels = new List<GameObject>();

    public Scene()
    {
        // Empties the engine's objects, behaviours, coroutines and sounds and resets its clock, so
        // nothing from an earlier Scene carries over.
        Engine.NewScene();
        GameObject controller = Obj("GameController", null);
        GameController g = game = controller.AddComponent<GameController>();
        controller.AddComponent<AdsManager>();
        Audio<AudioFX>("AudioFX");
        Audio<AudioBG>("AudioBG");

        g.objLogo = Panel("Logo", null);
        g.objMainMenu = Panel("MainMenu", null);
        Btn("Mode1", g.objMainMenu, b => g.PlayMode1Click(b));
        Btn("Mode2", g.objMainMenu, b => g.PlayMode2Click(b));
        g.objIntro = Panel("Intro", null);
        g.txtIntroMoney = Txt("txtIntroMoney", g.objIntro);
        g.txtIntroMoney.gameObject.AddComponent<TextTickCount>();

        GameObject play = g.objGamePlay = Panel("GamePlay", null);
        g.objQuestionBar = Panel("QuestionBar", play);
        g.objBtCategoryA = Btn("CategoryA", g.objQuestionBar, b => g.CategoryAClick());
        g.txtCategoryA = Txt("txtCategoryA", g.objBtCategoryA);
        g.objBtCategoryB = Btn("CategoryB", g.objQuestionBar, b => g.CategoryBClick());
        g.texCategoryB = Txt("texCategoryB", g.objBtCategoryB);
        // The category buttons wait for their names, as in the scene.
        g.objBtCategoryA.GetComponent<Button>().interactable = g.objBtCategoryB.GetComponent<Button>().interactable = false;
        g.textQuestion = Txt("textQuestion", play);
        g.txtTime = Txt("txtTime", play);
        g.txtTotalMoney = Txt("txtTotalMoney", play);
        g.txtTotalMoney.gameObject.AddComponent<TextTickCount>();
        g.arrObjAnswer = new GameObject[4];
        g.arrTextAnswer = new Text[4];
        g.arrMoneyShow = new GameObject[4];
        g.arrTxtMoneyBet = new Text[4];
        g.moneySlots = new MoneySlot[4];
        for (int i = 0; i < 4; ++i)
        {
            // A copy for each pass: the lambdas below capture id, whereas capturing i would make
            // all of them share it and see 4, its value after the loop.
            int id = i;
            g.arrObjAnswer[i] = Panel("Answer" + i, play);
            g.arrTextAnswer[i] = Txt("txtAnswer" + i, g.arrObjAnswer[i]);
            g.arrMoneyShow[i] = Obj("MoneyShow" + i, g.arrObjAnswer[i]);
            Btn("Add" + i, g.arrMoneyShow[i], b => g.AddButtonClick(id));
            Btn("Reduce" + i, g.arrMoneyShow[i], b => g.ReduceButtonClick(id));
            g.arrTxtMoneyBet[i] = Txt("txtMoneyBet" + i, g.arrMoneyShow[i]);
            g.arrTxtMoneyBet[i].text = "$0";
            g.moneySlots[i] = Obj("MoneySlot" + i, g.arrObjAnswer[i]).AddComponent<MoneySlot>();
        }
        g.arrObjQuestion = Enumerable.Range(1, 8).Select(i => Obj("Question" + i, play)).ToArray();
        g.allMoney = Obj("AllMoney", play);
        // Eight rows of five chips, 40 in all, each tagged NORMAL. MoneySlot.MoveMoneyToTable
        // walks this same layout and counts chip j of row i as i * 5 + j.
        for (int i = 0; i < 8; ++i)
        {
            GameObject row = Obj("Row" + i, g.allMoney);
            for (int j = 0; j < 5; ++j)
            {
                Obj("Chip" + j, row).tag = "NORMAL";
            }
        }
        g.objBtResetMoney = Btn("ResetMoney", play, g.ResetMoneyClick);
        g.objBtStopTime = Btn("StopTime", play, g.StopTimeClick);
        g.objBtAddTime = Btn("AddTime", play, g.AddTimeClick);
        g.objBtSponsor = Btn("Sponsor", play, g.SponsorClick);
        g.objMoneyLeft = Panel("MoneyLeft", play);
        g.txtNumberQuestionLeft = Txt("txtNumberQuestionLeft", g.objMoneyLeft);
        g.objYourMoneyLeft = Panel("YourMoneyLeft", play);
        g.txtYourMoneyLeftValue = Txt("txtYourMoneyLeftValue", g.objYourMoneyLeft);
        g.objLigh5 = Obj("Light5", play);
        g.objSponsorSupport = Panel("SponsorSupport", play);
        g.txtQuestionIncorrect = Txt("txtQuestionIncorrect", g.objSponsorSupport);
        Btn("Continue", g.objSponsorSupport, b => g.ContinueClick());
        g.targetDropMoneyPos = Obj("TargetDropMoney", play).transform;
        g.moneyFly = Obj("MoneyFly", play).transform;

        g.objGameWinLose = Panel("GameWinLose", null);
        g.objWin = Panel("Win", g.objGameWinLose);
        g.txtYourWin = Txt("txtYourWin", g.objWin);
        g.objLose = Panel("Lose", g.objGameWinLose);
        Btn("Retry", g.objGameWinLose, b => g.RetryButtonClick());
        g.objTutorial = Panel("Tutorial", null);

        // A prefab is no part of the scene: it waits under an inactive holder.
        GameObject prefabs = Obj("Prefabs", null);
        prefabs.SetActive(false);
        g.moneyBonusEffect = Obj("MoneyBonusEffect", prefabs);
        g.moneyBonusEffect.AddComponent<TMPro.TextMeshProUGUI>();
        g.moneyBonusEffect.AddComponent<MoneyBonus>();
        // One frame: when the constructor returns, Awake and Start, where defined, have run for
        // each behaviour under an active object, while those under the inactive Prefabs holder
        // stay unstarted.
        Engine.Frame();
    }

    /// <summary>
    /// Runs whole frames of Time.deltaTime each. The half-frame margin in Engine.Run keeps float
    /// drift from adding a frame, so at 60 frames a second Wait(1) runs exactly 60.
    /// </summary>
    public void Wait(float seconds)
    {
        Engine.Run(seconds);
    }

    /// <summary>
    /// Clicks a button, as the player can only when it is shown and interactable.
    /// </summary>
    public bool Click(string name)
    {
        // Takes the first active object of that name, so a button under a hidden panel can't be
        // clicked; ?. gives null when none matches.
        Button button = objects.Find(o => o.name == name && o.activeInHierarchy)?.GetComponent<Button>();
        if (button == null || !button.interactable)
        {
            return false;
        }
        // Listeners run inside this call. A coroutine or tween they start runs its first step now
        // and the rest only on later Wait frames.
        button.onClick.Invoke();
        return true;
    }

    public Text Text(string name)
    {
        // Matches hidden objects too, unlike Click. An unknown name throws NullReferenceException,
        // because Find then returns null.
        return objects.Find(o => o.name == name).GetComponent<Text>();
    }

    /// <summary>
    /// The screen as text: the shown panels and buttons, each shown text, and the sounds started since the last call.
    /// </summary>
    public string Screen()
    {
        IEnumerable<GameObject> shown = objects.Where(o => o.activeInHierarchy);
        string screen = "panels: " + string.Join(" ", panels.Where(o => o.activeInHierarchy).Select(o => o.name))
            + "\nbuttons: " + string.Join(" ", shown.Where(o => o.GetComponent<Button>()?.interactable == true).Select(o => o.name));
        foreach (Text text in shown.Select(o => o.GetComponent<Text>()).Where(t => t != null))
        {
            // Color is a record struct, so == compares all four channels and only exact red is
            // marked.
            screen += "\n" + text.gameObject.name + ": " + text.text + (text.color == Color.red ? " (red)" : string.Empty);
        }
        screen += "\nsounds: " + string.Join(" ", Engine.sounds);
        // Cleared after reading, so each sound shows on one screen only; the welcome clip started
        // during the constructor shows on the first.
        Engine.sounds.Clear();
        return screen;
    }

    private GameObject Obj(string name, GameObject parent)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform);
        obj.AddComponent<Animator>();
        objects.Add(obj);
        return obj;
    }

    private GameObject Panel(string name, GameObject parent)
    {
        GameObject panel = Obj(name, parent);
        panels.Add(panel);
        return panel;
    }

    private Text Txt(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    private GameObject Btn(string name, GameObject parent, Action<Button> click)
    {
        Button button = Obj(name, parent).AddComponent<Button>();
        button.onClick.AddListener(() => click(button));
        return button.gameObject;
    }

    private void Audio<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject obj = Obj(name, null);
        obj.AddComponent<AudioSource>();
        T audio = obj.AddComponent<T>();
        // DeclaredOnly limits this to T's own fields and keeps out the public fields inherited
        // from Component and Object, such as gameObject.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            // An AudioClip field gets one clip named after it and any other field gets eight, so
            // sfxQuestions holds sfxQuestions1 to sfxQuestions8.
            f.SetValue(audio, f.FieldType == typeof(AudioClip) ? Clip(f.Name) : Enumerable.Range(1, 8).Select(i => Clip(f.Name + i)).ToArray());
        }
    }

    // A blank placeholder clip of one second.
    private static AudioClip Clip(string name)
    {
        // The length is 44100 samples / 44100 Hz = 1 s, so AudioFX.getQuestionDuration gives 1 for
        // each question.
        return AudioClip.Create(name, 44100, 1, 44100, false);
    }
}
