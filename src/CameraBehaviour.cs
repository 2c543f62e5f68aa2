/*
 * Eases the camera along x toward a shared target that UpdatePositionX sets 1.25 units ahead of
 * the given value, at 5 units per second.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
    public static float positionX;

    public Vector3 posToGo;

    void Awake()
    {
        positionX = 0;
    }

    void Update()
    {
        if(posToGo.x != positionX)
        {
            posToGo.x = positionX;
        }

        transform.position = Vector3.MoveTowards(transform.position, posToGo, 5 * Time.deltaTime);
    }

    public static void UpdatePositionX(float x)
    {
        positionX = x + 1.25F;
    }
}
