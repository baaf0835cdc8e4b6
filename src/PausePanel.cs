using UnityEngine;
using UnityEngine.UI;

public class PausePanel : MonoBehaviour
{
    [SerializeField] private Button resumeButton;

    void Awake()
    {
        resumeButton.onClick.AddListener(OnResumeButtonClicked);
    }

    /// <summary>
    /// Shown at once: time stops right after, so a timed tween would never run.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    private void OnResumeButtonClicked()
    {
        gameObject.SetActive(false);
        GameManager.Instance.ResumeGame();
    }
}
