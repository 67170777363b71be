/*
 * Holds a glassware volume that steps by one and stays clamped between 0 and capacidade. quebrar
 * destroys the whole GameObject.
 */
using UnityEngine;

public class Vidraria : MonoBehaviour {

    public int conteudo;
    public int capacidade;

    /// <summary>
    /// Serialized Inspector values overwrite these constructor defaults.
    /// </summary>
    public Vidraria () {
        conteudo = 2;
        capacidade = 3;
    }
    public void aumentarVolume () {
        if (conteudo < capacidade) {
            conteudo++;
        }
    }

    public void diminuirVolume () {
        if (conteudo > 0) {
            conteudo--;
        }
    }

    public void quebrar () {
        Destroy (this.gameObject);
    }
}
