/*
 * Lets the player load, unload and start a thermoblock with up to ten microtube slots while aiming
 * at it from within 1.45 units. Inicializar adds a TermoBloco and a trigger to the block, adds a
 * MicroTubo to each slot and hides every slot. Update then uses the trigger's hover flag and the
 * camera distance to allow E (load or unload) and R (start a run). The countdown keeps running
 * while the block is in use, even when the player looks away.
 */
using UnityEngine;
using System.Collections;

public class ControladorTermoBloco : MonoBehaviour {
	
	private GameObject []microtubos;
	private GameObject objTermoBloco;
	public TermoBloco termoBloco;
	public Interfaces interfaces;


	private void Update () {
		if(Vector3.Distance(Camera.main.transform.position,this.objTermoBloco.transform.position)<=1.45 && this.objTermoBloco.GetComponent<trigger>().getAlvo()){
			
			interfaces.AtivarEquipamento("Termobloco");

			//Colocar micro tubo
			if(Input.GetKeyUp (KeyCode.E) && !this.termoBloco.GetEmUso()){
				
				// Loading is capped at 10, which assumes microtubos has at least ten entries. The
				// held tube's label, label name and sequence are copied onto the slot, and
				// objetoEquipado is then cleared.
				if(Personagem.objetoEquipado.Equals("microtubo") && this.termoBloco.GetQtMicrotubos() < 10){
					
					// The slots behave as a stack. Loading fills index qtMicrotubos, and unloading
					// decrements first, so the last tube placed is the first one handed back.
					// Example: with 3 tubes, loading fills index 3 and unloading returns index 2.
					int proximaPos = this.termoBloco.GetQtMicrotubos();
					this.microtubos[proximaPos].SetActive(true);
					this.microtubos[proximaPos].GetComponent<MicroTubo>().SetEtiqueta(Personagem.microtubo.GetComponent<MicroTubo>().GetEtiqueta());
					this.microtubos[proximaPos].GetComponent<MicroTubo>().SetNomeEtiqueta(Personagem.microtubo.GetComponent<MicroTubo>().GetNomeEtiqueta());
					this.microtubos[proximaPos].GetComponent<MicroTubo>().SetSequencia(Personagem.microtubo.GetComponent<MicroTubo>().GetSequencia());


					this.termoBloco.AdicionarMicrotubo();
					Personagem.objetoEquipado = "";
				}
				else if(!Personagem.itemEquipado && this.termoBloco.GetQtMicrotubos()>0){
					this.termoBloco.RetirarMicrotubo();
					int posUltimoMicrotubo = this.termoBloco.GetQtMicrotubos();
					
					Personagem.EquiparMicrotubo(microtubos[posUltimoMicrotubo]);					
					this.microtubos[posUltimoMicrotubo].SetActive(false);
					
				}
			}

			//Utilizar
			if(Input.GetKeyUp (KeyCode.R) && !this.termoBloco.GetEmUso()){
				this.termoBloco.Utilizar();

				int qtMicrotubos = this.termoBloco.GetQtMicrotubos();
				for(int i=0; i<qtMicrotubos; i++){

					ArrayList sequencia = this.microtubos[i].GetComponent<MicroTubo>().GetSequencia();

					// A tube gets "TermoBloco" only if its sequence is not empty and does not
					// already end with that step. Starting another run afterwards therefore never
					// records the step twice in a row.
					if(sequencia.Count > 0 && sequencia[sequencia.Count-1].Equals("TermoBloco")==false){
						this.microtubos[i].GetComponent<MicroTubo>().AddSequencia("TermoBloco");
					}
				}
			}
		}
		else{
			interfaces.DesativarEquipamento("Termobloco");
		}

		// This sits outside the aim check so the timer keeps counting after the player walks away.
		if(this.termoBloco.GetEmUso()){
			interfaces.AtivarTempo(this.termoBloco.GetTempo());
			this.termoBloco.ContarTempo();
		}
	}

	//dados de inicializacao
	public void Inicializar(GameObject objTermoBloco, GameObject []microtubos){

		// Needs a GameObject tagged UIControlador that carries an Interfaces component.
		this.interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();
		this.objTermoBloco = objTermoBloco;
		this.microtubos = microtubos;
		this.termoBloco = this.objTermoBloco.AddComponent<TermoBloco>(); 

		for (int i=0; i<microtubos.Length; i++) {
			this.microtubos[i].AddComponent<MicroTubo>();
			this.microtubos[i].SetActive(false);
		}
		this.objTermoBloco.AddComponent<trigger>();
	}

	
}
