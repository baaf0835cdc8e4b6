using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One button per ball of BallManager, in the same order; each label shows the price until bought.
/// </summary>
public class ShopBallPanel : MonoBehaviour
{
    [SerializeField] private Button[] ballButtons;
    [SerializeField] private Text[] ballTexts;
    [SerializeField] private Button closeButton;

    void Awake()
    {
        for (int i = 0; i < ballButtons.Length; i++)
        {
            int index = i;
            ballButtons[i].onClick.AddListener(() => OnBallClicked(index));
        }
        closeButton.onClick.AddListener(() => gameObject.SetActive(false));
    }

    public void Show()
    {
        gameObject.SetActive(true);
        Refresh();
    }

    /// <summary>
    /// An owned ball becomes current; one not owned is bought only when the coins cover its price.
    /// </summary>
    private void OnBallClicked(int index)
    {
        BallManager manager = BallManager.Instance;
        if (manager.IsBought(index))
        {
            manager.CurrentBall = index;
            GameManager.Instance.SetSkin(manager.GetCurrentBallSkin());
        }
        else if (GameManager.Instance.Coin >= manager.ballSkins[index].price)
        {
            GameManager.Instance.Coin -= manager.ballSkins[index].price;
            manager.Buy(index);
        }
        Refresh();
    }

    private void Refresh()
    {
        BallManager manager = BallManager.Instance;
        for (int i = 0; i < ballTexts.Length; i++)
        {
            ballTexts[i].text = !manager.IsBought(i) ? manager.ballSkins[i].price.ToString() : i == manager.CurrentBall ? "Selected" : "Owned";
        }
    }
}
