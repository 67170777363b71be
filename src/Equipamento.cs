using UnityEngine;

public class Equipamento : MonoBehaviour {

	public enum Estado_Enum {INICIAL, EMUSO, FIM};
	private float tempo;
	private Estado_Enum estadoAtual;

	/// <summary>
	/// Filled by the Inspector when the engine adds the component, as the constructor below does
	/// not run then.
	/// </summary>
	public int capacidadeDeItens;
	private int qtItens;

	/// <summary>
	/// Unity does not run constructors with arguments for components added through AddComponent, so
	/// this one only runs when the class is built with new.
	/// </summary>
	public Equipamento(int capacidadeDeItens){
		this.tempo = 0;
		this.estadoAtual = Estado_Enum.INICIAL;
		this.capacidadeDeItens = capacidadeDeItens;
		this.qtItens = 0;
	}

	public void Usar(){
		this.estadoAtual = Estado_Enum.EMUSO;
	}



	/// <summary>
	/// Count stays within 0 and capacidadeDeItens.
	/// </summary>
	public void InserirVidraria(){
		if(this.qtItens < this.capacidadeDeItens){
			this.qtItens++;
		}
	}

	public void RemoverVidraria(){
		if(this.qtItens > 0){
			this.qtItens --;
		}
	}

	/// <summary>
	/// Called once a frame: while in use it adds that frame's deltaTime until the limit is passed,
	/// and the call after that sets FIM.
	/// </summary>
	public void ContadorDeTempo(float limite){
		if(this.estadoAtual == Estado_Enum.EMUSO){
			if(this.tempo <= limite){
				this.tempo += Time.deltaTime;
				return;
			}
		}
		
		// Sets FIM once the limit is passed, and at once when not in use.
		this.AtualizarEstadoFinal();
	}
	public void AtualizarEstadoFinal(){
		this.estadoAtual = Estado_Enum.FIM;
	}

	public void AtualizarEstadoInicio(){
		this.estadoAtual = Estado_Enum.INICIAL;
	}
}
