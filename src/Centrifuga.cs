using UnityEngine;

/// <summary>
/// Centrifuge state: lid, item count and a 10 second countdown.
/// </summary>
public class Centrifuga : MonoBehaviour {

	//armazena o estado da tampa da centrifuga, true - aberta | false - fechada
	private bool estaAberta;

	//armazenas a quantidade de itens a ser centrifugado
	private int qtConteudo;

	//se true, esta rodando a centrifuga se false, esta desligada
	private bool estaUtilizando;

	private float time = 10.0f;


	public bool GetEstaAberta(){
		return estaAberta;
	}
	public int GetQtConteudo(){
		return qtConteudo;
	}
	public bool GetEstaUtilizando(){
		return estaUtilizando;
	}
	public float GetTempo(){
		return this.time;
	}
	
	public void Utilizar(){
		this.estaUtilizando = true;
	}
	public void ContarTempo(){
		// Counting stops below 0.02; the call that lands there ends the run and resets the timer
		// to 10.
		if(this.estaUtilizando && this.time>=0.02){
			this.time -= Time.deltaTime;
		}
		else{
			this.estaUtilizando = false;
			this.time = 10.0f;
		}
	}
	public void Abrir(){
		this.estaAberta = true;
	}
	public void Fechar(){
		this.estaAberta = false;
	}
	public void ColocarConteudo(){
	
		this.qtConteudo ++;
	}
	/// <summary>
	/// No lower bound, so the count can go negative.
	/// </summary>
	public void RemoverConteudo(){
		this.qtConteudo --;
	}


}
