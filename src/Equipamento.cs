using UnityEngine;

public class Equipamento : MonoBehaviour {

	public enum Estado_Enum {INICIAL, EMUSO, FIM};
	private float tempo;
	private Estado_Enum estadoAtual;

	private int capacidadeDeItens, qtIntens;

	/// <summary>
	/// Unity does not run constructors with arguments for components added through AddComponent, so
	/// this one only runs when the class is built with new.
	/// </summary>
	public Equipamento(int capacidadeDeItens){
		this.tempo = 0;
		this.estadoAtual = Estado_Enum.INICIAL;
		this.capacidadeDeItens = capacidadeDeItens;
		this.qtIntens = 0;
	}

	public void Usar(){
		this.estadoAtual = Estado_Enum.EMUSO;
	}



	/// <summary>
	/// Count stays within 0 and capacidadeDeItens.
	/// </summary>
	public void InserirVidraria(){
		if(this.qtIntens < this.capacidadeDeItens){
			this.qtIntens++;
		}
	}

	public void RemoverVidraria(){
		if(this.qtIntens > 0){
			this.qtIntens --;
		}
	}

	/// <summary>
	/// The loop runs within a single frame, adding that frame's deltaTime until the limit is
	/// passed, so no real time elapses.
	/// </summary>
	public void ContadorDeTempo(float limite){
		if(this.estadoAtual == Estado_Enum.EMUSO){
			while(this.tempo <= limite){
				this.tempo += Time.deltaTime;
			}
		}
		
		// Always sets FIM, even when not in use.
		this.AtualizarEstadoFinal();
	}
	public void AtualizarEstadoFinal(){
		this.estadoAtual = Estado_Enum.FIM;
	}

	public void AtualizarEstadoInicio(){
		this.estadoAtual = Estado_Enum.INICIAL;
	}
}
