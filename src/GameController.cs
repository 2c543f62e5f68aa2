/*
 * Keeps the most recently awakened instance in Instance and writes a given integer as text into
 * ritmoTexto.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public static GameController Instance;

    // A barra que o AudioController esvazia
    public Image ritmoBar;
    public Text ritmoTexto;

    void Awake()
    {
        Instance = this;
    }

    public void UpdateRitmoPerfeito(int ritmo)
    {
        ritmoTexto.text = ritmo.ToString();
    }
}
