using UnityEngine;

/// <summary>
/// A money text such as "+$25K" that floats up, then removes its object.
/// </summary>
public class MoneyBonus : MonoBehaviour
{
    public void StartFly(string money)
    {
        GetComponentInChildren<TMPro.TextMeshProUGUI>().text = money;
        LeanTween.moveY(gameObject, transform.position.y + 100, 1f).setOnComplete(() => Destroy(gameObject));
    }
}
