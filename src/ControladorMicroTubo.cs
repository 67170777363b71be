/*
 * Manages a rack of microtubes. Inicializar sorts the scene objects by name, attaches a MicroTubo
 * and a trigger to each outer tube, and hides the swab and in-hand models. Each frame, Update
 * handles picking up or returning a tube with E, drives the tube interface and renaming keys, then
 * runs one pending extraction or injection. The Verifica methods store the touched tube's index in
 * indiceInteracao. Extrair, Injetar, AdicionarErro and GetLiquidoDominante then read that index,
 * so a check that returns true must come first.
 */
using System.Collections;
using UnityEngine;

public class ControladorMicroTubo : MonoBehaviour
{
    public GameObject[] objMicrotuboExterno = new GameObject[4];
    public GameObject[] objMicrotubo;
    public GameObject objMicrotuboMao;
    public GameObject portaMicrotubos;
    public GameObject[] swabAlgodaoMicrotubo;
    private Interfaces interfaces;
    private MicroTubo[] microtubo;
    public BancoTexturas bancoTexturas;
    public int indiceInteracao;
    public int indiceMicrotuboEquipado;
    private bool podeExtrair = false;
    private bool podeInjetar = false;
    private string tipoConteudoAUX;
    private int indexTextura;
    private bool teste = false;

    /// <summary>
    /// Pickup and interface handling run before pending actions, and each request flag is cleared
    /// after one use.
    /// </summary>
    private void Update() {
        Equipar();
        ControlarInterface();

        if (podeExtrair) {
            Extrair();
            podeExtrair = false;
          

        }

        if (this.podeInjetar) {
            Injetar();
            podeInjetar = false;
        }

    }

    /// <summary>
    /// Appends a slash after every entry, so a list of a and b gives "a/b/"; an empty list gives an
    /// empty string.
    /// </summary>
    public string ArrayToString(ArrayList lista) {
        string listaString = "";
        if(lista.Count == 0) {
            return listaString;
        }

        for(int i=0; i<lista.Count;i++) {
            listaString += lista[i];
            listaString += "/";
        }

        return listaString;
    }

    public void Inicializar(GameObject[] microtubo, GameObject[] microtuboExterno, GameObject microtuboMao, 
                            GameObject portaMicrotubos, GameObject[] swabAlgodaoMicrotubo, BancoTexturas bancoTexturas) {
        this.interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();

        this.objMicrotubo = microtubo;
        this.objMicrotuboExterno = microtuboExterno;
        this.Ordenar(objMicrotubo);
        this.Ordenar(objMicrotuboExterno);
        this.Ordenar(swabAlgodaoMicrotubo);
        this.objMicrotuboMao = microtuboMao;
        this.portaMicrotubos = portaMicrotubos;
        this.bancoTexturas = bancoTexturas;
        this.swabAlgodaoMicrotubo = swabAlgodaoMicrotubo;

        

        // One MicroTubo is created per entry of the microtubo array and attached to the outer
        // object at the same index, so the outer array must be at least as long.
        this.microtubo = new MicroTubo[microtubo.Length];

        for (int i = 0; i < microtubo.Length; i++) {
            this.microtubo[i] = objMicrotuboExterno[i].AddComponent<MicroTubo>();
            this.microtubo[i].Inicializar();
            objMicrotuboExterno[i].AddComponent<trigger>();
            // The etiqueta is the tube's array index, which Equipar later uses to find the tube
            // Personagem holds. The display name cycles 1 to 4, so index 5 gets name 2.
            this.microtubo[i].SetEtiqueta(i);
            this.microtubo[i].SetNomeMicrotubo((i % 4)+1);
        }

        for(int i =0;i<swabAlgodaoMicrotubo.Length;i++) {
            this.swabAlgodaoMicrotubo[i].SetActive(false);
        }

        this.objMicrotuboMao.SetActive(false);
        this.portaMicrotubos.AddComponent<trigger>();

    }

