/*
 * Drives two HUD elements. The first is a mission checklist: Q toggles it, AdicionarMissao fills
 * the first empty step slot, and CompletarEtapa ticks steps in order. The second is an NPC
 * dialogue queue in falasNPC. While ativadoNPC is set, Tab advances falaAtual and the current line
 * is shown. Running past the last line clears the queue and hides the NPC. Other components
 * replace the queue with limparFalasNPC and CadastrarFalaNPC, then call ativarNPC. They read
 * progress back through GetFalaAtual and GetQtFalasRosa. Start loads the welcome lines, so
 * dialogue is showing on the first frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Quest : MonoBehaviour {

    public GameObject painelMissao;
    /// <summary>
    /// These three arrays are parallel and indexed together. textoEtapas and imgEtapaCompleta need
    /// at least etapas.Length entries.
    /// </summary>
    public GameObject[] etapas = new GameObject[6];
    public Text[] textoEtapas = new Text[6];
    public GameObject[] imgEtapaCompleta = new GameObject[6];
    private bool ativadoPainelMissao;

    public Text titulo;
    public Text subtitulo;
    /// <summary>
    /// Serves both as a count and as the index of the next step to tick in imgEtapaCompleta.
    /// </summary>
    public int etapasCumpridas;
    public int qtEtapas;
    //==========NPC==========
    public Sprite imgNPCRosa;
    public Sprite imgNPCRodney;
    public Image imgNPC;
    public GameObject painelNPC;
    public Text textoNPC;
    /// <summary>
    /// Each entry is displayed through ToString. Its Count is what GetQtFalasRosa reports, whoever
    /// is speaking.
    /// </summary>
    public ArrayList falasNPC = new ArrayList ();
    private int falaAtual;
    /// <summary>
    /// Starts true so the welcome dialogue loaded in Start shows without any call to ativarNPC.
    /// </summary>
    private bool ativadoNPC = true;

    // Start is called before the first frame update
    void Start () {
        inicializarMissao ();
        painelNPC.SetActive (true);
        falasIniciais ();
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyUp (KeyCode.Q)) {
            ControlarAtivacaoPainel ();
        }
        //Controlar NPC falas
        if (ativadoNPC) {
            painelNPC.SetActive (true);
            if (Input.GetKeyUp (KeyCode.Tab)) {
                falaAtual++;
            }
            if (falaAtual >= falasNPC.Count) {
                limparFalasNPC ();
                desativarNPC ();
                falaAtual = 0;
            } else {
                textoNPC.text = falasNPC[falaAtual].ToString ();
            }
        } else {
            painelNPC.SetActive (false);
        }

    }

    //Missão
    void inicializarMissao () {
        ativadoPainelMissao = false;
        painelMissao.SetActive (false);
    }
    /// <summary>
    /// Returns the index of the line on screen. It returns 0 after the queue finishes, because
    /// limparFalasNPC resets it.
    /// </summary>
    public int GetFalaAtual () {
        return falaAtual;
    }
    /// <summary>
    /// Only the exact, case-sensitive "rodney" selects imgNPCRodney. Any other string, including
    /// "Rosa", selects imgNPCRosa.
    /// </summary>
    public void TrocarNPC (string nomeNPC) {
        if (nomeNPC == "rodney") {
            imgNPC.GetComponent<Image> ().sprite = imgNPCRodney;
        } else {
            imgNPC.GetComponent<Image> ().sprite = imgNPCRosa;
        }
    }
    /// <summary>
    /// Drops to 0 once the queue has run out. Callers poll this to detect that a speech has ended.
    /// </summary>
    public int GetQtFalasRosa () {
        return falasNPC.Count;
    }

    public void ControlarAtivacaoPainel () {
        if (ativadoPainelMissao) {
            painelMissao.SetActive (false);
            ativadoPainelMissao = false;
        } else {
            painelMissao.SetActive (true);
            ativadoPainelMissao = true;
        }
    }
    public void DesativarPainelMissao () {
        ativadoPainelMissao = false;
        painelMissao.SetActive (false);
    }

    public void AtualizarTitulo (string titulo) {
        this.titulo.text = titulo;
    }

    public void AtualizarSubtitulo (string subtitulo) {
        this.subtitulo.text = subtitulo;
    }

    /// <summary>
    /// A slot counts as free when its text is empty, so step texts must start empty in the
    /// Inspector. LimparEtapas empties them again. When all slots are filled, the step is dropped
    /// and qtEtapas is unchanged.
    /// </summary>
    public void AdicionarMissao (string etapa) {
        for (int i = 0; i < etapas.Length; i++) {

            if (textoEtapas[i].text.Equals (string.Empty)) {
                etapas[i].SetActive (true);
                textoEtapas[i].gameObject.SetActive (true);
                textoEtapas[i].text = etapa;
                qtEtapas++;
                return;
            }
        }
    }

    public int GetQtPassos () {
        return qtEtapas;
    }

    /// <summary>
    /// Ticks steps strictly in order, not by name. Calling this more times than imgEtapaCompleta
    /// has entries throws IndexOutOfRangeException.
    /// </summary>
    public void CompletarEtapa () {
        imgEtapaCompleta[etapasCumpridas].SetActive (true);
        etapasCumpridas++;
    }

    public void LimparEtapas () {
        qtEtapas = 0;
        etapasCumpridas = 0;
        for (int i = 0; i < etapas.Length; i++) {
            textoEtapas[i].text = string.Empty;
            textoEtapas[i].gameObject.SetActive (false);
            imgEtapaCompleta[i].SetActive (false);
            etapas[i].SetActive (false);
        }
    }

    public int GetPassoAtual () {
        return etapasCumpridas;
    }

    //NPC
    public void CadastrarFalaNPC (string texto) {
        falasNPC.Add (texto);
    }

    public void ativarNPC () {
        painelNPC.SetActive (true);
        ativadoNPC = true;
    }
    public void desativarNPC () {
        painelNPC.SetActive (false);
        ativadoNPC = false;
    }

    /// <summary>
    /// Resets falaAtual along with the list, so the next queue starts at its first line.
    /// </summary>
    public void limparFalasNPC () {

        falasNPC.Clear ();
        falaAtual = 0;
    }

    public void falasIniciais () {
        falasNPC.Add ("Bem-vindo(a) ao Laboratório de Genética e Biologia Molecular.");

        falasNPC.Add ("Fico feliz em podermos trabalhar juntos de novo! Vejo que você já avançou bastante no seu primeiro caso. Impressionante!");

        falasNPC.Add ("Temos muito trabalho pela frente para ajudar a polícia a identificar o responsável por esse crime!");

        falasNPC.Add ("Para se mover pelo laboratório, utilize os mesmos comandos: W (frente) A (esquerda) S (trás) D (direita).");

        falasNPC.Add ("O primeiro passo será a Extração de DNA do material coletado!");

        falasNPC.Add ("Neste Laboratório você irá encontrar equipamentos, instrumentos e soluções necessárias para o seu trabalho.");

        falasNPC.Add ("Todos os passos desta primeira etapa estarão disponíveis para consulta durante todo o procedimento, basta apertar a tecla 'Q' e segui-lo. Vamos lá, teste!");

        falasNPC.Add ("Se tiver interesse em saber mais sobre extração de DNA, aperte a tecla 'M' para entrar no menu e clique em 'Saiba Mais'.");

        falasNPC.Add ("Caso esqueça as informações de comando, entre no menu novamente (M) e clique em 'Comandos'.");

        falasNPC.Add ("As informações de utilização dos equipamentos e materiais estão junto a eles. Basta apontar o cursor (no centro da tela) para o objeto e acessá-las.");

        falasNPC.Add ("Aqui no laboratório, lidamos com muitas amostras e é de suma importância que todas estejam identificadas.");

        falasNPC.Add ("Eu já fiz isso para você. Note que todos os microtubos possuem cores e números específicos (passe o mouse sobre eles para visualizar).");

        falasNPC.Add ("Quando for trocar uma amostra de microtubo, certifique-se de que colocará na cor e número correspondente ao de origem.");

        falasNPC.Add ("Agora é com você! Após o término da extração, voltarei para te auxiliar nos próximos passos.");
    }

    /// <summary>
    /// Replaces the queue but does not call ativarNPC. The caller must activate the NPC for the
    /// lines to appear.
    /// </summary>
    public void FalasDeErro () {
        limparFalasNPC ();
        falasNPC.Add ("Bom, me parece que sua extração não ocorreu como o planejado. Para ver detalhes do seu erro, vá ao Menu e clique em 'Resultados'. ");
        falasNPC.Add ("Não se preocupe, as vezes isso acontece. Por sorte eu aproveitei e também fiz a extração. É só você ficar mais atendo da próxima vez.");
    }
    public void FalasDeSucesso () {
        limparFalasNPC ();
        falasNPC.Add ("Muito bem! A primeira etapa foi concluída com sucesso. Você executou corretamente todos os passos.");
    }

    public void FalasDeAlerta () {
        limparFalasNPC ();
        falasNPC.Add ("Oi, desculpa interromper o seu trabalho. Certifique de que está seguindo os passos corretamente e mantendo uma boa prática laboratorial.");

    }

    public void FalasIntervaloTermobloco1 () {
        limparFalasNPC ();
        falasNPC.Add ("Ei, você já parou para pensar como o aquecimento da solução modifica a estrutura celular da amostra para o processo de extração de DNA?");
    }
    /// <summary>
    /// Unlike the other speech methods, this one does not clear the queue. Calling it after
    /// FalasIntervaloTermobloco1 leaves both lines queued in order.
    /// </summary>
    public void FalasIntervaloTermobloco2 () {
        falasNPC.Add ("Você usou 4 soluções até agora 'Lise Celular', 'Lise Proteica','Precipitação de Proteina' e 'RNAse'. Você sabe qual a função de cada uma delas?");
    }

    public void FalasIntervaloCentrifuga () {
        limparFalasNPC ();
        falasNPC.Add ("Como será que a força centrifuga atua modificando a solução na etapa de extração de DNA? Pense nisso...");
    }

    public void FalasIntervaloEspectro () {
        limparFalasNPC ();
        falasNPC.Add ("Você sabe como funciona uma espectrofotometria?");
    }

}
