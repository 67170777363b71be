/*
 * Drives the thermocycler and its PCR plate from key presses while the player aims at them from
 * within 1.25 units. The plate and its four tube slots are found by tag. Each frame
 * VerificarEquipagemPlaca runs first: E loads or unloads tubes on the plate, and R picks up or
 * puts down the plate. Update then handles the machine. T opens or closes the lid through the
 * Animator's condition parameter, R starts a run only with the lid closed, and E places or takes
 * back the plate. While a run is active the countdown continues, and near its end each tube on the
 * plate gets a Termociclador step once.
 */
using UnityEngine;

//Esse script tambem devera ser responsavel por associar scripts a seus respectivos objetos
public class ControladorTermociclador : MonoBehaviour {

	public Termociclador termociclador;
	public GameObject objTermociclador;
	public GameObject placaTermociclador;
	public GameObject [] mtTermociclador;
	public Animator animador;
	private int qtMicrotubos; //deve trabalhar com a relação de não mais que 4 microtubos dentro do termociclador
	bool registrou;
	public bool aberta;

	//Controlador auxiliar da renderizacao das interfaces
	private Interfaces interfaces;

	void Update(){

		VerificarEquipagemPlaca ();

		if (objTermociclador.GetComponent<trigger>().getAlvo() && Vector3.Distance(Camera.main.transform.position,objTermociclador.transform.position)<=1.25) {
			
			interfaces.AtivarPainelTermociclador();
			
			//Atuar nas regras do equipamento
			if(Input.GetKeyUp(KeyCode.T) && termociclador.GetUtilizando() == false){
				
				// T is ignored during a run. Each press flips the lid state and sets the matching
				// condition value on the Animator.
				if(termociclador.GetEstaAberta()){
					animador.SetInteger("condition",2);
					termociclador.Fechar();
				}
				else{
					animador.SetInteger("condition",1);
					termociclador.Abrir();
				}
			}

			else if (Input.GetKeyUp (KeyCode.R)) {
				if(termociclador.GetEstaAberta()==false){
					// Resetting registrou lets this run append its step once.
					registrou = false;
					termociclador.Utilizar();

				}
			}


			//Adicionar a placa ao termociclador(a placa ja conecta com os microtubos)
			else if(Input.GetKeyUp(KeyCode.E)){

				// Placing the plate only marks the machine as holding content. The tubes stay
				// counted by qtMicrotubos in this controller, not by Termociclador.
				if(Personagem.objetoEquipado == "placa"){

					Personagem.objetoEquipado = "";
					termociclador.ColocarConteudo(); //sequencia dos microtubos aqui
				}
				else if(Personagem.objetoEquipado=="" && termociclador.GetTemConteudo()){
					Personagem.objetoEquipado = "placa";
					termociclador.RetirarConteudo();
				}
			}
		}
		else{ //significa que o cursor nao esta sobre o equipamento nem sobre a placa
			interfaces.DesativarPainelTermociclador();
		}

		// This runs every frame regardless of aim, so the countdown continues when the player
		// looks away.
		if(termociclador.GetUtilizando()){
			interfaces.AtivarTempo(termociclador.GetTempo());
			termociclador.ContarTempo();
			// Termociclador ends the run and resets the timer to 10 at 0.2 seconds or less. The
			// 0.3 threshold leaves a window of about 0.1 seconds in which the step is appended,
			// and registrou limits it to once per run.
			if(termociclador.GetTempo()<= 0.3 && registrou == false){
				// Only tubes on the plate, at indexes below qtMicrotubos, receive the step.
				for(int i=0;i<qtMicrotubos; i++){
					mtTermociclador[i].GetComponent<MicroTubo>().AddSequencia("Termociclador");
				}
				this.registrou = true;
			}
		}
	}

	//Inicialize as variáveis
	public void Inicializar(GameObject objTermociclador){
		// The tube slots come from a tag lookup, so the scene needs at least four objects tagged
		// mtTermociclador. Each slot gets a MicroTubo and starts hidden.
		this.mtTermociclador = GameObject.FindGameObjectsWithTag("mtTermociclador");


		for (int i=0; i<mtTermociclador.Length; i++) {
			this.mtTermociclador[i].AddComponent<MicroTubo>();
			this.mtTermociclador[i].SetActive(false);
		}

		this.placaTermociclador = GameObject.FindGameObjectWithTag("placaTermociclador");
		this.placaTermociclador.AddComponent<trigger>();



		this.interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();
		this.objTermociclador = objTermociclador;
		this.objTermociclador.AddComponent<trigger>();
		this.termociclador = this.objTermociclador.AddComponent<Termociclador>();
		this.animador = this.objTermociclador.GetComponent<Animator>();
		

	}

	//Verificar se a placa foi equipada
	public void VerificarEquipagemPlaca(){
		
	
		// Called at the start of Update, so plate input is handled before the machine's own keys.
		if (placaTermociclador.GetComponent<trigger> ().getAlvo () && Vector3.Distance (Camera.main.transform.position, placaTermociclador.transform.position) <= 1.25) {
			interfaces.AtivarPainelPlacaPCR();

			if(Input.GetKeyUp(KeyCode.R)){
				// R with empty hands picks up the plate and passes the current tube count to
				// Personagem. R while holding the plate puts it back.
				if(Personagem.itemEquipado == false){
					Personagem.objetoEquipado = "placa";
					Personagem.EquiparPlaca(qtMicrotubos);
					this.placaTermociclador.SetActive(false);
					
				}
				else if(Personagem.objetoEquipado == "placa"){
					Personagem.objetoEquipado = "";
					this.placaTermociclador.SetActive(true);
					

				}
				
			}
			
			else if(Input.GetKeyUp(KeyCode.E)){
				//Existe um microtubo equipado
				if(Personagem.objetoEquipado == "microtubo" && qtMicrotubos <4){

					// The plate's tubes stack: loading fills index qtMicrotubos, and unloading
					// decrements first. Example: with 2 tubes, loading fills index 2 and unloading
					// hands back index 1.
					mtTermociclador[qtMicrotubos].SetActive(true);
					mtTermociclador[qtMicrotubos].GetComponent<MicroTubo>().SetEtiqueta(Personagem.microtubo.GetComponent<MicroTubo>().GetEtiqueta());
					mtTermociclador[qtMicrotubos].GetComponent<MicroTubo>().SetNomeEtiqueta(Personagem.microtubo.GetComponent<MicroTubo>().GetNomeEtiqueta());
					mtTermociclador[qtMicrotubos].GetComponent<MicroTubo>().SetSequencia(Personagem.microtubo.GetComponent<MicroTubo>().GetSequencia());



					qtMicrotubos ++;

					Personagem.objetoEquipado = "";
				}
				
				//Nao existe um microtubo equipado
				else if(Personagem.objetoEquipado == "" && qtMicrotubos >0){
					qtMicrotubos --;

					Personagem.EquiparMicrotubo(mtTermociclador[qtMicrotubos]);					
					this.mtTermociclador[qtMicrotubos].SetActive(false);
					
				}
			}
			
		}
		else{
			interfaces.DesativarPainelPlacaPCR();
		}
	}



	public int GetQtMicrotubos(){
		return this.qtMicrotubos;
	}


}
