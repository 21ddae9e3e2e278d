/*
 * Tests that play whole jobs of the game through the scene built by Player, clicking named
 * buttons, running frames and checking shown objects, texts, text colours, chips and the sounds
 * recorded in Engine.sounds. Each test gets a new Scene with the tutorial flag cleared, so every
 * game starts from the main menu with $1,000,000 in Mode1. Most tests first call ToCategories and
 * then ToBets, because the bet buttons only work once a category is chosen and the clock is
 * running. Expected answers are read from the same database the game uses.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the game, from the start.
public class JobTests : Player
{
    [Fact]
    public void StartShowsTheMenuAndPlaysWelcomeThenMenuMusic()
    {
        // Only the main menu is active at start; every other panel must be hidden, since Shown
        // finds active objects only.
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("Intro") || Shown("GamePlay") || Shown("GameWinLose") || Shown("Tutorial"));
        Assert.Equal(new[] { "sbgWelcome" }, Engine.sounds);
        // The menu music follows the welcome sound only after about a second has run.
        scene.Wait(1.1f);
        Assert.Equal(new[] { "sbgWelcome", "sbgMenu" }, Engine.sounds);
    }

    [Fact]
    public void Mode1CountsInAMillionThenOffersTwoCategories()
    {
        Click("Mode1");
        Assert.Equal("sfxStart", Engine.sounds.Last());
        // The intro counts the money up, so the test waits for the final amount rather than
        // reading it at once.
        WaitFor(() => Shown("Intro") && Text("txtIntroMoney") == "$1,000,000");
        Assert.Equal("LOGOOUT", GameObject.Find("Logo").GetComponent<Animator>().state);
        WaitFor(() => Shown("GamePlay"));
        Assert.Equal("$1,000,000", Text("txtTotalMoney"));
        Assert.Equal("8", Text("txtNumberQuestionLeft"));
        WaitFor(() => Clickable("CategoryA"));
        Assert.Contains("sfxQuestions1", Engine.sounds);
        // Both category buttons must show real category names from the table, and two different
        // ones.
        string[] names = db.Table<Category>().ToList().Select(c => c.Name).ToArray();
        Assert.Contains(Text("txtCategoryA"), names);
        Assert.Contains(Text("texCategoryB"), names);
        Assert.NotEqual(Text("txtCategoryA"), Text("texCategoryB"));
    }

    [Fact]
    public void Mode2StartsWithoutARewardedAdForTenMillion()
    {
        Click("Mode2");
        Assert.Equal("sfxStart10", Engine.sounds.Last());
        // The text this test looks for is read from standard error, which Player captures in log.
        Assert.Contains("interstitial", log.ToString());
        WaitFor(() => Clickable("CategoryA"));
        Assert.Equal("$10,000,000", Text("txtIntroMoney"));
        Assert.Equal("$10,000,000", Text("txtTotalMoney"));
        ToBets();
        // In Mode2 one chip is worth $250,000 rather than $25,000, so $10,000,000 less one chip
        // leaves $9,750,000.
        Click("Add0");
        Assert.Equal("$250,000", Text("txtMoneyBet0"));
        Assert.Equal("$9,750,000", Text("txtTotalMoney"));
    }

    [Fact]
    public void ChoosingACategoryShowsOneOfItsQuestionsAndStartsTheClock()
    {
        ToCategories();
        string category = Text("txtCategoryA");
        ToBets();
        Question question = ShownQuestion();
        Assert.Equal(category, db.Table<Category>().First(c => c.Id == question.CategoryId).Name);
        Assert.Equal(1, question.Level);
        // Answers are ordered by Id to match the order of the txtAnswer0 to txtAnswer3 boxes, so
        // Right indexes the same array.
        Answer[] answers = db.Table<Answer>().Where(a => a.QuestionId == question.Id).OrderBy(a => a.Id).ToArray();
        Assert.Equal(answers.Select(a => a.Content), Enumerable.Range(0, 4).Select(i => Text("txtAnswer" + i)));
        Assert.Equal(1, answers[Right].IsAnswer);
        Assert.Equal("00:59", Text("txtTime"));
    }

    [Fact]
    public void BetsMoveChipsUntilNoBoxWouldBeLeftEmpty()
    {
        ToCategories();
        ToBets();
        // The constructor cleared isFinishTutorial, so the tutorial shows; the first bet hides it
        // and saves the flag as 1.
        Assert.True(Shown("Tutorial"));
        Click("Add0");
        Assert.False(Shown("Tutorial"));
        Assert.Equal(1, PlayerPrefs.GetInt("isFinishTutorial", 0));
        Assert.Equal(("$25,000", "$975,000"), (Text("txtMoneyBet0"), Text("txtTotalMoney")));
        Assert.Equal("sfxMoneyIncrease", Engine.sounds.Last());
        scene.Wait(0.5f);
        // After half a second the bonus effect shows the chip just placed in short form, $25,000
        // as +$25K.
        Assert.Equal("+$25K", GameObject.Find("MoneyBonusEffect").GetComponent<TMPro.TextMeshProUGUI>().text);
        Click("Add1");
        Click("Add2");
        Click("Add3");
        // Three boxes hold $25,000 each and the fourth is refused, so at least one box always
        // stays empty: 1,000,000 − 3 × 25,000 = 925,000.
        Assert.Equal("sfxMoneyCantBet", Engine.sounds.Last());
        Assert.Equal(("$0", "$925,000"), (Text("txtMoneyBet3"), Text("txtTotalMoney")));
    }

    [Fact]
    public void ReduceTakesAChipBack()
    {
        ToCategories();
        ToBets();
        Click("Add0");
        Click("Add0");
        scene.Wait(0.5f);
        Click("Reduce0");
        // Two chips give $50,000; taking one back leaves $25,000 bet and $975,000 on the table.
        Assert.Equal(("$25,000", "$975,000"), (Text("txtMoneyBet0"), Text("txtTotalMoney")));
        Assert.Equal("sfxMoneyDecrease", Engine.sounds.Last());
    }

    [Fact]
    public void ResetPutsEveryChipBackOnTheTable()
    {
        ToCategories();
        ToBets();
        Click("Add0");
        Click("Add1");
        scene.Wait(0.5f);
        Click("ResetMoney");
        Assert.All(Enumerable.Range(0, 4), i => Assert.Equal("$0", Text("txtMoneyBet" + i)));
        Assert.Equal("$1,000,000", Text("txtTotalMoney"));
        // A second reset must also return every chip: after it, all 40 chips can go on the right
        // box, making $1,000,000 there.
        Click("Add2");
        Click("ResetMoney");
        scene.Wait(0.5f);
        BetAllAndStop(Right);
        Assert.Equal("$1,000,000", Text("txtMoneyBet" + Right));
    }

    [Fact]
    public void StopTimeKeepsOnlyTheRightStakeAsChipsForTheNextQuestion()
    {
        ToCategories();
        ToBets();
        // The next box round the four is never the right one, so it serves as a wrong box.
        int wrong = (Right + 1) % 4;
        Click("Add" + Right);
        Click("Add" + Right);
        Click("Add" + Right);
        Click("Add" + wrong);
        scene.Wait(0.5f);
        // Three chips less one leave $50,000 on the right box and $25,000 on the wrong one; the
        // $925,000 not bet is lost on StopTime.
        Click("Reduce" + Right);
        Click("StopTime");
        Assert.Equal("$0", Text("txtTotalMoney"));
        Assert.Equal("sfxStopTimer", Engine.sounds.Last());
        // The lost stake is shown as a negative amount in red over the wrong answer.
        WaitFor(() => Text("txtAnswer" + wrong) == "-$25,000");
        Assert.Equal(Color.red, scene.Text("txtAnswer" + wrong).color);
        WaitFor(() => Clickable("CategoryA"));
        Assert.Equal(("$50,000", "7"), (Text("txtTotalMoney"), Text("txtNumberQuestionLeft")));
        Transform table = scene.game.allMoney.transform;
        // The table holds 40 chip slots, 8 rows of 5 reached as i / 5 and i % 5; $50,000 kept
        // means exactly 2 of them are active.
        Assert.Equal(2, Enumerable.Range(0, 40).Count(i => table.GetChild(i / 5).GetChild(i % 5).gameObject.activeSelf));
        ToBets();
        Click("Add" + Right);
        Click("Add" + Right);
        Click("Add" + Right);
        // Only the two kept chips can be bet, so the third click is refused and the box holds
        // $50,000.
        Assert.Equal(("$50,000", "$0"), (Text("txtMoneyBet" + Right), Text("txtTotalMoney")));
        Assert.Equal("sfxMoneyCantBet", Engine.sounds.Last());
    }

    [Fact]
    public void TheClockWarnsTurnsRedAndSettlesAtZero()
    {
        ToCategories();
        ToBets();
        // Sounds are cleared so only the clock's warnings are compared below.
        Engine.sounds.Clear();
        WaitFor(() => Text("txtTime") == "00:09");
        Assert.Equal(new[] { "sfx30s", "sfx20s", "sfx15s", "sfxMCCountDown" }, Engine.sounds);
        Assert.Equal(Color.red, scene.Text("txtTime").color);
        WaitFor(() => Text("txtTime") == "00:00");
        // Once the clock reaches zero StopTime is disabled, and with nothing bet the game goes to
        // the lose screen.
        Assert.False(Clickable("StopTime"));
        WaitFor(() => Shown("Lose"));
    }

    [Fact]
    public void AddTimeGivesThirtySecondsOnce()
    {
        ToCategories();
        ToBets();
        Click("AddTime");
        Assert.Equal("sfxTimeAdd", Engine.sounds.Last());
        // scene.Click is called directly because a second click must return false, which Click
        // would turn into a failure.
        Assert.False(scene.Click("AddTime"));
        WaitFor(() => Text("txtTime") != "00:59");
        // 59 seconds plus 30 is 01:29, and the first change after the click shows 01:28.
        Assert.Equal("01:28", Text("txtTime"));
        WaitFor(() => Text("txtTime") == "01:01");
        WaitFor(() => Text("txtTime") != "01:01");
        // From 01:01 the clock must step to 01:00, one second at a time.
        Assert.Equal("01:00", Text("txtTime"));
    }

    [Fact]
    public void SponsorNamesAWrongOptionOnce()
    {
        ToCategories();
        ToBets();
        Click("Sponsor");
        Assert.True(Shown("SponsorSupport"));
        // The sponsor names a wrong option as a letter; its place in ABCD gives the box index,
        // which must differ from Right.
        int named = "ABCD".IndexOf(Text("txtQuestionIncorrect"));
        Assert.InRange(named, 0, 3);
        Assert.NotEqual(Right, named);
        Assert.False(Clickable("Sponsor"));
        Click("Continue");
        Assert.False(Shown("SponsorSupport"));
    }

    [Fact]
    public void WinningShowsTheAmountAndRetryPlaysANewGame()
    {
        ToCategories();
        // Eight questions make a game; betting everything on the right box each time keeps all
        // money until the Win screen shows.
        for (int q = 1; q <= 8; ++q)
        {
            ToBets();
            BetAllAndStop(Right);
            WaitFor(() => Clickable("CategoryA") || Shown("Win"));
        }
        Assert.Equal("$1,000,000", Text("txtYourWin"));
        Assert.Contains("interstitial", log.ToString());
        // Retry must start a new game from the menu with the full $1,000,000 again.
        Click("Retry");
        Assert.True(Shown("MainMenu"));
        ToCategories();
        ToBets();
        BetAllAndStop(Right);
        Assert.Equal("$1,000,000", Text("txtMoneyBet" + Right));
    }

    [Fact]
    public void FormatMoneyGroupsThousands()
    {
        // Six and seven digit amounts are expected with commas, while 1000 is expected as $1000
        // with none.
        Assert.Equal("$1,025,000", scene.game.FormatMoney(1025000));
        Assert.Equal("$250,000", scene.game.FormatMoney(250000));
        Assert.Equal("$1000", scene.game.FormatMoney(1000));
    }
}
