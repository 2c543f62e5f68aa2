/*
 * Plays a scripted run of the game on the stub engine. It builds a Scene, steps 1/60 s frames
 * through Host, and prints the subtitle, streak, bar, force bar, camera and played sounds. It ends
 * by loading a new scene with a Fim object.
 */
using System;
using System.Linq;
using UnityEngine;

var s = new Scene();
var audio = s.audio;
Run(1);
Console.WriteLine(s.patchNotes.text);
audio.PlayStart();
foreach (var frames in new[] { 90, 90, 12, 90 })
{
    audio.ContinuarMusica();
    Run(frames);
    Console.WriteLine($"{s.legenda.text.Replace('\n', ' ')} ({s.legendaAnim.state}) ritmo {s.ritmo.text}, barra {s.ritmoBar.fillAmount:F2} {s.ritmoBar.color}");
}
Run(180);
Console.WriteLine("Barra vazia: ritmo " + s.ritmo.text);
Input.buttons[0] = true;
Run(30);
Console.WriteLine($"Força {s.forceBar.visuals[1].fillAmount:F2} em {s.forceBar.UI_Element.anchoredPosition}");
Input.buttons[0] = false;
Run(1);
Console.WriteLine("Barra de força visível: " + s.forceBar.visuals[0].enabled);
CameraBehaviour.UpdatePositionX(3);
Run(60);
Console.WriteLine("Câmera em " + Camera.main.transform.position);
audio.PlayRandom(audio.morte);
Console.WriteLine("Sons: " + string.Join(", ", audio.sourceEfeitos.played.Select(c => c.name)));
Host.LoadScene();
new GameObject("Fim").AddComponent<Fim>();
// There is no frame limit, so the loop ends only once something calls Application.Quit.
while (!Application.quitRequested)
    Run(1);
Console.WriteLine("Fim: a aplicação fechou.");

static void Run(int frames)
{
    for (int i = 0; i < frames; i++)
        Host.Frame(1 / 60F);
}
