/*
 * Shows leaderboard rows. Enabling the panel clears old rows, shows a loading icon and listens to
 * the controller's fetch event; each result then spawns one PlayerItem per entry, and disabling
 * the panel stops listening.
 */
using UnityEngine;
using UnityEngine.UI;
using PlayFab.ClientModels;
using DG.Tweening;

public class LeaderBoardPanel : MonoBehaviour
{
    public PlayerItem playerItemPrefab;
    public Transform content;
    public GameObject loadingIcon;
    public Button closeButton;

    void Awake()
    {
        closeButton.onClick.AddListener(OnCloseButtonClicked);
    }

    void OnCloseButtonClicked()
    {
        this.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        loadingIcon.SetActive(true);
        PlayFabController.Instance.OnLeaderBoardFetched += Instance_OnLeaderBoardFetched;

        //Clear Item
        for (int i = 0; i < content.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed and the loop
            // reaches every child.
            Destroy(content.GetChild(i).gameObject);
        }
    }

    void Instance_OnLeaderBoardFetched(GetLeaderboardResult obj)
    {
        loadingIcon.SetActive(false);
        foreach (var item in obj.Leaderboard)
        {
            var spawnedItem = Instantiate(playerItemPrefab, content);
            spawnedItem.Setup(item);
        }
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
        // The content pops in from zero scale to full size over 0.2 seconds.
        content.localScale = Vector3.zero;
        content.DOScale(1f, 0.2f).Play();
    }

    void OnDisable()
    {
        PlayFabController.Instance.OnLeaderBoardFetched -= Instance_OnLeaderBoardFetched;
    }
}
