/*
 * Plays a scripted ending once the static podeFinalizar is set. Each frame it shows the final
 * panel, locks the mouse and drives three speeches in turn through Quest's dialogue queue. The
 * first is Rosa's results, then Rodney's findings, then Rosa's farewell. falante records who holds
 * the queue and returns to -1 when Quest's line count drops to 0, which lets the next speech
 * start. During Rodney's speech, the suspect data panels follow Quest's current line index.
 */
using UnityEngine;

public class UIFinalizacao : MonoBehaviour
{
    private Quest quest;
    public GameObject painelFinalizacao;
    public GameObject painelInicial;
    public GameObject painelDadosIan;
    public GameObject painelDadosAmanda;
    public GameObject painelDadosAurelio;
    public GameObject painelMarcelo;
    public GameObject imagem;

    /// <summary>
    /// Static, so it is shared by every instance. It is set by other code and never reset here.
    /// </summary>
    public static bool podeFinalizar;
    /// <summary>
    /// Each speech flag is set as its speech starts, so each speech is queued exactly once.
    /// </summary>
    bool rosaFalou;
    bool rosaFalou2;
    bool rodneyFalou;
    int falante = -1; //-1=ninguem 0=rosa  1=rodney

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged "UIControlador" that carries a Quest. Otherwise Find or
        // GetComponent fails here, and every later call on quest throws.
        quest = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Quest>();
        painelInicial.SetActive(false);
        painelDadosIan.SetActive(false);
        painelDadosAmanda.SetActive(false);
        painelDadosAurelio.SetActive(false);
        painelFinalizacao.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (podeFinalizar)
        {
            Debug.Log(quest.GetPassoAtual());
            painelFinalizacao.SetActive(true);
            Personagem.travarMouse = true;
            // Quest empties its queue when Tab passes the last line. That releases the speaker
            // here, possibly a frame later, depending on Update order.
            if (falante != -1 && quest.GetQtFalasRosa() == 0)
            {
                falante = -1;
            }

            // Traced sequence: on the first frame Rosa's 5 lines start and falante becomes 0. When
            // they end, falante returns to -1 and the else branch starts Rodney's 9 lines with
            // falante 1 in the same frame. When those end, the check below starts Rosa's final 2
            // lines. After those end, every flag is set and nothing else starts.
            if (!rosaFalou && falante == -1)
            {
                falante = 0;
                painelInicial.SetActive(true);
                FalasFinaisRosas();
                rosaFalou = true;
            }
            else if (rosaFalou && !rodneyFalou && falante == -1)
            {
                falante = 1;
                FalasFinaisRodney();
                rodneyFalou = true;
            }
            // Runs every frame while Rodney speaks, so a panel shown for an index is re-applied
            // until the index changes.
            if (falante == 1)
            {
                ControlarPaineisRodney();
            }
            if (falante == -1 && rosaFalou && rodneyFalou && !rosaFalou2)
            {
                falante = 0;
                FalaFinalRosa();
                rosaFalou2 = true;
            }
        }

    }

    /// <summary>
    /// Maps Rodney's line index to panels. Index 0 keeps painelInicial, 1 shows painelDadosAmanda,
    /// 2–3 show painelDadosIan, 4 shows painelMarcelo, 5 shows painelDadosAurelio, and 6 or more
    /// shows imagem. Each step hides only the previous panel, relying on Tab advancing falaAtual by
    /// at most one per frame so every index is seen.
    /// </summary>
    public void ControlarPaineisRodney()
    {
        int falaRodneyAtual = quest.GetFalaAtual();
        if (falaRodneyAtual == 1)
        {
            Debug.Log(string.Empty);
            painelInicial.SetActive(false);
            painelDadosAmanda.SetActive(true);
        }
        else if (falaRodneyAtual == 2 || falaRodneyAtual == 3)
        {
            painelDadosAmanda.SetActive(false);
            painelDadosIan.SetActive(true);
        }
        else if (falaRodneyAtual == 4)
        {
            painelDadosIan.SetActive(false);
            painelMarcelo.SetActive(true);
        }
        else if (falaRodneyAtual == 5)
        {
            painelMarcelo.SetActive(false);
            painelDadosAurelio.SetActive(true);
        }
        else if (falaRodneyAtual > 5)
        {
            painelDadosAurelio.SetActive(false);
            imagem.SetActive(true);
        }
    }
    /// <summary>
    /// Does not call TrocarNPC, so the portrait stays whichever sprite Quest last set.
    /// </summary>
    public void FalasFinaisRosas()
    {
        quest.limparFalasNPC();
        quest.CadastrarFalaNPC("Estes são os resultados. Seria mais fácil se fosse igual nos filmes, onde só aparecesse o nome e a foto do suspeito, não é mesmo? rsrsrsrs...");

        quest.CadastrarFalaNPC("Como você pode notar, a amostra 1 é igual a amostra 3, oque quer dizer que o sangue analizado pertence realmente à vítma.");
        
        quest.CadastrarFalaNPC("Pode parecer óbvio, mas é bem comum o assassino acabar se machucando ao esfaquear a vítima e o sangue dele pode se encontrar presente, caso isso ocorra.");

        quest.CadastrarFalaNPC("Em relação ao restante, iremos comparar com os resultados do sequenciamento dos principais suspeitos que o policial Rodney nos disponibilizou.");

        quest.CadastrarFalaNPC("Vou chamá-lo aqui para entregarmos a ele os resultados");

        quest.ativarNPC();
    }

    /// <summary>
    /// TrocarNPC runs before the queue is reloaded, so Rodney's portrait appears with his first
    /// line.
    /// </summary>
    public void FalasFinaisRodney()
    {
        quest.TrocarNPC("rodney");
        quest.limparFalasNPC();
        quest.CadastrarFalaNPC("Fico feliz que poderemos analizar os resultados e descobrir se de fato estamos no caminho certo da investigação.");

        quest.CadastrarFalaNPC("Como posso ver aqui, o fio de cabelo pertence à Amanda, o que é estranho, visto que foi ela quem telefonou para a polícia e disse ter encontrado o corpo quando chegou.");

        quest.CadastrarFalaNPC("A bituca de cigarro pertence à Ian, que era o atual namorado da vítima, o que faz sentido, já que os dois se encontraram para jantar naquela noite.");

        quest.CadastrarFalaNPC("Segundo meus colegas da delegacia, algumas digitais foram encontradas na cena do crime.");

        quest.CadastrarFalaNPC("Uma delas pertence à Marcelo, ex namorado, que ligou várias vezes naquela noite e enviou mensagens em tom ameaçador.");

        quest.CadastrarFalaNPC("A outra, pertence à Aurélio, o colega de trabalho que enviou emails demonstrando raiva em relação à Daniela.");

        quest.CadastrarFalaNPC("Parece que muita coisa aconteceu naquela noite, não é mesmo?");

        quest.CadastrarFalaNPC("Entregarei estas informações ao detetive responsável pelo caso e assim que nossa equipe descobrir de fato o que ocorreu, envio uma cópia do relatório para vocês.");

        quest.CadastrarFalaNPC("Iremos manter contato para que você nos auxilie nos próximos casos.");

        quest.ativarNPC();
    }

    public void FalaFinalRosa()
    {
        // Any name other than "rodney" selects the Rosa sprite in TrocarNPC.
        quest.TrocarNPC("Rosa");
        quest.limparFalasNPC();
        quest.CadastrarFalaNPC("Foi um prazer trabalhar com você! Parabéns por auxiliar na solução deste crime. Agora você é oficialmente um CSI.");

        quest.CadastrarFalaNPC("Assim que o Rodney me enviar o relatório, entrego a você.");

        quest.ativarNPC();
    }
}
