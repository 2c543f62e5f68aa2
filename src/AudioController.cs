/*
 * Plays the intro, random clips and a looping sequence of music parts through one AudioSource, and
 * scores a rhythm streak on a UI bar taken from GameController. Each ContinuarMusica call plays
 * the next part, shows its subtitle, refills the bar and extends or restarts the streak depending
 * on how far the bar had drained. Update drains the bar over the part's length and clears the
 * streak when it empties, and both paths report the streak to GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioController : MonoBehaviour
{
    // Referência para facilitar sua chamada em outros scripts ou componentes
    public static AudioController Instance;

    // Define o componente de áudio de onde os sons sairão
    public AudioSource sourceEfeitos;

    //Músicas in-game
    public AudioClip[] musicaPartes;
    public AudioClip[] morte;
    public AudioClip[] transicao;

    public AudioClip intro;

    private int parteAtual = 0;

    public float ritmoTempo;
    public int ritmoScore;
    Image ritmoBar;

    public void Reset()
    {
        parteAtual = 0;
    }

    void Update()
    {
        // ritmoBar is fetched lazily here, so ContinuarMusica expects at least one frame to have
        // run.
        if(ritmoBar == null)
            ritmoBar = GameController.Instance.ritmoBar;
        else
        {
            if(ritmoScore > 0)
            {
                ritmoBar.fillAmount -= Time.deltaTime / ritmoTempo;
                // Red above half marks the window where triggering the next part would break the
                // streak.
                ritmoBar.color = ritmoBar.fillAmount > .5F ? Color.red : Color.green;
                if(ritmoBar.fillAmount <= 0)
                {
                    ritmoScore = 0;
                    GameController.Instance.UpdateRitmoPerfeito(ritmoScore);
                }
            }
        }
    }

    void Awake()
    {
        // checando se ele já existe, nós evitamos que instancias duplicadas existam
        if (Instance)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }        
    }

    public void PlayStart()
    {
        sourceEfeitos.PlayOneShot(intro);
    }

    public void PlayRandom(AudioClip[] clipes)
    {
        sourceEfeitos.PlayOneShot(clipes[Random.Range(0, clipes.Length)]);
    }

    public void ContinuarMusica()
    {
        if(parteAtual >= musicaPartes.Length)
        {
            // Wraps to the first part after the last one.
            parteAtual = 0;
        }

        sourceEfeitos.PlayOneShot(musicaPartes[parteAtual]);
        AdicionarLegenda();
        ritmoBar.GetComponentInParent<Animator>().Rebind();

        // Example: a 2 s part gives 2.25 s, so the bar passes half after about 1.125 s.
        ritmoTempo = musicaPartes[parteAtual].length + .25F;

        // Triggering with more than half left breaks the streak, so the increment below restarts
        // it at 1.
        if(ritmoBar.fillAmount > .5F)
        {
            ritmoScore = 0;
        }

        ritmoBar.fillAmount = 1;
        ritmoScore++;

        parteAtual++;

        GameController.Instance.UpdateRitmoPerfeito(ritmoScore);
    }

    void AdicionarLegenda()
    {
        // Reads parteAtual before ContinuarMusica increments it, so the subtitle matches the part
        // just played; parts past index 9 show none.
        if (parteAtual == 0)
            LegendaBehaviour.Instance.MostrarLegenda(new string[] {"BROOOOO!!"}, "Bro");
        if (parteAtual == 1)
            LegendaBehaviour.Instance.MostrarLegenda(new string[] { "FAZ SOOOL!!" }, "Pop");
        if (parteAtual == 2)
            LegendaBehaviour.Instance.MostrarLegenda(new string[] { "CAMISA DA", "FERNVNDX CLOTHING" }, "Pop");
        if (parteAtual == 3)
            LegendaBehaviour.Instance.MostrarLegenda(new string[] { "EU SOQUEI", "UM HATER", "NO SHOPPING" }, "Pop");
        if (parteAtual == 4)
            LegendaBehaviour.Instance.MostrarLegenda(new string[] { "QUE FALOU BOSTA!"}, "Pop");
        if (parteAtual == 5)
            LegendaBehaviour.Instance.MostrarLegenda(new string[] { "WOOOW!!" }, "Pop");
        if (parteAtual == 6)
            LegendaBehaviour.Instance.MostrarLegenda(new string[] { "OCULOS", "DO KURT COBAIN"}, "Pop");
        if (parteAtual == 7)
            LegendaBehaviour.Instance.MostrarLegenda(new string[] { "DOUBLE CUP", "SPRITE E CODEIN"}, "Pop");
        if (parteAtual == 8)
            LegendaBehaviour.Instance.MostrarLegenda(new string[] { "TODO MUNDO", "FALA DE MIM"}, "Pop");
        if (parteAtual == 9)
            LegendaBehaviour.Instance.MostrarLegenda(new string[] { "RAFFA MOREIRA", "MANO"}, "Pop");
    }
}
