/*
 * Builds the controllers for the extraction scene and wires them together. Each frame, on a mouse
 * release, it decides which of them may take liquid or give it. Inicializar stores the scene
 * objects and adds pipette, sample, solution, microtube and swab controllers as components on this
 * same GameObject, handing each its objects. inicializarEquipamentos does the same for the
 * thermocycler, centrifuge, vortex, thermoblock and spectro controllers. Update needs Inicializar
 * to have run first, since it calls the controllers created there. A left release arms an
 * extraction, a right release arms an injection, and a separate swab check also runs on the right
 * release.
 */
using UnityEngine;

public class ControladorDeExtracao : MonoBehaviour {

	private ControladorPipeta controladorPipeta;
	private ControladorMicroTubo controladorMicroTubo;
	private ControladorSolucao controladorSolucao;
	private ControladorAmostra controladorAmostra;
	private ControladorSwab controladorSwab;

	private ControladorTermoBloco controladorTermoBloco;
	private ControladorTermociclador controladorTermociclador;
	private ControladorCentrifuga controladorCentrifuga;
	private ControladorVortex controladorVortex;
	private ControladorEspectro controladorEspectro;

	//Objetos
	public GameObject pipeta,pipetaMesa, ponteira, portaPipeta,portaMicrotubos;
	public GameObject [] microTubo;
	public GameObject [] microtuboExterno;
	public GameObject [] solucao;
	public GameObject amostra;
	public GameObject microtuboMao;
	public GameObject [] liquidoAmostra;
	public GameObject [] swabMesa, swabAlgodaoMesa;
	public GameObject swabMao;
	public GameObject portaSwab;
	public GameObject swabAlgodaoMao;
	public GameObject [] swabAlgodaoMicrotubo;
	public BancoTexturas bancoTexturas;
	public GameObject termociclador;
	public GameObject centrifuga;
	public GameObject [] microtubosCentrifuga;
	public GameObject vortex;
	public GameObject microtuboVortex;


	/// <summary>
	/// Each controller is added with AddComponent to this GameObject, so a second call would add a
	/// second set of components. liquidoAmostra is read at indexes 2, 1 and 0, so it needs at least
	/// three entries.
	/// </summary>
	public void Inicializar(GameObject pipeta, GameObject pipetaMesa, GameObject ponteira, GameObject portaPipeta, GameObject[] microTubo, GameObject[] solucao, GameObject amostra, GameObject microtuboMao, GameObject [] microtuboExterno,  GameObject portaMicrotubos, GameObject [] liquidoAmostra, BancoTexturas bancoTexturas, GameObject [] swabMesa, GameObject [] swabAlgodaoMesa, GameObject swabMao, GameObject swabAlgodaoMao, GameObject portaSwab, GameObject [] swabAlgodaoMicrotubo){

		this.pipeta = pipeta;
		this.pipetaMesa = pipetaMesa;
		this.ponteira = ponteira;
		this.portaPipeta = portaPipeta;
		this.microTubo = microTubo;
		this.solucao = solucao;
		this.amostra = amostra;
		this.microtuboMao = microtuboMao;
		this.microtuboExterno = microtuboExterno;
		this.portaMicrotubos = portaMicrotubos;
		this.liquidoAmostra = liquidoAmostra;
		this.swabAlgodaoMesa = swabAlgodaoMesa;
		this.swabMao = swabMao;
		this.swabAlgodaoMao = swabAlgodaoMao;
		this.portaSwab = portaSwab;
		this.swabMesa = swabMesa;
		this.swabAlgodaoMicrotubo = swabAlgodaoMicrotubo;
		this.bancoTexturas = bancoTexturas;
		
		this.controladorPipeta = this.gameObject.AddComponent<ControladorPipeta>();	
		this.controladorPipeta.Inicializar(this.ponteira, this.pipeta, this.pipetaMesa, this.portaPipeta, this.bancoTexturas);

		this.controladorAmostra = gameObject.AddComponent<ControladorAmostra>();
		// The three sample liquids are passed in reverse array order: index 2 first, then 1, then
		// 0.
		this.controladorAmostra.Inicializar(this.amostra, this.bancoTexturas, liquidoAmostra[2], liquidoAmostra[1], liquidoAmostra[0]);
		this.controladorSolucao = this.gameObject.AddComponent<ControladorSolucao>();
		this.controladorSolucao.Inicializar(this.solucao);
						
		this.controladorMicroTubo = this.gameObject.AddComponent<ControladorMicroTubo>();
		this.controladorMicroTubo.Inicializar(this.microTubo, this.microtuboExterno, this.microtuboMao, this.portaMicrotubos, this.swabAlgodaoMicrotubo, bancoTexturas);

		this.controladorSwab = this.gameObject.AddComponent<ControladorSwab>();
		this.controladorSwab.Inicializar(this.swabMesa, this.swabAlgodaoMesa, this.swabMao, this.swabAlgodaoMao, this.portaSwab);
	}

