using UnityEngine;
using System.Collections;

/// <summary>
/// One protocol stage: the ordered correct steps and the tube labels that completed it.
/// </summary>
public class Etapa : MonoBehaviour {

	private string nomeEtapa;
	/// <summary>
	/// Number of correct steps currently required for ValidarPasso; starts at 1.
	/// </summary>
	private int etapaAtual = 1;
	private ArrayList nomeMicrotubosConcluidos;
	
	private ArrayList passosCertos;
	private bool etapaCompleta;

	// Use this for initialization
	public void Inicializar () {
		this.etapaAtual = 1;
		this.etapaCompleta = false;
		this.nomeEtapa = "";
		this.nomeMicrotubosConcluidos = new ArrayList();
		this.passosCertos = new ArrayList(); 
	}

	public void CompletarEtapa(){
		this.etapaCompleta = true;
	}

	public bool GetEtapaCompleta(){
		return this.etapaCompleta;
	}

	public void SetNomeEtapa(string nomeEtapa){
		this.nomeEtapa = nomeEtapa;
	}

	public string GetNomeEtapa(){
		return this.nomeEtapa;
	}

	public int GetQtMicrotubos(){
		return this.nomeMicrotubosConcluidos.Count;
	}
	public void AdicionarPassos(string passosCertos){
		this.passosCertos.Add(passosCertos);

	}
	//O superior necessita de sua validacao interna a classe
	public bool ValidarPasso(ArrayList passosDados){
		//Verifica se existe espaco para completar os passos
		if(passosDados.Count < this.etapaAtual){
			return false;
		}

		
		//Verifica se os passos dados sao compativeis os passos certos
		int contador = 0;
	
		for(int i=0; i<passosDados.Count; i++){

			// Once every correct step is matched the index steps back to the last one, so it never
			// passes the end of passosCertos (11 for the 12-step list).
			if(contador == this.passosCertos.Count){
				contador = contador -1;
			}
			if(passosDados[i].Equals(passosCertos[contador])){
				contador++;
			}

			if(contador >= this.etapaAtual){
				return true;
			}
		}
		return false;
	}
	public int GetEtapaAtual(){
		return this.etapaAtual;
	}

	public void PassarEtapa(){
		this.etapaAtual++;
	}


	//Necessita uma analise externa
	public bool ValidarEtapa(int nomeMicrotubo, ArrayList passosDados, ArrayList erros, ArrayList numeroErros){
		//Caso os passos sejam menores que o necessario, falhou
		if(passosDados.Count < this.passosCertos.Count){
			return false;
		}
		//Caso o microtubo ja esteja preenchido, retornar true
		if(this.PesquisarElemento(this.nomeMicrotubosConcluidos, nomeMicrotubo)){
			return true;
		}
		
		
		//Passou os testes anteriores, temtar acertar o microtubo
		int contador = 0;

		for(int i=0; i<passosDados.Count; i++){


			if(passosDados[i].Equals(passosCertos[contador])){
				contador++;
			}
			else{
				erros.Add(contador.ToString() + "_" + passosDados[i].ToString() + "_" + passosCertos[contador].ToString());
				numeroErros.Add(contador);
			}
			
			if(contador >= this.passosCertos.Count){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Joins items with " | ", for example A | B | C; an empty list gives an empty string.
	/// </summary>
	public string ToStringVetor(ArrayList vetor){
		string retorno = "";
		int tam = vetor.Count;

		for(int i=0; i<tam; i++){
			retorno += vetor[i].ToString();

			if(i+1 < tam){
				retorno += " | ";
			}
		}

		return retorno;
	}

	public bool PesquisarElemento(ArrayList lista, int elemento){
		int tamanho = lista.Count;
		if(tamanho > 0){
			for(int i=0; i<tamanho; i++){
				// Equals on the boxed item only matches int entries with the same value.
				if(lista[i].Equals(elemento)){
					

					return true;
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// Adds the label only if it is not already present, so each tube counts once.
	/// </summary>
	public void ConcluirMicrotubo(int nomeMicrotubo){
		bool jaConcluido = false;

		for(int i =0; i<this.nomeMicrotubosConcluidos.Count; i++){
			if(nomeMicrotubo.Equals(this.nomeMicrotubosConcluidos[i])){
				jaConcluido = true;
			}
		}

		if(jaConcluido == false){
			this.nomeMicrotubosConcluidos.Add(nomeMicrotubo);
		}
	}

	public ArrayList GetMicrotubosConcluidos(){
		return this.nomeMicrotubosConcluidos;
	}

	public int GetQtPassos(){
		return this.passosCertos.Count;
	}

	public ArrayList GetSequencia(){
		return this.passosCertos;
	}
}
