/*
 * Checks the rules the jobs rest on: each of the eight questions of a game, losing, the saved
 * tutorial flag, and DataService's choice of categories, questions and answers against the
 * database. The game rules are followed by playing through the scene with Player's helpers, and
 * the data rules by calling DataService directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Player
{
    [Fact]
    public void EachQuestionHasItsLevelBoxesBetsAndClock()
    {
        // Indexed by question number: for the last question, level 5 shows 2 boxes, only 1 accepts
        // a chip, and the clock starts at 01:59.
        int[] levels = { 1, 1, 2, 2, 3, 3, 4, 5 };
        int[] boxes = { 4, 4, 4, 4, 3, 3, 3, 2 };
        int[] open = { 3, 3, 3, 3, 2, 2, 2, 1 };
        string[] clock = { "00:59", "00:59", "00:59", "01:14", "01:14", "01:14", "01:29", "01:59" };
        ToCategories();
        for (int q = 0; q < 8; ++q)
        {
            ToBets();
            Question question = ShownQuestion();
            Assert.Equal((levels[q], clock[q]), (question.Level, Text("txtTime")));
            Assert.Equal(boxes[q], Enumerable.Range(0, 4).Count(i => Shown("Answer" + i)));
            Assert.InRange(Right, 0, boxes[q] - 1);
            string right = Text("txtAnswer" + Right);
            Assert.Equal(1, db.Table<Answer>().First(a => a.QuestionId == question.Id && a.Content == right).IsAnswer);
            // A chip is tried on every box; only open[q] of them take it, always one less than the
            // boxes shown.
            for (int i = 0; i < boxes[q]; ++i)
            {
                Click("Add" + i);
            }
            Assert.Equal(open[q], Enumerable.Range(0, 4).Count(i => Text("txtMoneyBet" + i) == "$25,000"));
            scene.Wait(0.5f);
            // The chips are returned so everything can go on the right box to move to the next
            // question.
            Click("ResetMoney");
            BetAllAndStop(Right);
            WaitFor(() => Clickable("CategoryA") || Shown("Win"));
        }
        Assert.True(Shown("Win"));
    }

    [Fact]
    public void LosingEverythingEndsOnTheLoseScreen()
    {
        ToCategories();
        ToBets();
        // Everything goes on a wrong box, so nothing is kept and the lose screen follows.
        BetAllAndStop((Right + 1) % 4);
        WaitFor(() => Shown("GameWinLose"));
        Assert.True(Shown("Lose"));
        Assert.False(Shown("Win"));
    }

    [Fact]
    public void ASavedTutorialFlagKeepsTheTutorialHidden()
    {
        PlayerPrefs.SetInt("isFinishTutorial", 1);
        // The constructor's Scene was built with the flag cleared, so a new one is made after
        // setting it.
        scene = new Scene();
        ToCategories();
        ToBets();
        Assert.False(Shown("Tutorial"));
    }

    [Fact]
    public void CategoriesSkipTheExcludedUntilAllAreUsed()
    {
        DataService ds = new DataService("data.db");
        int count = db.Table<Category>().Count();
        Assert.True(count >= 16);
        List<int> used = new List<int>();
        for (int i = 0; i < count; ++i)
        {
            // Each call must return a category not yet in the used list; after count calls every
            // category is used.
            Category category = ds.GetRandomCategory(used);
            Assert.DoesNotContain(category.Id, used);
            used.Add(category.Id);
        }
        Assert.NotNull(ds.GetRandomCategory(used));
        // With every category used, the call still returns one and clears the list it was given.
        Assert.Empty(used);
    }

    [Fact]
    public void EachCategoryHasAQuestionAtEachLevelWithOneRightAnswerInFour()
    {
        DataService ds = new DataService("data.db");
        foreach (Category category in db.Table<Category>())
        {
            for (int level = 1; level <= 5; ++level)
            {
                // Every category must have a question at each of levels 1 to 5, each with four
                // answers and one right.
                Question question = ds.GetQuestionByCategory(category.Id, level);
                Assert.Equal((category.Id, level), (question.CategoryId, question.Level));
                List<Answer> answers = ds.GetAnswerList(question.Id).ToList();
                Assert.Equal(4, answers.Count);
                Assert.Single(answers, a => a.IsAnswer == 1);
                Assert.All(answers, a => Assert.Equal(question.Id, a.QuestionId));
            }
        }
    }
}