    public void Equipar() {
        for (int i = 0; i < microtubo.Length; i++) {
            // A tube can be picked up only when it is targeted, nothing is held, it is not marked
            // equipped and the camera is within 1.6 units of it.
            if (this.objMicrotuboExterno[i].GetComponent<trigger>().getAlvo() && !Personagem.itemEquipado && 
                    this.microtubo[i].GetEstaEquipada() == false && Vector3.Distance(Camera.main.transform.position, objMicrotuboExterno[i].transform.position) <= 1.6) {
                if (Input.GetKeyUp(KeyCode.E)) {
                    this.microtubo[i].Equipar();
                    this.objMicrotuboMao.SetActive(true);
                    this.objMicrotuboExterno[i].SetActive(false);

                    this.indiceMicrotuboEquipado = i;
                    this.objMicrotuboExterno[i].GetComponent<trigger>().SetAlvo(false);
                    Personagem.EquiparMicrotubo(objMicrotuboExterno[i]);
                    // Stops after the first pickup, so one key release equips at most one tube.
                    break;
                }
            }
        }

        // Returning a tube needs the rack to be targeted while Personagem reports a microtube
        // held. The tube to restore is found through the held object's etiqueta.
        if (this.portaMicrotubos.GetComponent<trigger>().getAlvo() && 
                Personagem.objetoEquipado == "microtubo") {
            interfaces.AtivarDesequipar("Microtubo");
            if (Input.GetKeyUp(KeyCode.E)) {
                this.microtubo[Personagem.microtubo.GetComponent<MicroTubo>().GetEtiqueta()].Desequipar();
                Personagem.itemEquipado = false;
                Personagem.objetoEquipado = "";
                this.objMicrotuboExterno[Personagem.microtubo.GetComponent<MicroTubo>().GetEtiqueta()].SetActive(true);
                this.objMicrotuboExterno[Personagem.microtubo.GetComponent<MicroTubo>().GetEtiqueta()].GetComponent<trigger>().SetAlvo(false);

                // Minus one marks that no tube is held.
                this.indiceMicrotuboEquipado = -1;
            }

        }
        else {
            interfaces.DesativarDesequipar("Microtubo");
        }

    }

    public void SetPodeInjetar(bool podeInjetar) {
        this.podeInjetar = podeInjetar;
    }

    public void SetTipoConteudoAUX(string tipoConteudoAux) {
        this.tipoConteudoAUX = tipoConteudoAux;
    }


    public void SetPodeExtrair(bool podeExtrair) {
        this.podeExtrair = podeExtrair;
    }
    

    public bool VerificaExtracao() { //true pode extrair
        for (int i = 0; i < microtubo.Length; i++) {
            // Capacidade counts free slots, so a value below 5 means the tube holds something to
            // extract. The first tube touched by a "ponteira" collider wins.
            if (objMicrotuboExterno[i].GetComponent<trigger>().getColisor() == "ponteira" && microtubo[i].GetCapacidade() < 5) {
                indiceInteracao = i;
                return true;
            }
        }
        // Minus one lies outside the array, so callers must act only after a true result.
        indiceInteracao = -1;
        return false;
    }

    public void AdicionarErro(string erro) {
        this.microtubo[indiceInteracao].AddSequencia(erro);
    }

    public bool VerificarInjecaoSwab() {
        for (int i = 0; i < this.microtubo.Length; i++) {
            // The swab check uses targeting and the 1.6-unit camera distance instead of a collider
            // name, and it needs at least one free slot.
            if (objMicrotuboExterno[i].GetComponent<trigger>().getAlvo() && microtubo[i].GetCapacidade() > 0 
                    && (Vector3.Distance(Camera.main.transform.position, objMicrotuboExterno[i].transform.position) <= 1.6)) {
                indiceInteracao = i;
                return true;
            }
        }
        indiceInteracao = -1;
        return false;
    }

    public bool VerificaInjecao() { //true pode injetar
        for (int i = 0; i < microtubo.Length; i++) {
            // Needs at least one free slot and a "ponteira" collider on the tube.
            if (objMicrotuboExterno[i].GetComponent<trigger>().getColisor() == "ponteira" && microtubo[i].GetCapacidade() > 0) {
                indiceInteracao = i;
                return true;
            }
        }
        indiceInteracao = -1;
        return false;
    }

    public void Extrair() {
        this.microtubo[indiceInteracao].Extrair();
        ControlarTextura(indiceInteracao);
    }

    public void Injetar() {
        // The content type must already be set through SetTipoConteudoAUX. A swab shows the cotton
        // object for that tube instead of recoloring its liquid.
        this.microtubo[indiceInteracao].Injetar(this.tipoConteudoAUX);
        
        if (this.tipoConteudoAUX != "swab") {
            ControlarTextura(indiceInteracao);

        } else {
            this.swabAlgodaoMicrotubo[indiceInteracao].SetActive(true);
        }


    }

