/*
 * Exposes the most recently awakened instance through Instance; MostrarLegenda sets the text and
 * plays the named animator state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LegendaBehaviour : MonoBehaviour
{
    public static LegendaBehaviour Instance;

    public Text legenda;
    public Animator animator;

    void Awake()
    {
        Instance = this;
    }

    public void MostrarLegenda(string[] linhas, string animacao)
    {
        // Uma linha embaixo da outra
        legenda.text = string.Join("\n", linhas);
        animator.Play(animacao);
    }
}
