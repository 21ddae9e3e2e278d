/*
 * Base class that drives the game scene for every test, as a user would: clicking named buttons
 * and running frames until a condition holds. Tests share one read-only database connection, the
 * global PlayerPrefs, standard error and Engine's static state, so parallel runs are disabled.
 * Each test instance clears the tutorial flag, captures standard error and builds a fresh Scene.
 */
using System;
using System.IO;
using System.Linq;
using SQLite;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scene as a user does: clicks on shown buttons and time passing.
/// </summary>
public abstract class Player
{
    protected static readonly SQLiteConnection db = new SQLiteConnection(Path.Combine(Application.streamingAssetsPath, "data.db"), SQLiteOpenFlags.ReadOnly);
    protected readonly StringWriter log = new StringWriter();
    protected Scene scene;

    protected Player()
    {
        // Standard error is redirected for the whole process, so tests can search what the game
        // wrote there.
        Console.SetError(log);
        // The flag is cleared before the Scene is built, so a new game shows the tutorial unless a
        // test sets it again.
        PlayerPrefs.SetInt("isFinishTutorial", 0);
        scene = new Scene();
    }

    protected int Right => scene.game.iCurrentRightAnswerID;

    protected string Text(string name)
    {
        return scene.Text(name).text;
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so hidden panels count as not shown.
    /// </summary>
    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static bool Clickable(string name)
    {
        // A missing object gives null, and comparing with true turns that into false.
        return GameObject.Find(name)?.GetComponent<Button>().interactable == true;
    }

    protected void Click(string name)
    {
        Assert.True(scene.Click(name), name + " can't be clicked");
    }

    // Runs frames until done, for at most 200 seconds.
    protected static void WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 12000 && !done(); ++i)
        {
            Engine.Frame();
        }
        // The condition is checked again, so running out of frames fails the test.
        Assert.True(done());
    }

    protected void ToCategories(string mode = "Mode1")
    {
        Click(mode);
        WaitFor(() => Clickable("CategoryA"));
    }

    protected void ToBets()
    {
        Click("CategoryA");
        WaitFor(() => Clickable("StopTime"));
        // One more frame runs after StopTime becomes clickable, before the test reads the bet
        // screen.
        Engine.Frame();
    }

    protected void BetAllAndStop(int box)
    {
        // At most 40 clicks, since 40 chips of $25,000 make the whole $1,000,000.
        for (int i = 0; i < 40 && Text("txtTotalMoney") != "$0"; ++i)
        {
            Click("Add" + box);
        }
        Click("StopTime");
    }

    protected Question ShownQuestion()
    {
        // The shown text must match exactly one question; duplicates or no match fail the test.
        return db.Table<Question>().ToList().Single(q => q.Content == Text("textQuestion"));
    }
}
