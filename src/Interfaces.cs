/*
 * Drives the lab's on-screen panels: other scripts call paired Ativar/Desativar methods to show or
 * hide each prompt, panel or readout, and Update adds global keys for closing panels, quitting and
 * the debug box. The unequip, equippable and equipment/centrifuge prompts remember the name of the
 * caller that opened them and close only when that same name asks. The spectrophotometer readout
 * maps a result code to fixed values, and FinalizarLaboratorio fills one of four timer slots
 * chosen by qtAmostrasAnalisadas, which only UpQtAmostrasAnalizadas advances.
 */
using UnityEngine;
using UnityEngine.UI;

public class Interfaces : MonoBehaviour
{
    /// <summary>
    /// Each entry's GameObject name is compared with the requested solution name in
    /// AtivarInterfaceSolucao.
    /// </summary>
    public GameObject[] imagensSolucoes = new GameObject[7];
    public GameObject painelSolucoes;
    public Text nomeSolucao;
    
    public GameObject painelMicrotubos1;
    /// <summary>
    /// Mirrors painelMicrotubos2's visibility so the toggle and GetP2MicrotuboAtivo can read it
    /// without querying the object.
    /// </summary>
    private bool p2MicrotuboAtivo;
    public GameObject painelMicrotubos2;
    public Image bolaCentroImg;
    public Text bolaCentroTexto;

    public GameObject tempo;
    public GameObject[] imagensNumeros = new GameObject[4];
    public GameObject img;
    public Text texto;

    public GameObject pipeta;
    /// <summary>
    /// Latches after the first AtivarInterfacePipeta call, so the pipette panel is shown at most
    /// once for the lifetime of this component.
    /// </summary>
    private bool pipetaJaAtivou = false;
    
    
    public GameObject equipamentos;
    public GameObject centrifuga;
    /// <summary>
    /// Owner of the equipment panels; an empty string means no equipment holds them.
    /// </summary>
    private string nomeEquipamento = string.Empty;
    public Text tituloEquipamentos;

    public GameObject equipaveis;
    private string nomeEquipavel = string.Empty;
    public Text tituloEquipaveis;

    public GameObject amostra;

    public GameObject swab;
    public Text tituloSwab;

    public GameObject pipetar;
    public GameObject injetar;

    public GameObject desequipar;
    /// <summary>
    /// Name of the caller that opened the unequip prompt; only that same name can close it.
    /// </summary>
    private string nomeDesequipar = string.Empty;

    public GameObject debug;
    public Text textoDebug;

    public GameObject vortex;

    public GameObject painelEspectro;
    public Text numeroAmostra;
    public Text A260_280;
    public Text quantificacao;

    public GameObject painelErroEspectro;
    public Text erroEspectro;

    public GameObject lixeira;
    public GameObject portaPonteiras;

    public GameObject[] microtubosCarcasa;
    public GameObject termociclador;
    public GameObject placaTermociclador;

