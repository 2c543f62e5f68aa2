/*
 * Quits the application as soon as this object starts.
 */
using UnityEngine;

public class Fim : MonoBehaviour
{
    void Start()
    {
        Application.Quit();    
    }
}
