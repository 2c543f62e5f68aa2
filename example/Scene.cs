/*
 * Builds the game's objects and wires their references, both for the example and for the tests.
 * Objects join Host's list in creation order, and each frame updates them in that order, so Player
 * updates before ForceBar. A script's Awake runs inside AddComponent, before the assignments that
 * follow it. Fields set here are therefore seen from Start onward, which runs on the first frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The game's scene, laid out as the scene file would.
public class Scene
{
    public Image ritmoBar;
    public Animator ritmoAnim, legendaAnim;
    public Text ritmo, legenda, patchNotes;
    public AudioController audio;
    public PlayerBehaviour player;
    public ForceBar forceBar;

    public Scene()
    {
        var canvas = Add<RectTransform>("Canvas");
        canvas.sizeDelta = new Vector2(800, 450);
        Camera.main = Add<Camera>("Main Camera");
        // The chained assignment puts both the camera and CameraBehaviour.posToGo at (0, 0, -10).
        Camera.main.gameObject.AddComponent<CameraBehaviour>().posToGo = Camera.main.transform.position = new Vector3(0, 0, -10);
        ritmoAnim = Add<Animator>("Ritmo", canvas);
        var game = Add<GameController>("GameController");
        // The bar is a child of the Ritmo animator's transform, and GameController holds the same
        // Image as Scene.ritmoBar.
        game.ritmoBar = ritmoBar = Add<Image>("RitmoBar", ritmoAnim.transform);
        game.ritmoTexto = ritmo = Add<Text>("RitmoPerfeito", canvas);
        var legendas = Add<LegendaBehaviour>("Legenda");
        legendas.legenda = legenda = Add<Text>("LegendaTexto", canvas);
        legendas.animator = legendaAnim = legenda.gameObject.AddComponent<Animator>();
        audio = Add<AudioController>("AudioController");
        audio.sourceEfeitos = audio.gameObject.AddComponent<AudioSource>();
        audio.intro = Clip("intro");
        // Twelve clips, parte0 to parte11, each two seconds long.
        audio.musicaPartes = Enumerable.Range(0, 12).Select(i => Clip("parte" + i)).ToArray();
        audio.morte = new[] { Clip("morte0"), Clip("morte1") };
        audio.transicao = new[] { Clip("transicao0"), Clip("transicao1") };
        player = Add<PlayerBehaviour>("Player");
        player.transform.position = new Vector3(2, -1, 0);
        forceBar = Add<ForceBar>("ForceBar", canvas);
        forceBar.WorldObject = player.gameObject;
        // UI_Element is a second RectTransform added to the ForceBar object, separate from its
        // plain transform.
        forceBar.UI_Element = forceBar.gameObject.AddComponent<RectTransform>();
        forceBar.CanvasRect = canvas;
        forceBar.visuals = new[] { Add<Image>("Fundo", canvas), Add<Image>("Forca", canvas) };
        Add<PatchNotesBehaviour>("PatchNotes").label = patchNotes = Add<Text>("PatchNotesTexto", canvas);
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new() =>
        new GameObject(name, parent).AddComponent<T>();

    static AudioClip Clip(string name) => new AudioClip { name = name, length = 2 };
}
