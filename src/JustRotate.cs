using UnityEngine;

/// <summary>
/// script que gira o objeto de cena continuamente em torno do eixo Z
/// </summary>
public class JustRotate : MonoBehaviour
{
    void Update()
    {
        // Turns 15 degrees per second around local Z, independent of frame rate; it stops while
        // timeScale is zero.
        transform.Rotate(15 * Vector3.forward * Time.deltaTime);

    }
}
