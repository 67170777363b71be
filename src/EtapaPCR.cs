/*
 * Runs the PCR stage once extraction is over, in two validated phases over two groups of four
 * table microtubes. SetUp moves the equipment, prepares the tubes and registers the first phase's
 * three steps in an Etapa component. Update then checks the first four tubes each frame until that
 * phase ends, re-registers the same Etapa with three new steps and checks the other four tubes
 * along with the thermocycler count. When the quest's missions run out, or F9 is pressed,
 * Finalizar records every tube's sequence for Avaliador, queues closing dialogue and paces a
 * per-sample analysis countdown until four samples are reported. Inicializar and then SetUp must
 * run before IniciarEtapa, because validation reads the arrays and the etapa they create.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EtapaPCR : MonoBehaviour
{

    private PoolOfObjects poolObjects;
    private BancoTexturas bancoTexturas;
    private ControladorMicroTubo controladorMicroTubo;
    private ControladorTermociclador controladorTermociclador;
    private GameObject[] microtubos;
    private GameObject[] microtubosPCR;
    private Quest quest;
    private Interfaces interfaces;
    private Etapa etapa;
    /// <summary>
    /// Phase flags read by Update: validouE1 ends the first phase, comecouE2 keeps CadastrarE2 to
    /// one call, iniciar gates all work, finalizou hands over to Finalizar, chamouFinalizar makes
    /// Finalizar's setup run once, and completouAnalise stops everything after four samples.
    /// </summary>
    private bool validouE1;
    private bool comecouE2;
    private bool iniciar;
    private bool finalizou;
    private bool chamouFinalizar;
    private bool completouAnalise;
    /// <summary>
    /// Number of tubes that must pass a step before it advances; both arrays hold four tubes, so a
    /// value above four never lets a step pass.
    /// </summary>
    public int QTAMOSTRAS = 4;
    /// <summary>
    /// Countdown in seconds for one sample's analysis in Finalizar, reset to 5 each time a sample
    /// is counted.
    /// </summary>
    private float timer = 5;
    private float tempoFinalização = 10;

    private void Update()
    {

        if (iniciar && !finalizou)
        {

            // When validouE1 has just turned true, CadastrarE2 runs and ValidarEtapaPCR follows in
            // the same frame.
            if (validouE1 && !comecouE2)
            {
                CadastrarE2();
            }

            if (!validouE1)
            {
                ValidarEtapaMt();
            }
            else
            {
                ValidarEtapaPCR();
            }

            // F9 skips the remaining checks: it counts one help in Avaliador and Finalizar starts
            // on the next frame.
            if (Input.GetKeyUp(KeyCode.F9))
            {
                Avaliador.qtAjudas += 1;
                finalizou = true;
            }

        }
        else if (iniciar && finalizou && !completouAnalise)
        {

            // Called every frame until completouAnalise is set; only its first call does the
            // one-off setup.
            Finalizar();
        }
        else if (completouAnalise)
        {

        }
    }

    public bool GetCompletouAnalise()
    {
        return completouAnalise;
    }

    public bool GetEtapaIniciada()
    {
        return iniciar;
    }

    public void Inicializar(PoolOfObjects poolOfObject, BancoTexturas bancoTexturas, ControladorMicroTubo controladorMt, ControladorTermociclador controladorTermociclador)
    {

        this.controladorTermociclador = controladorTermociclador;
        this.controladorMicroTubo = controladorMt;
        this.poolObjects = poolOfObject;
        this.bancoTexturas = bancoTexturas;

        // Both UI components come from the object tagged UIControlador.
        quest = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Quest>();
        interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();

        // Four slots each: SetUp fills microtubos from table indices 0 to 3 and microtubosPCR from
        // indices 4 to 7.
        microtubos = new GameObject[4];
        microtubosPCR = new GameObject[4];
    }

    public void IniciarEtapa()
    {

        iniciar = true;
    }

    public void CadastrarE2()
    {
        // The Etapa created in SetUp is initialized again and given the second phase's steps;
        // ValidarEtapaPCR expects its step numbering to start at 1 again.
        comecouE2 = true;
        etapa.Inicializar();

        etapa.AdicionarPassos("AddSobrenadante");
        etapa.AdicionarPassos("AddSolucaoMIXPCR");
        etapa.AdicionarPassos("Termociclador");

    }

    public void SetUp()
    {

        // The same table array PassoExtracaoDNA works on during extraction; here its indices are
        // split between the two PCR phases.
        GameObject[] microtubosMesa = poolObjects.microTuboExternoMesa;
        quest.AtualizarTitulo("PCR");
        quest.AtualizarSubtitulo("Termociclador");
        quest.LimparEtapas();

        quest.AdicionarMissao("Transfira o sobrenadante das amostras.");
        quest.AdicionarMissao("Adicione a solução 'MIX PCR' em cada amostra na placa");
        quest.AdicionarMissao("Coloque os microtubos na placa do Termociclador");
        quest.AdicionarMissao("Leve a placa ao Termociclador e ligue-o");

        quest.ControlarAtivacaoPainel();

        Vector3 posicao = new Vector3();

        posicao.x = -0.575f;
        posicao.y = 0.0f;
        posicao.z = -3.296f;
        // Moves the equipment group tagged EquipamentosExtracao to a fixed local position.
        GameObject.FindGameObjectWithTag("EquipamentosExtracao").transform.localPosition = posicao;

        for (int i = 0; i < microtubosMesa.Length; i++)
        {

            MicroTubo mt = microtubosMesa[i].GetComponent<MicroTubo>();

            // Entries without a MicroTubo component are skipped and their slot stays unfilled.
            if (mt != null)
            {

                // Indices 0 to 3 become the first-phase tubes, named 1 to 4, each given two PCR
                // injections and a texture refresh through the controller by the same index.
                if (i < 4)
                {

                    microtubos[i] = microtubosMesa[i];
                    microtubos[i].SetActive(true);

                    mt.Inicializar();
                    mt.SetNomeMicrotubo(i + 1);
                    mt.Injetar("PCR");
                    mt.Injetar("PCR");

                    controladorMicroTubo.ControlarTextura(i);

                }
                else
                {

                    // Indices 4 to 7 map to slots 0 to 3 and names 1 to 4, so index 6 gives slot 2
                    // and name 3; a table array longer than eight would run past the four slots.
                    microtubosPCR[i - 4] = microtubosMesa[i];
                    microtubosPCR[i - 4].SetActive(true);

                    mt.Inicializar();
                    mt.SetNomeMicrotubo(i - 3);
                    microtubosMesa[i].SetActive(true);


                }
            }

        }

        // The first phase's three steps; ValidarEtapaMt walks them as current steps 1 to 3 and
        // treats step 4 as the end of the phase.
        etapa = gameObject.AddComponent<Etapa>();

        etapa.Inicializar();

        etapa.AdicionarPassos("AddPCR");
        etapa.AdicionarPassos("AddPCR");
        etapa.AdicionarPassos("ExtrairSobrenadante");

    }

    public void ValidarEtapaMt()
    {
        int qtMt = microtubos.Length;
        int mtConcluido = 0;

        // Steps 1 and 2 advance without completing a mission, since the panel set up in SetUp has
        // none for them; its first mission, transferring the supernatant, is completed at step 3
        // below.
        if (etapa.GetEtapaAtual() == 1 || etapa.GetEtapaAtual() == 2)
        {

            for (int i = 0; i < qtMt; i++)
            {

                // Counts tubes whose recorded sequence ValidarPasso accepts for the current step;
                // with QTAMOSTRAS at 4, all four must pass in the same frame.
                if (etapa.ValidarPasso(microtubos[i].GetComponent<MicroTubo>().GetSequencia()))
                {
                    mtConcluido++;
                }
            }

            if (mtConcluido >= QTAMOSTRAS)
            {
                etapa.PassarEtapa();

            }

        }
        else if (etapa.GetEtapaAtual() == 3)
        {
            for (int i = 0; i < qtMt; i++)
            {

                if (etapa.ValidarPasso(microtubos[i].GetComponent<MicroTubo>().GetSequencia()))
                {
                    mtConcluido++;
                }
            }

            if (mtConcluido >= QTAMOSTRAS)
            {
                etapa.PassarEtapa();
                quest.CompletarEtapa();
            }
        }

        // Checked after the branches, so the phase can end in the same frame in which step 3 is
        // passed.
        if (etapa.GetEtapaAtual() == 4)
        {
            validouE1 = true;
        }


    }

    public void ValidarEtapaPCR()
    {
        // Same counting scheme as ValidarEtapaMt, applied to the second tube group and the three
        // steps from CadastrarE2.
        int qtMt = microtubosPCR.Length;
        int mtConcluido = 0;

        // Step 1 (AddSobrenadante) completes no mission, because the transfer mission was already
        // completed at the end of the first phase.
        if (etapa.GetEtapaAtual() == 1)
        {


            for (int i = 0; i < qtMt; i++)
            {

                if (etapa.ValidarPasso(microtubosPCR[i].GetComponent<MicroTubo>().GetSequencia()))
                {
                    mtConcluido++;
                }
            }

            if (mtConcluido >= QTAMOSTRAS)
            {
                etapa.PassarEtapa();

            }

        }
        else if (etapa.GetEtapaAtual() >= 2)
        {

            // Passing step 2 or later also completes a mission on the panel.
            for (int i = 0; i < qtMt; i++)
            {

                if (etapa.ValidarPasso(microtubosPCR[i].GetComponent<MicroTubo>().GetSequencia()))
                {
                    mtConcluido++;
                }
            }

            if (mtConcluido >= QTAMOSTRAS)
            {
                etapa.PassarEtapa();
                quest.CompletarEtapa();

            }
        }

        // The mission at quest step 2 is tied to no Etapa step: it completes once the thermocycler
        // controller reports at least QTAMOSTRAS tubes.
        if (quest.GetPassoAtual() == 2)
        {

            if (controladorTermociclador.GetQtMicrotubos() >= QTAMOSTRAS)
            {
                quest.CompletarEtapa();
            }

        }
        else if (quest.GetPassoAtual() >= quest.GetQtPassos())
        {
            // With no missions left the PCR work is done, and Update switches to Finalizar on the
            // next frame.
            finalizou = true;
        }



    }


    /// <summary>
    /// Joins the items, each followed by a slash: ["AddPCR","AddPCR"] gives "AddPCR/AddPCR/", and
    /// an empty list gives an empty string.
    /// </summary>
    public string ArrayToString(ArrayList lista)
    {

        string s = string.Empty;

        if (lista.Count == 0)
        {
            return s;
        }

        for (int i = 0; i < lista.Count; i++)
        {

            s += lista[i];

            s += "/";
        }


        return s;

    }

    public bool GetFinalizou()
    {

        return finalizou;
    }

    public void Finalizar()
    {

        if (!chamouFinalizar)
        {


            // First-phase tubes go to sequenciasPCR1 and second-phase tubes to sequenciasPCR2,
            // labelled M[0] to M[3].
            Avaliador.sequenciasPCR1.Add("M[0]: " + ArrayToString(microtubos[0].GetComponent<MicroTubo>().GetSequencia()));
            Avaliador.sequenciasPCR1.Add("M[1]: " + ArrayToString(microtubos[1].GetComponent<MicroTubo>().GetSequencia()));
            Avaliador.sequenciasPCR1.Add("M[2]: " + ArrayToString(microtubos[2].GetComponent<MicroTubo>().GetSequencia()));
            Avaliador.sequenciasPCR1.Add("M[3]: " + ArrayToString(microtubos[3].GetComponent<MicroTubo>().GetSequencia()));

            Avaliador.sequenciasPCR2.Add("M[0]: " + ArrayToString(microtubosPCR[0].GetComponent<MicroTubo>().GetSequencia()));
            Avaliador.sequenciasPCR2.Add("M[1]: " + ArrayToString(microtubosPCR[1].GetComponent<MicroTubo>().GetSequencia()));
            Avaliador.sequenciasPCR2.Add("M[2]: " + ArrayToString(microtubosPCR[2].GetComponent<MicroTubo>().GetSequencia()));
            Avaliador.sequenciasPCR2.Add("M[3]: " + ArrayToString(microtubosPCR[3].GetComponent<MicroTubo>().GetSequencia()));



            // Clears the panel and any queued NPC lines before the closing dialogue is queued;
            // ativarNPC then shows it.
            quest.LimparEtapas();
            quest.limparFalasNPC();
            quest.DesativarPainelMissao();

            // Only the opening lines depend on VerificarErro; the sequencing line below is queued
            // in both cases.
            if (VerificarErro())
            {

                quest.CadastrarFalaNPC("Opa! Acho que alguma coisa aconteceu! Tem certeza que você realizou os passos corretamente?");
                quest.CadastrarFalaNPC("Eh muito importante manter o foco e a atenção, pois os reagentes e as soluções são caros e não podemos desperdiçar.");
                quest.CadastrarFalaNPC("Em alguns casos, as amostras vêm em quantidades muito pequenas e não é possível realizar os passos novamente. Fique atento(a)!");
                quest.CadastrarFalaNPC("Eu realizei o PCR na outra sala então, por sorte, temos o material para seguirmos a diante.");

            }
            else
            {
                quest.CadastrarFalaNPC("Estamos chegando cada vez mais perto de descobrir o assassino! Você está fazendo um ótimo trabalho. Já pensou em trabalhar em um laboratório? rsrsrsrs");
            }

            quest.CadastrarFalaNPC("Irei enviar essas amostras para o sequenciamento. Assim que os resultados estiverem prontos, volto para te mostrar");


            quest.ativarNPC();
            chamouFinalizar = true;
        }
        else
        {
            // After the setup call, the countdown only runs while GetQtFalasRosa reports zero; the
            // interface receives the timer value before it is decreased.
            if (quest.GetQtFalasRosa() == 0)
            {

                interfaces.FinalizarLaboratorio(timer);
                timer -= Time.deltaTime;

                // Each sample takes about 4.8 seconds, from 5 down to 0.2, or roughly 288 frames
                // at 60 frames per second, before the analysed count rises and the timer resets.
                if (timer <= 0.2)
                {
                    interfaces.UpQtAmostrasAnalizadas();
                    timer = 5;
                }

            }
        }

        // Once the interface reports four analysed samples (about 19 seconds of countdown), Update
        // stops calling Finalizar and Missao sees the analysis as complete.
        if (interfaces.GetQtAmostrasAnalizadas() >= 4)
        {
            completouAnalise = true;
        }
    }

    public bool VerificarErro()
    {

        bool erro = false;

        for (int i = 0; i < microtubosPCR.Length; i++)
        {

            // Any second-phase tube with more than three recorded entries counts as an error and
            // ends the search; three or fewer on every tube means no error.
            if (microtubosPCR[i].GetComponent<MicroTubo>().GetSequencia().Count > 3)
            {

                erro = true;
                break;
            }
        }

        return erro;
    }
}
