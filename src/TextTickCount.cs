/*
 * Runs a coroutine that rewrites a Text each frame for COUNT_TIME seconds of game time, formatted
 * by GameController.game.FormatMoney, then writes the exact amount and raises onCountDone.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts a money text up to an amount, then raises onCountDone.
/// </summary>
public class TextTickCount : MonoBehaviour
{
    private const float COUNT_TIME = 2f;

    public event Action onCountDone;

    public void SetMoneyIntro(int money)
    {
        StartCoroutine(CountTo(money));
    }

    public void SetMoneyBonus(int money)
    {
        StartCoroutine(CountTo(money));
    }

    private IEnumerator CountTo(int money)
    {
        Text text = GetComponent<Text>();
        float start = Time.time;
        while (Time.time - start < COUNT_TIME)
        {
            // With money 1000 at 1 s of 2, (int)(1000 * 1 / 2) = 500 is shown.
            text.text = GameController.game.FormatMoney((int)(money * (Time.time - start) / COUNT_TIME));
            yield return null;
        }
        text.text = GameController.game.FormatMoney(money);
        onCountDone?.Invoke();
    }
}
