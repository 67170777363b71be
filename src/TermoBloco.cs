/*
 * Holds the thermoblock's tube count and run state. Utilizar starts a run, and ContarTempo counts
 * down from 10 each frame, then stops the run and resets to 10.
 */
using UnityEngine;

public class TermoBloco : MonoBehaviour {

    private int qtMicrotubos; //deve estar entre [0, 10]
    private bool emUso;
    private float tempoDeUso = 10;



    /// <summary>
    /// No bounds check here; the controller keeps the count between 0 and 10.
    /// </summary>
    public void AdicionarMicrotubo(){
        this.qtMicrotubos++;
    }

    public void RetirarMicrotubo(){
        this.qtMicrotubos--;
    }

    public bool GetEmUso(){
        return emUso;
    }

    public int GetQtMicrotubos(){
        return qtMicrotubos;
    }

	public void Utilizar(){
		emUso = true;
	}

	public float ContarTempo(){
		if(tempoDeUso >= 0.02){
			tempoDeUso -= Time.deltaTime;
		}
		else{
			emUso = false;
			tempoDeUso = 10;		
		}
		return tempoDeUso;
	}

	public float GetTempo(){
		return this.tempoDeUso;
	}
}
