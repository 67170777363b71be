/*
 * Lets the player put one microtube in the vortex, spin it by holding R and take it out. Once the
 * tube has spun for five seconds, a Vortex step is recorded on it. Inicializar adds Vortex and
 * trigger components and hides the tube slot. Update acts only while the trigger reports hover and
 * the camera is within 1.5 units.
 */
using UnityEngine;
using System.Collections;

public class ControladorVortex : MonoBehaviour {

	private GameObject objVortex;
	private GameObject microTuboVortex;

	private Vortex vortex;

	private Interfaces interfaces;

	bool registrou;

	void Update () {
		
		//Caso o objeto esteja sendo mirado
		if(this.objVortex.GetComponent<trigger>().getAlvo() && Vector3.Distance(Camera.main.transform.position,objVortex.transform.position)<=1.5){
			
			interfaces.AtivarEquipamento("Vortex");


			//Aciona o vortex
			if(Input.GetKey(KeyCode.R)){

				//Rotao objeto
				this.objVortex.transform.Rotate(0f,0,50, Space.Self);
				// The R check uses GetKey, not GetKeyUp, so the object rotates and Vortex adds
				// time on every frame R is held. With no tube loaded, Girar adds nothing.
				vortex.Girar();

				if(this.vortex.GetContemConteudo()){
					interfaces.AtivarTempo(5f- vortex.GetTempoGirando());
				}
			}
			
			
			//Coloca e tira o microtubo
			if(Input.GetKeyUp(KeyCode.E)){

				//Caso esvaizio, coloco microtubo
				if(Personagem.objetoEquipado == "microtubo" && this.vortex.GetContemConteudo()==false){
					// Loading copies the label, label name and sequence from the held tube onto
					// the vortex slot.
					vortex.ColocarConteudo();
					
					microTuboVortex.SetActive(true);
					this.microTuboVortex.GetComponent<MicroTubo>().SetEtiqueta(Personagem.microtubo.GetComponent<MicroTubo>().GetEtiqueta());
					this.microTuboVortex.GetComponent<MicroTubo>().SetNomeEtiqueta(Personagem.microtubo.GetComponent<MicroTubo>().GetNomeEtiqueta());
					this.microTuboVortex.GetComponent<MicroTubo>().SetSequencia(Personagem.microtubo.GetComponent<MicroTubo>().GetSequencia());




					Personagem.objetoEquipado ="";
				}
				//Remove microtubo
				else if (Personagem.objetoEquipado == "" && this.vortex.GetContemConteudo()){
					// TirarConteudo also resets the spin time to zero, and registrou is cleared so
					// the next tube can be recorded.
					this.vortex.TirarConteudo();
					registrou = false;
					Personagem.EquiparMicrotubo(microTuboVortex);
					this.microTuboVortex.SetActive(false);


				}
			}

			//passando da etapa do vortex
			if(vortex.GetTempoGirando()>=5 && this.vortex.GetContemConteudo() && registrou == false){
				// Spin time keeps growing past 5 while R is held, so registrou limits this to one
				// pass per tube. The step is added only if the sequence is not empty and does not
				// already end in Vortex.
				ArrayList sequencia = this.microTuboVortex.GetComponent<MicroTubo>().GetSequencia();

				if(sequencia.Count > 0 && sequencia[sequencia.Count-1].Equals("Vortex")==false){
					this.microTuboVortex.GetComponent<MicroTubo>().AddSequencia("Vortex");
				}
				this.registrou = true;
			}
			else if(vortex.GetTempoGirando()<5 && this.vortex.GetContemConteudo()){
				
				Debug.Log ("Tempo Restante: " + (5-vortex.GetTempoGirando()).ToString("0.00"));
			}
			
		}
		else {
			interfaces.DesativarEquipamento("Vortex");
		}
	}

	public void inicializar(GameObject objVortex, GameObject microTuboVortex){
		this.interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();

		this.objVortex = objVortex;
		this.microTuboVortex = microTuboVortex;

		vortex = this.objVortex.AddComponent<Vortex>();
		this.objVortex.AddComponent<trigger>();

		
		this.microTuboVortex.SetActive(false);
		this.microTuboVortex.AddComponent<MicroTubo>();

	}

}
