/*
 * Records whether the mouse is over this object's collider, and what collider last entered its
 * trigger.
 */
using UnityEngine;

public class trigger : MonoBehaviour {
	bool alvo;

	public string colisor;
	bool estaColidindo;
	GameObject objetoColisor;
	

	void OnMouseExit(){
		this.alvo = false;
	}
	
	void OnMouseOver(){
		this.alvo = true;
	}

	public void 	SetAlvo(bool alvo){
		this.alvo = alvo;		
	}

	public bool		getAlvo(){
		return this.alvo;
	}


	public string 	getColisor(){
		return this.colisor;
	}

	public bool 	getEstaColidindo(){
		return this.estaColidindo;
	}


	//Nao consegui pegar os colisores sem esses metodos
	void OnTriggerEnter(Collider other){

		this.objetoColisor = other.gameObject;
		
		this.estaColidindo = true;
		// Tube and sample-liquid objects are reported as "amostra", and the three named solution
		// liquids as "liquido". Any other object keeps its own name, and leaving the trigger sets
		// "NULO".
		if(other.name == "tubo" || other.name == "liquidoAmostra"){
			this.colisor = "amostra";
		}	
		else if(other.name == "liquidoNaCL" || other.name=="liquidoPrecipitation" || other.name=="liquidoLysis"){
			this.colisor = "liquido";
		}
		else{
			this.colisor = other.gameObject.name;	
		}
	}
	
	void OnTriggerExit(Collider other){
		this.objetoColisor = null;
		this.estaColidindo = false;
		this.colisor = "NULO";
	}

	public void SetColisor(string colisor){
		this.colisor = colisor;
	}

	public GameObject GetObjetoColisor(){
		return this.objetoColisor;
	}
}
