/*
 * Tests the game's scripts on the stub engine. xUnit makes a new instance for each test, so each
 * test gets a fresh Scene from the constructor. The constructor then runs one frame so that every
 * script's Start has run. Frames here last 0.1 s, so the timings below read in tenths of a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: the scripts keep static state.
public class JobTests
{
    readonly Scene s;
    readonly AudioController audio;

    public JobTests()
    {
        // keepNone also destroys objects that an earlier test kept with DontDestroyOnLoad. The
        // button array is static and would otherwise carry over.
        Host.LoadScene(keepNone: true);
        Input.buttons[0] = false;
        s = new Scene();
        audio = s.audio;
        Run(1);
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
            Host.Frame(.1F);
    }

    [Fact]
    public void MusicPlayerOutlivesSceneLoadAndTakesNewBar()
    {
        audio.ritmoScore = 3;
        Host.LoadScene();
        var next = new Scene();
        next.ritmoBar.fillAmount = .3F;
        Run(1);
        audio.ContinuarMusica();
        Assert.Same(audio, AudioController.Instance);
        // The audio controller kept across the load stays Instance, and the new scene's own
        // controller counts as null. ritmoScore 3 becomes "4" on the new scene's text, and its
        // bar, set to 0.3, is expected back at 1.
        Assert.False(next.audio);
        Assert.Equal((1F, "4"), (next.ritmoBar.fillAmount, next.ritmo.text));
    }

    [Fact]
    public void IntroPlaysIntroClip()
    {
        audio.PlayStart();
        Assert.Equal(new[] { audio.intro }, audio.sourceEfeitos.played);
    }

    [Fact]
    public void RandomPlaysOneClipOfTheArray()
    {
        audio.PlayRandom(audio.morte);
        Assert.Contains(Assert.Single(audio.sourceEfeitos.played), audio.morte);
    }

    [Fact]
    public void SongPlaysPartsInOrderWrapsAndResets()
    {
        // Thirteen calls play parts 0 to 11 and then wrap to part 0; after Reset the next call
        // starts again at part 0.
        for (int i = 0; i < 13; i++)
            audio.ContinuarMusica();
        audio.Reset();
        audio.ContinuarMusica();
        var partes = audio.musicaPartes;
        Assert.Equal(partes.Append(partes[0]).Append(partes[0]), audio.sourceEfeitos.played);
    }

    [Fact]
    public void PartsZeroToNineShowSubtitles()
    {
        audio.ContinuarMusica();
        Assert.Equal(("BROOOOO!!", "Bro"), (s.legenda.text, s.legendaAnim.state));
        for (int i = 1; i < 10; i++)
            audio.ContinuarMusica();
        Assert.Equal(("RAFFA MOREIRA\nMANO", "Pop"), (s.legenda.text, s.legendaAnim.state));
        // Clearing the text shows that the eleventh part leaves the subtitle untouched.
        s.legenda.text = null;
        audio.ContinuarMusica();
        Assert.Null(s.legenda.text);
    }

    [Fact]
    public void StreakGrowsOnTimeRestartsEarlyAndDropsWhenBarEmpties()
    {
        s.ritmoAnim.Play("Enchendo");
        audio.ContinuarMusica();
        // The call is expected to put the Ritmo animator back to its first state (null) and set
        // ritmoTempo to 2.25.
        Assert.Equal((null, 2.25F), (s.ritmoAnim.state, audio.ritmoTempo));
        Run(12);
        Assert.Equal(Color.green, s.ritmoBar.color);
        audio.ContinuarMusica();
        Run(1);
        Assert.Equal((Color.red, "2"), (s.ritmoBar.color, s.ritmo.text));
        audio.ContinuarMusica();
        Assert.Equal("1", s.ritmo.text);
        // Twenty-three frames of 0.1 s make 2.3 s, past the 2.25 s in ritmoTempo, and the streak
        // is expected to drop to 0.
        Run(23);
        Assert.Equal("0", s.ritmo.text);
    }

    [Fact]
    public void CameraFollowsAheadAtFiveUnitsASecond()
    {
        CameraBehaviour.UpdatePositionX(3);
        Run(5);
        // At 5 units a second, five 0.1 s frames move the camera 2.5 units.
        Assert.Equal(2.5F, Camera.main.transform.position.x, 3);
        Run(5);
        // Five more frames could reach x = 5, so the stop at 4.25 shows that the target lies
        // there.
        Assert.Equal(new Vector3(4.25F, 0, -10), Camera.main.transform.position);
    }

    [Fact]
    public void ForceBarChargesOverPlayerAndHides()
    {
        var bar = s.forceBar.visuals;
        Input.buttons[0] = true;
        Run(3);
        // Each 0.1 s frame adds 10 × 0.1 to the player's force, 3 in all, and the fill is expected
        // to be 0.3.
        Assert.Equal((true, .3F), (bar[0].enabled, bar[1].fillAmount));
        // The player at (2, -1) has viewport point (0.6125, 0.4) from the camera at (0, 0, -10).
        // Its offset from 0.5, times the 800 × 450 canvas, gives (90, -45).
        Assert.Equal(new Vector2(90, -45), s.forceBar.UI_Element.anchoredPosition);
        Input.buttons[0] = false;
        Run(1);
        Assert.False(bar[0].enabled);
        Input.buttons[0] = true;
        Run(1);
        // With the button still held, a dead player's force resets to 0, and the bar is expected
        // to hide.
        s.player.alive = false;
        Run(1);
        Assert.False(bar[0].enabled);
    }

    [Fact]
    public void PatchNotesShowVersion()
    {
        Assert.Matches("^Notas da versão: [0-9.]+$", s.patchNotes.text);
    }

    [Fact]
    public void EndSceneQuits()
    {
        Host.LoadScene();
        new GameObject("Fim").AddComponent<Fim>();
        Run(1);
        Assert.True(Application.quitRequested);
    }
}
