/*
 * Counts how long a loaded vortex has spun. Girar adds frame time only while it holds content, and
 * TirarConteudo clears both the content flag and the time.
 */
using UnityEngine;

public class Vortex : MonoBehaviour {
	
	private bool contemConteudo;
	private float tempoGirando;

	public bool GetContemConteudo(){
		return this.contemConteudo;
	}

	public float GetTempoGirando(){
		return this.tempoGirando;
	}

	public void Girar(){
		if(this.contemConteudo){
			this.tempoGirando += Time.deltaTime;
		}
	}

	public void SetTempoGirando(float tempoGirando){
		this.tempoGirando = tempoGirando;
	}

	public void ColocarConteudo(){
		this.contemConteudo = true;
	}

	public void TirarConteudo(){
		this.contemConteudo = false;
		this.tempoGirando = 0;
	}
}
