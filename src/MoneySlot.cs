using System;
using UnityEngine;

/// <summary>
/// One per answer box: counts the chips bet in it, and moves chips between the table and the box.
/// </summary>
public class MoneySlot : MonoBehaviour
{
    private int numberMoney;

    // Raised once when a chip has flown in; the handlers are cleared after it.
    public event Action<int> onFlyingDone;

    public void MoneyIn(Transform money, int slot)
    {
        numberMoney++;
        LeanTween.scale(money.gameObject, new Vector3(0, 0, 0), 0.3f).setOnComplete(() =>
        {
            if (!money.CompareTag("HASFLIED"))
            {
                // A reset brought the chip back to the table while it flew.
                money.localScale = new Vector3(1, 1, 1);
                onFlyingDone = null;
                return;
            }
            money.tag = "FLYINGDONE";
            money.gameObject.SetActive(false);
            Action<int> flyingDone = onFlyingDone;
            onFlyingDone = null;
            flyingDone?.Invoke(slot);
        });
    }

    public void MoneyOut(Transform money)
    {
        numberMoney--;
        money.gameObject.SetActive(true);
        money.localScale = new Vector3(1, 1, 1);
    }

    public bool IsOutOfMoney()
    {
        return numberMoney <= 0;
    }

    public void ResetMoneySlot()
    {
        numberMoney = 0;
    }

    /// <summary>
    /// Lays this box's chips back on the table in rows of 5 from the first row and hides the others.
    /// The out values are the row and the index in it of the next chip to bet, and the chip count.
    /// </summary>
    public void MoveMoneyToTable(GameObject allMoney, out int moneyIndex, out int rowIndex, out int numberBlock)
    {
        for (int i = 0; i < allMoney.transform.childCount; ++i)
        {
            Transform row = allMoney.transform.GetChild(i);
            for (int j = 0; j < row.childCount; ++j)
            {
                Transform money = row.GetChild(j);
                bool onTable = i * 5 + j < numberMoney;
                money.tag = onTable ? "NORMAL" : "HASDROPPED";
                money.gameObject.SetActive(onTable);
                money.localScale = new Vector3(1, 1, 1);
            }
        }
        moneyIndex = 0;
        rowIndex = numberMoney < 5 ? numberMoney - 1 : 4;
        numberBlock = numberMoney;
        numberMoney = 0;
    }
}