	/// <summary>
	/// Separate from Inicializar. Update does not use these equipment controllers; the spectro and
	/// thermocycler controllers are reached only through the getters below. The thermocycler
	/// controller is given just its object and finds its plate and tube slots by tag itself.
	/// </summary>
	public void inicializarEquipamentos(GameObject termociclador, GameObject centrifuga, GameObject[] microtubosCentrifuga, GameObject vortex, GameObject microtuboVortex, GameObject termoBloco, GameObject [] mtTermoBloco, GameObject espectro, GameObject laminaEspectro, GameObject mtEspectro){
		this.termociclador = termociclador;
		this.controladorTermociclador = this.gameObject.AddComponent<ControladorTermociclador>();
		this.controladorTermociclador.Inicializar(this.termociclador);
		
		this.centrifuga = centrifuga;
		this.microtubosCentrifuga = microtubosCentrifuga;
		this.controladorCentrifuga = this.gameObject.AddComponent<ControladorCentrifuga>();
		this.controladorCentrifuga.inicializar(this.centrifuga, this.microtubosCentrifuga);


		this.vortex = vortex;
		this.microtuboVortex = microtuboVortex;
		this.controladorVortex = this.gameObject.AddComponent<ControladorVortex>();
		this.controladorVortex.inicializar(this.vortex, this.microtuboVortex);


		this.controladorTermoBloco = gameObject.AddComponent<ControladorTermoBloco>();
		this.controladorTermoBloco.Inicializar(termoBloco, mtTermoBloco);

		this.controladorEspectro = gameObject.AddComponent<ControladorEspectro>();
		this.controladorEspectro.Inicializar(espectro, laminaEspectro, mtEspectro);

	}