    public GameObject painelFinalizacao;
    public GameObject tempoAmostra1;
    public GameObject tempoAmostra2;
    public GameObject tempoAmostra3;
    public GameObject tempoAmostra4;
    public Image imgTempoAmostra1;
    public Image imgTempoAmostra2;
    public Image imgTempoAmostra3;
    public Image imgTempoAmostra4;
    public Text textoTempoAmostra1;
    public Text textoTempoAmostra2;
    public Text textoTempoAmostra3;
    public Text textoTempoAmostra4;
    /// <summary>
    /// Index of the next finish slot, 0 to 4; at 4 all four slots are used and FinalizarLaboratorio
    /// does nothing.
    /// </summary>
    private int qtAmostrasAnalisadas;
    public void Start()
    {
        // Starts with these panels hidden so they appear only when their Ativar method is called.
        painelFinalizacao.SetActive(false);

        termociclador.SetActive(false);

        lixeira.SetActive(false);
        portaPonteiras.SetActive(false);
        painelErroEspectro.SetActive(false);
        painelEspectro.SetActive(false);
        amostra.SetActive(false);
        tempo.SetActive(false);
        debug.SetActive(false);
        equipamentos.SetActive(false);
        equipaveis.SetActive(false);
        swab.SetActive(false);
        pipetar.SetActive(false);
        injetar.SetActive(false);
        desequipar.SetActive(false);
        centrifuga.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape ))
        {
            // Escape hides the pipette, debug and spectrophotometer panels, and leaves the other
            // prompts to their own Desativar calls.
            pipeta.SetActive(false);
            debug.SetActive(false);
            painelEspectro.SetActive(false);
            painelErroEspectro.SetActive(false);
        }
        // F6 or P ends the application at any moment.
        if (Input.GetKeyUp(KeyCode.F6) || Input.GetKeyUp(KeyCode.P))
        {
            Application.Quit();
        }

        if (Input.GetKeyUp(KeyCode.F12))
        {
            debug.SetActive(true);
        }

    }

    /// <summary>
    /// Each call takes over ownership, replacing any earlier name.
    /// </summary>
    public void AtivarDesequipar(string nomeDesequipar)
    {
        desequipar.SetActive(true);
        this.nomeDesequipar = nomeDesequipar;
    }

    public void DesativarDesequipar(string nomeDesequipar)
    {
        // A different name leaves the prompt open, so closing one item cannot hide a prompt that
        // another item opened later.
        if (this.nomeDesequipar.Equals(nomeDesequipar))
        {
            desequipar.SetActive(false);
            this.nomeDesequipar = string.Empty;
        }   
    }

    public void AtivarPainelPlacaPCR()
    {
        placaTermociclador.SetActive(true);
    }

    public void DesativarPainelPlacaPCR()
    {
        placaTermociclador.SetActive(false);
    }

    public void AtivarPainelTermociclador()
    {
        termociclador.SetActive(true);
    }

    public void DesativarPainelTermociclador()
    {
        termociclador.SetActive(false);
    }

    public void AtivarPipetar()
    {
        pipetar.SetActive(true);
    }

    public void DesativarPipetar()
    {
        pipetar.SetActive(false);
    }

    public void AtivarInjetar()
    {
        injetar.SetActive(true);
    }

    public void DesativarInjetar()
    {
        injetar.SetActive(false);
    }

    public void AtivarSwab(int nomeSwab)
    {
        // Codes 0 to 2 set the title; any other code still shows the swab prompt, with whatever
        // title it had before.
        if(nomeSwab == 0)
        {
            tituloSwab.text = "2 - Bituca de Cigarro";
        }
        else if(nomeSwab == 1)
        {
            tituloSwab.text = "3 - Saliva Vítima";
        }
        else if (nomeSwab == 2)
        {
            tituloSwab.text = "4 - Fio de Cabelo";
        }
        swab.SetActive(true);
    }

    public void DesativarSwab()
    {
        swab.SetActive(false);
    }

    public void AtivarAmostra()
    {
        amostra.SetActive(true);
    }

    public void DesativarAmostra()
    {
        amostra.SetActive(false);
    }

    public void AtivarLixeira()
    {
        lixeira.SetActive(true);
    }

    public void DesativarLixeira()
    {
        lixeira.SetActive(false);
    }
    public void AtivarUpPonteira()
    {
        portaPonteiras.SetActive(true);
    }

    public void DesativarUpPonteira()
    {
        portaPonteiras.SetActive(false);
    }

    public void AtivarEquipavel(string nomeEquipavel)
    {
        equipaveis.SetActive(true);
        tituloEquipaveis.text = nomeEquipavel;
        this.nomeEquipavel = nomeEquipavel;
    }

    public void DesativarEquipavel(string nomeEquipavel)
    {
        // Same ownership rule as the unequip prompt: only the name last passed to AtivarEquipavel
        // hides the panel.
        if (this.nomeEquipavel.Equals(nomeEquipavel))
        {
            this.nomeEquipavel = string.Empty;
            equipaveis.SetActive(false);
        }
    }

    /// <summary>
    /// The centrifuge always takes over the owner name, closing the general panel that its old owner
    /// could no longer close; other equipment opens only when no equipment owns the panel, so the
    /// first one to open it keeps it until it closes it.
    /// </summary>
    public void AtivarEquipamento(string nomeEquipamento)
    {
        if (nomeEquipamento.Equals("Centrifuga"))
        {
            centrifuga.SetActive(true);
            equipamentos.SetActive(false);
            this.nomeEquipamento = nomeEquipamento;
        }
        else
        {
            if (this.nomeEquipamento.Equals(string.Empty))
            {
                equipamentos.SetActive(true);
                tituloEquipamentos.text = nomeEquipamento;
                this.nomeEquipamento = nomeEquipamento;
            }
        }
            
        // Checked outside the ownership branch, so the vortex object appears even when another
        // equipment already owns the general panel and the Vortex title was never written.
        if(nomeEquipamento.Equals("Vortex"))
        {
            vortex.SetActive(true);
        }

    }

    public void DesativarEquipamento(string nomeEquipamento)
    {
        // The centrifuge and the general panel share one owner field, so each branch clears it
        // only when the caller is the current owner.
        if (nomeEquipamento.Equals("Centrifuga"))
        {
            if (this.nomeEquipamento.Equals(nomeEquipamento))
            {
                this.nomeEquipamento = string.Empty;
                centrifuga.SetActive(false);
            }
        }
        else
        {
            if (this.nomeEquipamento.Equals(nomeEquipamento))
            {
                equipamentos.SetActive(false);
                this.nomeEquipamento = string.Empty;
            }
        }
        // The vortex object is hidden on any Vortex call, whether or not Vortex owned the panel.
        if (nomeEquipamento.Equals("Vortex"))
        {
            vortex.SetActive(false);
        }
    }

    public void AdicionarTextoDebug(string texto)
    {
        textoDebug.text = texto;
    }

    /// <summary>
    /// Meant to be called repeatedly: each call turns img by 5 degrees around Z and prints tempo
    /// with one decimal, e.g. 2.46 shows as 2.5 (separator from the current culture); once tempo is
    /// 0.3 or less the timer is hidden.
    /// </summary>
    public void AtivarTempo(float tempo)
    {
        this.tempo.SetActive(true);
        texto.text = tempo.ToString("0.0");
        img.transform.Rotate(new Vector3(0,0,5),Space.Self);
        if(tempo <= 0.3)
        {
            this.tempo.SetActive(false);
        }
    }

    public void AtivarInterfaceSolucao(string nomeSolucao)
    {
        painelSolucoes.SetActive(true);
        // Only the image whose GameObject name equals nomeSolucao is shown and all others are
        // hidden; with no match the panel opens with no image.
        for (int i = 0; i < imagensSolucoes.Length; i++)
        {
            if (imagensSolucoes[i].name.Equals(nomeSolucao))
            {
                imagensSolucoes[i].SetActive(true);
                this.nomeSolucao.gameObject.SetActive(true);
                // The label is set only for these seven names; a name that matches an image but
                // not this list keeps the previous label text.
                if (nomeSolucao.Equals("SolucaoLiseProteica"))
                    this.nomeSolucao.text = "Solução de Lise Proteica";
                else if(nomeSolucao == "SolucaoPrecipitacao")
                    this.nomeSolucao.text = "Solução de Precipitação";
                else if (nomeSolucao == "SolucaoLiseCelular")
                    this.nomeSolucao.text = "Solução de Lise Celular";
                else if (nomeSolucao == "SolucaoEthanol")
                    this.nomeSolucao.text = "Ethanol";
                else if (nomeSolucao == "SolucaoRNAse")
                    this.nomeSolucao.text = "Solução de RNAse";
                else if (nomeSolucao == "SolucaoIsopropanol")
                    this.nomeSolucao.text = "Solucao de Isopropanol";
                else if (nomeSolucao == "SolucaoReidratacaoDNA")
                    this.nomeSolucao.text = "Solucao de Reidratação do DNA";
            }
            else
            {
                imagensSolucoes[i].SetActive(false);
            }
        }
    }

    public void DesativarInterfaceSolucao()
    {
        painelSolucoes.SetActive(false);
    }

    public void AtivarInterfaceMicrotubo(bool ativar)
    {
        // Sets visibility only; the centre badge keeps its last colour and number.
        painelMicrotubos1.SetActive(ativar);
    }

    public void AtivarInterfaceMicrotubo(bool ativar, int indice)
    {
        painelMicrotubos1.SetActive(ativar);
        // Index 1 to 4 selects the centre badge colour and number; any other index shows white
        // with "?".
        if(indice == 1)
        {
            bolaCentroImg.color = Color.green;
            bolaCentroTexto.text = "1";
        }
        else if(indice == 2)
        {
            bolaCentroImg.color = Color.red;
            bolaCentroTexto.text = "2";
        }
        else if (indice == 3)
        {
            bolaCentroImg.color = Color.blue;
            bolaCentroTexto.text = "3";
        }
        else if (indice == 4)
        {
            // Color takes channels from 0 to 1, hence the division by 255.
            bolaCentroImg.color = new Color(185f / 255f, 209f / 255f, 1f);
            bolaCentroTexto.text = "4";
        }
        else
        {
            bolaCentroImg.color = Color.white;
            bolaCentroTexto.text = "?";
        }
    }

    public void AtivarInterface2Microtubo()
    {
        // Flips visibility and keeps p2MicrotuboAtivo in step with it.
        if(p2MicrotuboAtivo)
        {
            painelMicrotubos2.SetActive(false);
            p2MicrotuboAtivo = false;
        }
        else
        {
            painelMicrotubos2.SetActive(true);
            p2MicrotuboAtivo = true;
        }
    }

    public void AtivarInterface2Microtubo(bool ativar)
    {
        painelMicrotubos2.SetActive(ativar);
        p2MicrotuboAtivo = ativar;
    }

    public void ColorirImagem(int indice)
    {
        // indice is 1-based: indice 2 colours imagensNumeros[1] green and the rest white; -1, 0 or
        // any value above the array length leaves all of them white.
        for(int i = 0; i < imagensNumeros.Length; i++)
        {
            if (indice == -1)
            {
                imagensNumeros[i].GetComponent<Image>().color = Color.white;
            }
            else if (i == indice - 1)
            {
                imagensNumeros[i].GetComponent<Image>().color = Color.green;
            }
            else
            {
                imagensNumeros[i].GetComponent<Image>().color = Color.white;
            }
        }
    }

    public bool GetP2MicrotuboAtivo()
    {
        return p2MicrotuboAtivo;
    }

    public void AtivarInterfacePipeta()
    {
        // After the first call the flag stays true, so later calls do not reopen the pipette panel
        // even after Escape or DesativarInterfacePipeta hid it.
        if(!pipetaJaAtivou)
        {
            pipeta.SetActive(true);
            pipetaJaAtivou = true;
        }
    }

    public void DesativarInterfacePipeta()
    {
        pipeta.SetActive(false);
    }

    public void AtivarInterfaceEspectro(int nomeMt, int resultado)
    {
        // Logs both arguments for every code, including codes that match no branch.
        Debug.Log(nomeMt + "  " + resultado);
        // Result codes 0 to 4 each show a fixed quantification and A260/280 pair in its own
        // colour, headed by "#" and nomeMt; any other code leaves the panel as it was.
        if(resultado == 0)
        {
            painelEspectro.SetActive(true);
            numeroAmostra.text = "#" + nomeMt;
            quantificacao.text = "50 μg/μl";
            A260_280.text = "1,32 nm";
            quantificacao.color = Color.green;
            A260_280.color = Color.green;
        }
        else if (resultado == 1)
        {
            painelEspectro.SetActive(true);
            numeroAmostra.text = "#" + nomeMt;
            quantificacao.text = "0,8 μg/μl";
            A260_280.text = "0,5 nm";
            quantificacao.color = Color.red;
            A260_280.color = Color.red;
        }
        else if (resultado == 2)
        {
            painelEspectro.SetActive(true);
            numeroAmostra.text = "#"+nomeMt;
            quantificacao.text = "30 μg/μl";
            A260_280.text = "0,9 nm";
            quantificacao.color = Color.yellow;
            A260_280.color = Color.yellow;
        }
        else if (resultado == 3)
        {
            painelEspectro.SetActive(true);
            numeroAmostra.text = "#" + nomeMt;
            quantificacao.text = "100 μg/μl";
            A260_280.text = "2,3 nm";
            quantificacao.color = Color.grey;
            A260_280.color = Color.grey;
        }
        else if (resultado == 4)
        {
            painelEspectro.SetActive(true);
            numeroAmostra.text = "#" + nomeMt;
            quantificacao.text = "1,2 μg/μl";
            A260_280.text = "1,82 nm";
            quantificacao.color = Color.gray;
            A260_280.color = Color.gray;
        }
    }

    /// <summary>
    /// Reuses the spectrophotometer error panel for any message; Escape hides it again.
    /// </summary>
    public void EmitirErro(string erro)
    {
        painelErroEspectro.SetActive(true);
        erroEspectro.text = erro;
    }

    /// <summary>
    /// The counter picks the slot: with 0 samples done the first slot is filled, with 3 the fourth,
    /// and at 4 nothing changes. The caller must call UpQtAmostrasAnalizadas to move on; repeated
    /// calls spin the slot image 5 degrees each and mark it green "Ok" once tempo is 0.3 or less.
    /// </summary>
    public void FinalizarLaboratorio(float tempo)
    {
        if(qtAmostrasAnalisadas == 0)
        {
            painelFinalizacao.SetActive(true);
            tempoAmostra1.SetActive(true);
            textoTempoAmostra1.text = tempo.ToString("0.0");

            imgTempoAmostra1.transform.Rotate(new Vector3(0, 0, 5), Space.Self);
            if (tempo <= 0.3)
            {
                imgTempoAmostra1.color = Color.green;
                textoTempoAmostra1.text = "Ok";
            }
        }
        else if(qtAmostrasAnalisadas == 1){
            painelFinalizacao.SetActive(true);
            tempoAmostra2.SetActive(true);
            textoTempoAmostra2.text = tempo.ToString("0.0");

            imgTempoAmostra2.transform.Rotate(new Vector3(0, 0, 5), Space.Self);
            if (tempo <= 0.3)
            {
                imgTempoAmostra2.color = Color.green;
                textoTempoAmostra2.text = "Ok";
            }
        }
        else if(qtAmostrasAnalisadas == 2)
        {
            painelFinalizacao.SetActive(true);
            tempoAmostra3.SetActive(true);
            textoTempoAmostra3.text = tempo.ToString("0.0");

            imgTempoAmostra3.transform.Rotate(new Vector3(0, 0, 5), Space.Self);
            if (tempo <= 0.3)
            {
                imgTempoAmostra3.color = Color.green;
                textoTempoAmostra3.text = "Ok";
            }
        }
        else if(qtAmostrasAnalisadas == 3)
        {
            painelFinalizacao.SetActive(true);
            tempoAmostra4.SetActive(true);
            textoTempoAmostra4.text = tempo.ToString("0.0");

            imgTempoAmostra4.transform.Rotate(new Vector3(0, 0, 5), Space.Self);
            if (tempo <= 0.3)
            {
                imgTempoAmostra4.color = Color.green;
                textoTempoAmostra4.text = "Ok";
            }
        }
    }

    public int GetQtAmostrasAnalizadas()
    {
        return qtAmostrasAnalisadas;
    }

    public void UpQtAmostrasAnalizadas()
    {
        // Capped at 4, so the counter never passes the last slot FinalizarLaboratorio handles.
        if(qtAmostrasAnalisadas < 4)
            qtAmostrasAnalisadas++;
    }

    

}
