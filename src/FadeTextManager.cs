/*
 * Spawns floating score and "Perfect" text and particle bursts at world positions. Each text call
 * instantiates a fresh prefab copy, sets its text and colour, lifts it above the given point,
 * starts every DOTweenAnimation on it, and destroys it after six seconds. DockParticle moves a
 * picked particle system to the point, recolours it with the next hoop colour from
 * GameSkinManager, and emits a burst sized by the perfect count.
 */
using DG.Tweening;
using DevOne.Patterns;
using UnityEngine;

public class FadeTextManager : Singleton<FadeTextManager>
{
  [SerializeField]
  GameObject fadeScoreTextPrefab;
  [SerializeField]
  GameObject fadePerfectTextPrefab;

  [SerializeField]
  ParticleSystem[] dockParticles;

  [SerializeField]
  private Color scoreFadeColor = Color.white;
  [SerializeField]
  private Color perfectFadeColor = Color.yellow;

  [Range(0f, 5f)]
  [SerializeField]
  private float ScoreHighY = 1.0f;
  [Range(0f, 5f)]
  [SerializeField]
  private float PrefectHighY = 2.0f;


  public override void InitInAwake() { }

  public void FadeScore(int score, Vector3 pos)
  {
    GameObject clone = GetScoreTextGo();
    TextMesh textMesh = clone.GetComponent<TextMesh>();

    // A score of 3 shows "+3".
    textMesh.text = "+" + score;
    textMesh.color = scoreFadeColor;

    // With default ScoreHighY, a position of (0, 1, 0) places the text at (0, 2, 0).
    clone.transform.position = pos + new Vector3(0.0f, ScoreHighY, 0.0f);

    DOTweenAnimation[] anims = clone.GetComponents<DOTweenAnimation>();

    foreach (DOTweenAnimation anim in anims)
    {
      anim.DOPlay();
    }

    // The copy is removed after six seconds whether or not its animations have finished.
    Destroy(clone, 6f);
  }

  public void FadePerfect(int xPerfect, Vector3 pos)
  {
    GameObject clone = GetPerfectTextGo();
    TextMesh textMesh = clone.GetComponent<TextMesh>();

    textMesh.text = "Perfect";
    textMesh.color = perfectFadeColor;

    // The default PrefectHighY of 2 puts this text one unit above default score text at the same
    // point.
    clone.transform.position = pos + new Vector3(0.0f, PrefectHighY, 0.0f);

    DOTweenAnimation[] anims = clone.GetComponents<DOTweenAnimation>();

    foreach (DOTweenAnimation anim in anims)
    {
      anim.DOPlay();
    }

    Destroy(clone, 6f);

  }


  private GameObject GetScoreTextGo()
  {

    return Instantiate(fadeScoreTextPrefab);
  }

  private GameObject GetPerfectTextGo()
  {

    return Instantiate(fadePerfectTextPrefab);
  }


  public void DockParticle(Vector3 pos, int xPerfect)
  {
    ParticleSystem dockParticle = dockParticles.PickARandom();
    dockParticle.transform.position = pos;

    var main = dockParticle.main;
    // The main module is a struct, but setting its properties writes through to the particle
    // system.
    main.startColor = GameSkinManager.Instance.GetNextHoopColor();

    // xPerfect 0 emits 12 particles, and xPerfect 2 emits 36.
    dockParticle.Emit((xPerfect + 1) * 12);

  }


}
