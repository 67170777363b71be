/*
 * Holds one in-use flag shared by the consumable subclasses; Equipar sets it and Desequipar clears
 * it.
 */
using UnityEngine;

public class Consumiveis : MonoBehaviour
{
    private bool emUso;

    public void Equipar() {
        this.emUso = true;
    }

    public void Desequipar() {
        this.emUso = false;
    }

    public bool GetEmUso() {
        return this.emUso;
    }

    public void SetEmUso(bool emUso) {
        this.emUso = emUso;
    }

}
