/*
 * Holds the thermocycler's lid, plate and run flags, plus a countdown of 10 seconds.
 */
using UnityEngine;

public class Termociclador : MonoBehaviour {

	private bool estaAberta;
	private bool temConteudo; //nesse caso, andiamos analisar a passagem da aplica por ele, entao nao tem muito sentido usar um inteiro
	private bool utilizando;

	private float timer = 10.0f;

	/// <summary>
	/// Does nothing unless a run is active. Otherwise it subtracts the frame time and, at 0.2 or
	/// less, ends the run and restores 10, so GetTempo never returns 0.2 or less.
	/// </summary>
	public void ContarTempo(){

		if(this.utilizando==true){
			this.timer -= Time.deltaTime;
			Debug.Log(this.timer.ToString("0.00"));
			if(this.timer <= 0.2){
				this.utilizando = false;
				this.timer = 10.0f;
			}
		}
	}

	public float GetTempo(){
		return this.timer;
	}

	public void Utilizar(){
		this.utilizando = true;
	}

	public bool GetUtilizando(){
		return this.utilizando;
	}

	public bool GetEstaAberta(){
		return this.estaAberta;
	}

	/// <summary>
	/// Toggles the plate flag, whereas ColocarConteudo and RetirarConteudo set it directly.
	/// </summary>
	public void ManusarConteudo(){
		if(this.temConteudo==true){
			this.temConteudo = false;
		}
		else{
			this.temConteudo = true;
		}
	}

	public void ColocarConteudo(){
		this.temConteudo = true;
	}

	public bool GetTemConteudo(){
		return this.temConteudo;
	}

	public void RetirarConteudo(){
		this.temConteudo = false;
	}

	public void Fechar(){
		this.estaAberta = false;
	}

	public void Abrir(){
		this.estaAberta = true;
	}
}
