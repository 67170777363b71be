/*
 * Tracks whether the spectro holds a microtube and is running. ContarTempo, called each frame
 * while in use, counts down from 5 and, once below 0.05, ends the run and resets to 5.
 */
using UnityEngine;

public class Espectro : MonoBehaviour {

	private bool emUso;
	private bool contemMicrotubo;
	private float tempo = 5;


	public void Usar(){
		this.emUso = true;
	}

	public bool GetEmUso(){
		return emUso;
	}

	public void ColocarMicrotubo(){
		this.contemMicrotubo = true;
	}

	public void RetirarMicrotubo(){
		this.contemMicrotubo = false;
	}


	public bool GetContemMicrotubo(){
		return this.contemMicrotubo;
	}

	public float GetTempo(){
		return this.tempo;
	}

	public float ContarTempo(){
		if(this.tempo>=0.05){
			this.tempo -= Time.deltaTime;
		}
		else{
			this.emUso = false;
			this.tempo = 5f;		
		}

		return tempo;
	}


}
