using UnityEngine;

public class PlayerBehaviour : MonoBehaviour
{
    public static PlayerBehaviour Instance;

    // Quem pousa e mata o jogador fica fora destes scripts
    public bool alive = true;
    public bool grounded = true;
    public float force;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // Segurando o botão no chão, a força enche a barra em um segundo
        if(alive && grounded && Input.GetMouseButton(0))
            force += 10 * Time.deltaTime;
        else
            force = 0;
    }
}
