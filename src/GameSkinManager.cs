/*
 * Loads the gameSkin asset from Resources at startup and applies it. It sets a random sky colour
 * on the main camera background and writes the hoop colours into two serialized materials.
 * GameManager calls RandomSkyColor again on replay and on going home.
 */
using DevOne.Patterns;
using UnityEngine;

[ScriptOrder(-100)]
public class GameSkinManager : Singleton<GameSkinManager>
{
    GameSkin skin;
    [SerializeField] Material currentHoopMaterial;
    [SerializeField] Material nextHoopMaterial;

    public override void InitInAwake()
    {
        skin = Resources.Load<GameSkin>("gameSkin");
        RandomSkyColor();

        // Changing the material assets themselves recolours every renderer that shares them at
        // once.
        currentHoopMaterial.color = skin.currentHoopColor;
        nextHoopMaterial.color = skin.nextHoopColor;
    }

    public void RandomSkyColor()
    {
        var color = skin.skyColors.PickARandom();
        Camera.main.backgroundColor = color;
    }

    public Color GetNextHoopColor()
    {
        return skin.nextHoopColor;
    }
}
