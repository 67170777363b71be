/*
 * Tracks who one sample belongs to and how much volume it has left, with a ceiling of 5. Callers
 * ask VerificarExtracao or VerificarInjecao first, because Extrair and Injetar change the volume
 * by one unit without checking.
 */
using UnityEngine;

public class Amostra : MonoBehaviour
{
    private string donoAmostra;
    /// <summary>
    /// The sample starts full: extraction is allowed, and injection is refused until a unit is
    /// removed.
    /// </summary>
    private int volumeDisponivel = 5;

    public void Inicializar(string donoAmostra, int volumeDisponivel) {
        this.donoAmostra = donoAmostra;
        this.volumeDisponivel = volumeDisponivel;
    }
    
    public bool VerificarExtracao() { //se true a ponteira pode extrair
        if (volumeDisponivel > 0) {
            return true;
        }
        return false;
    }

    public bool VerificarInjecao() { //se true a ponteira pode injetar
        if (volumeDisponivel < 5) {
            return true;
        }
        return false;
    }

    public void Injetar() {
        volumeDisponivel++;
    }

    public void Extrair() {
        volumeDisponivel--;
    }

    public string GetNome() {
        return donoAmostra;
    }

    public void SetNome(string donoAmostra) {
        this.donoAmostra = donoAmostra;
    }

    public int GetVolumeDisponivel() {
        return volumeDisponivel;
    }

}
