/*
 * Shows the build's application version in the label when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PatchNotesBehaviour : MonoBehaviour
{
    public Text label;

    void Start()
    {
        label.text = "Notas da versão: " + Application.version;
    }
}