	/// <summary>
	/// Both branches need Personagem.itemEquipado. GetMouseButtonUp is true only on the frame the
	/// button is released, so each click is handled once.
	/// </summary>
	void Update () {
			
		//Extrair
		if(Input.GetMouseButtonUp(0) && Personagem.itemEquipado){
			
			// Only the first ready source is armed together with the pipette. The sample is tried
			// before the solution, and the solution before the microtube, so one click never arms
			// two sources.
			if(this.controladorPipeta.VerificarExtracao ()){
				
				if(this.controladorAmostra.VerificarExtracao()){
					
					this.controladorPipeta.SetPodeExtrair(true);
					this.controladorAmostra.SetPodeExtrair(true);	

				} 
				else if (this.controladorSolucao.VerificarExtracao ()) {
					
					this.controladorPipeta.SetPodeExtrair(true);
					this.controladorSolucao.SetPodeExtrair(true);
				}
				else if(this.controladorMicroTubo.VerificaExtracao()) {
					
					//Compara o tipo da pipeta(vazia) com o tipo do liquido no microtubo
					this.controladorPipeta.SetLiquidoExtracaoAUX(this.controladorMicroTubo.GetLiquidoDominante());
					// The microtube's dominant liquid is handed to the pipette before both
					// extraction flags are set.
					this.controladorPipeta.SetPodeExtrair(true);
					this.controladorMicroTubo.SetPodeExtrair(true);
				}
			}
			else{
				
				// Clearing these flags keeps one armed by an earlier click from carrying over once
				// the pipette no longer qualifies.
				this.controladorPipeta.SetPodeExtrair (false);
				this.controladorAmostra.SetPodeExtrair (false);
				this.controladorMicroTubo.SetPodeExtrair(false);
			}
			

		}
		
		//Injetar
		if(Input.GetMouseButtonUp(1) && Personagem.itemEquipado){




			// Injection uses the same order as extraction. The pipette must be ready to eject,
			// then sample, solution and microtube are tried in turn, and the first one ready is
			// armed together with the pipette.
			if(this.controladorPipeta.VerificarEjecao()){
				
				if(this.controladorAmostra.VerificarInjecao()){
					
					this.controladorPipeta.SetPodeEjetar(true);
					this.controladorAmostra.SetPodeInjetar(true);
				} 
				else if (this.controladorSolucao.VerificarInjecao()) {

					// The solution receives the pipette's current liquid before its inject flag is
					// set.
					this.controladorSolucao.SetLiquidoInjecao(this.controladorPipeta.GetLiquido());

					this.controladorSolucao.SetPodeInjetar(true);
					this.controladorPipeta.SetPodeEjetar(true);
				}
				else if(this.controladorMicroTubo.VerificaInjecao()) {
					
					//Compara o tipo da pipeta(vazia) com o tipo do liquido no microtubo
					this.controladorMicroTubo.SetTipoConteudoAUX(this.controladorPipeta.GetLiquido());
					// A contaminated pipette adds the error label "Ponteira" to the microtube
					// before the injection is armed.
					if (this.controladorPipeta.GetEstaContaminada() == true){
						this.controladorMicroTubo.AdicionarErro("Ponteira");
					}
					this.controladorMicroTubo.SetPodeInjetar(true);
					this.controladorPipeta.SetPodeEjetar(true);
					
				}
				
				
			}
			else{
				
				// Clearing these flags mirrors the extraction branch, so earlier inject flags do
				// not persist after a failed pipette check.
				this.controladorPipeta.SetPodeEjetar (false);
				this.controladorAmostra.SetPodeInjetar (false);
				this.controladorMicroTubo.SetPodeInjetar(false);
				
			}
			
		
			/*****
			Realizar as comparacoes relativas ao conteudo do swab na mesa, swab na mao, algodao na mesa, algodao na mao
			***/
			if(this.controladorSwab.VerificarEjecao()==true && this.controladorMicroTubo.VerificarInjecaoSwab() == true){
				
				// This swab check does not depend on the pipette branch and runs after it. When
				// both match on the same click, the content type set last is "swab".
				this.controladorMicroTubo.SetTipoConteudoAUX("swab");
				this.controladorMicroTubo.SetPodeInjetar(true);
				this.controladorSwab.SetPodeEjetar(true);
			}
			else{
				// On a miss only the swab flag is cleared; the microtube inject flag keeps
				// whatever the pipette branch set.
				this.controladorSwab.SetPodeEjetar(false);

			}
		}//fim pipetar
	}

	/// <summary>
	/// These getters return controllers created in Inicializar or inicializarEquipamentos, and they
	/// are null before those calls.
	/// </summary>
	public ControladorEspectro GetControladorEspectro(){
		return this.controladorEspectro;
	}

	public ControladorMicroTubo GetControladorMicroTubo(){
		return this.controladorMicroTubo;
	}

	public ControladorTermociclador GetControladorTermociclador(){
		return this.controladorTermociclador;
	}

	
}