    /// <summary>
    /// An empty tube, with 5 free slots, gets its default material. Otherwise the inner object
    /// takes the material of the dominant liquid, which is read from the tube at indiceInteracao;
    /// both callers here pass that same index.
    /// </summary>
    public void ControlarTextura(int indice) {
        if (this.microtubo[indice].GetCapacidade() == 5) {
            this.bancoTexturas.RetornaTexturaPadrao(this.objMicrotubo[indice]);

        } else if( this.GetLiquidoDominante() == "sangue") {

            this.bancoTexturas.RetornaTextura(this.objMicrotubo[indice], "sangue");
        }else if(this.GetLiquidoDominante() =="liquidoAzul") {

            this.bancoTexturas.RetornaTextura(this.objMicrotubo[indice], "liquidoAzul");
        }

    }

    public string GetLiquidoDominante() {
        return microtubo[indiceInteracao].GetLiquidoDominante();
    }

    public string[] GetConteudo(int indice) {
        return microtubo[indice].GetConteudo();
    }

    public int GetQtMicrotubos() {
        return microtubo.Length;
    }

    public ArrayList GetSequencia(int index) {
        return this.microtubo[index].GetSequencia();
    }

    /// <summary>
    /// Same pairwise name sort as the sample controller: swapping whenever the name at k sorts
    /// before the name at i leaves the array in ascending name order.
    /// </summary>
    private void Ordenar(GameObject[] objeto) {
        for (int k = 0; k < objeto.Length; k++) {
            for (int i = 0; i < objeto.Length; i++) {
                int resultado = string.Compare(objeto[k].name, objeto[i].name);
                if (resultado == -1) {// -1 obj1 < obj2
                    GameObject aux = objeto[k];
                    objeto[k] = objeto[i];
                    objeto[i] = aux;
                }
            }
        }
    }

    private void ControlarInterface() {
        int micro = -1;
        int i;
        // Only the first targeted tube within 1.6 units drives the interface; if there is none,
        // both panels are hidden.
        for (i = 0; i < this.microtubo.Length; i++) {
            if (objMicrotuboExterno[i].GetComponent<trigger>().getAlvo() &&
                    (Vector3.Distance(Camera.main.transform.position, objMicrotuboExterno[i].transform.position) <= 1.6)) {
                interfaces.AtivarInterfaceMicrotubo(true, microtubo[i].GetNomeMicrotubo());
                micro = i;
                break;
            }
        }
        if(micro == -1) {
            interfaces.AtivarInterfaceMicrotubo(false);
            interfaces.AtivarInterface2Microtubo(false);
        }
        if(micro != -1) {
            // R calls AtivarInterface2Microtubo; while that panel reports active, the number keys
            // rename the selected tube.
            if (Input.GetKeyUp(KeyCode.R)) {
                
                interfaces.AtivarInterface2Microtubo();
            }
            if (interfaces.GetP2MicrotuboAtivo()) {
                interfaces.ColorirImagem(microtubo[micro].GetNomeMicrotubo());
                // The else-if chain applies at most one rename per frame, checking 1 before 4;
                // top-row and keypad digits are treated the same.
                if(Input.GetKeyUp(KeyCode.Keypad1) || Input.GetKeyUp(KeyCode.Alpha1)) {
                    Debug.Log("Você renomeou para 1 o microtubo: " + micro);
                    this.microtubo[micro].SetNomeMicrotubo(1);
                } else if (Input.GetKeyUp(KeyCode.Keypad2) || Input.GetKeyUp(KeyCode.Alpha2)) {
                    Debug.Log("Você renomeou para 2 o microtubo: " + micro);
                    this.microtubo[micro].SetNomeMicrotubo(2);
                } else if (Input.GetKeyUp(KeyCode.Keypad3) || Input.GetKeyUp(KeyCode.Alpha3)) {
                    Debug.Log("Você renomeou para 3 o microtubo: " + micro);
                    this.microtubo[micro].SetNomeMicrotubo(3);
                } else if (Input.GetKeyUp(KeyCode.Keypad4) || Input.GetKeyUp(KeyCode.Alpha4)) {
                    Debug.Log("Você renomeou para 4 o microtubo: " + micro);
                    this.microtubo[micro].SetNomeMicrotubo(4);
                }
            } 
        }
        
           
    }

}
