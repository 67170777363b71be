/*
 * Drives DNA extraction and the following quantification on the table microtubes, then reports
 * when both are done. Inicializar builds the extraction controller from the object pool and
 * registers two Etapa sequences: a twelve-step initial one and a seven-step final one. Each frame
 * Update counts how many tubes match the current step and advances the step and the mission panel
 * together, while ControlarInterface swaps panel texts and moves on to the final sequence after
 * the initial one ends. Once the final sequence is complete, tubes are assigned to the sequences
 * they satisfy, spectrophotometer readings get their error lists, and when four tubes are
 * registered there Desfecho reports results and GetFinalizouExtracao turns true.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/* 
 * Script responsável por controlar as funcionalidades da extração do DNA. 
 * Instimcia as tarefas que o usuario terá que realizar no microtubo. 
 *  Também faz o controle das missões dadas no Painel de Quests(superior direito). 
 * 
 */



public class PassoExtracaoDNA : MonoBehaviour
{

    /// <summary>
    /// Built in Inicializar; Missao passes its microtube and thermocycler controllers to EtapaPCR.
    /// </summary>
    private ControladorDeExtracao controladorExtracao;
    private Quest quest;
    /// <summary>
    /// etapa holds the twelve initial steps and etapaFinal the seven final ones; ehEtapaFinal turns
    /// on checking of etapaFinal once etapa has been completed.
    /// </summary>
    private Etapa etapa;
    private Etapa etapaFinal;
    private bool ehEtapaFinal;
    /// <summary>
    /// The pool's table tube array, which EtapaPCR reuses later; ForcarEtapa needs at least eight
    /// entries and the debug text at least two.
    /// </summary>
    public GameObject[] microtubos;
    /// <summary>
    /// Edge flag: ControlarEspectro runs once per tube placed in the spectrophotometer, and again
    /// only after it has been emptied.
    /// </summary>
    private bool chamouContemMTEspectro;
    private Interfaces interfaces;
    /// <summary>
    /// completouQuantificacao ends all per-frame work and is what GetFinalizouExtracao reports;
    /// entrouQuantificacao keeps the quantification intro to one run.
    /// </summary>
    private bool completouQuantificacao;
    private bool entrouQuantificacao;

    public int QTAMOSTRAS = 4;

    private void Start()
    {

        // Only Interfaces is set here; Inicializar, called from Missao, sets the other references
        // and must run before the first Update, which reads etapaFinal.
        interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();

    }

    private void Update()
    {


        if (!completouQuantificacao)
        {

            // Runs ControlarEspectro when a tube appears and rearms once the spectrophotometer is
            // empty.
            if (ContemMtEspectro() && !chamouContemMTEspectro)
            {
                ControlarEspectro();
                chamouContemMTEspectro = true;
            }
            else if (!ContemMtEspectro())
            {
                chamouContemMTEspectro = false;
            }


            // Until etapaFinal is complete, steps are checked and the panel updated; afterwards
            // each frame goes to assigning tubes and quantification.
            if (!etapaFinal.GetEtapaCompleta())
            {
                ControlarEtapa();
                ControlarInterface();

                // ControlarInterface sets ehEtapaFinal only after the initial sequence ends, so
                // the final sequence is not checked before then.
                if (ehEtapaFinal)
                {
                    ControlarEtapaFinal();
                }


            }
            else if (etapaFinal.GetEtapaCompleta() && !completouQuantificacao)
            {
                ValidarMicrotubos();
                ControlarQuantificacao();
            }







            // F11 forces the recorded sequences and counts one help, and the regular checks pick
            // them up on later frames. F10 counts two helps, forces the sequences and ends
            // extraction at once, skipping ControlarQuantificacao, so Desfecho neither records
            // sequences nor queues the results dialogue.
            if (Input.GetKeyUp(KeyCode.F11))
            {

                ForcarEtapa();
                Avaliador.qtAjudas += 1;


            }
            else if (Input.GetKeyUp(KeyCode.F10))
            {

                Avaliador.qtAjudas += 2;
                ForcarEtapa();
                completouQuantificacao = true;
            }

            // Debug output covers the sequence and errors of the first two tubes only.
            interfaces.AdicionarTextoDebug("SEQ[0]: " + microtubos[0].GetComponent<MicroTubo>().SeqToString() + "\n\nERROS[0]" +
                    microtubos[0].GetComponent<MicroTubo>().ArrayToString(microtubos[0].GetComponent<MicroTubo>().GetErros()) +
                    "\n\nSEQ[1]" + microtubos[1].GetComponent<MicroTubo>().SeqToString() + "\n\nERROS[1]: " +
                        microtubos[1].GetComponent<MicroTubo>().ArrayToString(microtubos[1].GetComponent<MicroTubo>().GetErros()));

        }
    }

    public bool GetFinalizouExtracao()
    {
        return completouQuantificacao;
    }

    public void Inicializar(PoolOfObjects poolObjects, BancoTexturas bancoTexturas)
    {
        // Quest comes from the object tagged UIControlador, the same object EtapaPCR uses.
        quest = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Quest>();
        controladorExtracao = gameObject.AddComponent<ControladorDeExtracao>();

        controladorExtracao.Inicializar(poolObjects.pipetaMao, poolObjects.pipetaMesa, poolObjects.ponteiraMao, poolObjects.portaPipetaMesa,
                    poolObjects.microTuboMesa, poolObjects.solucao, poolObjects.amostra, poolObjects.microTuboMao, poolObjects.microTuboExternoMesa,
                    poolObjects.portaMicrotubos, poolObjects.liquidoAmostra, bancoTexturas, poolObjects.swabMesa,
                    poolObjects.swabAlgodaoMesa, poolObjects.swabMao, poolObjects.swabAlgodaoMao, poolObjects.portaSwab, poolObjects.swabAlgodaoMicrotubo);

        controladorExtracao.inicializarEquipamentos(poolObjects.termociclador, poolObjects.centrifuga, poolObjects.microTubosCentrifuga,
                    poolObjects.vortex, poolObjects.microTuboVortex, poolObjects.termoBloco, poolObjects.mtTermoBloco, poolObjects.espectro,
                    poolObjects.laminaEspectro, poolObjects.mtEspectro);

        // Taken once the controller is set up; CadastrarEtapa runs last and also fills the first
        // mission panel.
        microtubos = poolObjects.microTuboExternoMesa;
        CadastrarEtapa();

    }
    public void ForcarEtapa()
    {

        // Ready-made sequences: the initial list is etapa's twelve steps plus two Erro1 entries,
        // after AddSolucaoPrecipitacao and after the second Vortex, and the final list equals
        // etapaFinal's seven steps.
        ArrayList etapasIniciais = new ArrayList();
        ArrayList etapasFinais = new ArrayList();



        etapasIniciais.Add("AddAmostra");
        etapasIniciais.Add("AddSolucaoLiseCelular");
        etapasIniciais.Add("TermoBloco");
        etapasIniciais.Add("Centrifuga");
        etapasIniciais.Add("ExtrairSobrenadante");
        etapasIniciais.Add("Vortex");
        etapasIniciais.Add("AddSolucaoLiseProteica");
        etapasIniciais.Add("AddSolucaoPrecipitacao");
        etapasIniciais.Add("Erro1");
        etapasIniciais.Add("Vortex");
        etapasIniciais.Add("Erro1");
        etapasIniciais.Add("Centrifuga");
        etapasIniciais.Add("AddSolucaoRNAse");
        etapasIniciais.Add("ExtrairSobrenadante");


        etapasFinais.Add("AddSobrenadante");
        etapasFinais.Add("AddSolucaoIsopropanol");
        etapasFinais.Add("Centrifuga");
        etapasFinais.Add("ExtrairSobrenadante");
        etapasFinais.Add("AddSolucaoEthanol");
        etapasFinais.Add("Centrifuga");
        etapasFinais.Add("AddSolucaoReidratacaoDNA");


        // Both tube groups, indices 0 to 3 and 4 to 7, are named 1 to 4 before each group receives
        // its list through BurlarSistema.
        microtubos[0].GetComponent<MicroTubo>().SetNomeMicrotubo(1);
        microtubos[1].GetComponent<MicroTubo>().SetNomeMicrotubo(2);
        microtubos[2].GetComponent<MicroTubo>().SetNomeMicrotubo(3);
        microtubos[3].GetComponent<MicroTubo>().SetNomeMicrotubo(4);


        microtubos[0].GetComponent<MicroTubo>().BurlarSistema(etapasIniciais);
        microtubos[1].GetComponent<MicroTubo>().BurlarSistema(etapasIniciais);
        microtubos[2].GetComponent<MicroTubo>().BurlarSistema(etapasIniciais);
        microtubos[3].GetComponent<MicroTubo>().BurlarSistema(etapasIniciais);


        microtubos[4].GetComponent<MicroTubo>().SetNomeMicrotubo(1);
        microtubos[5].GetComponent<MicroTubo>().SetNomeMicrotubo(2);
        microtubos[6].GetComponent<MicroTubo>().SetNomeMicrotubo(3);
        microtubos[7].GetComponent<MicroTubo>().SetNomeMicrotubo(4);



        microtubos[4].GetComponent<MicroTubo>().BurlarSistema(etapasFinais);
        microtubos[5].GetComponent<MicroTubo>().BurlarSistema(etapasFinais);
        microtubos[6].GetComponent<MicroTubo>().BurlarSistema(etapasFinais);
        microtubos[7].GetComponent<MicroTubo>().BurlarSistema(etapasFinais);





    }


    private void CadastrarEtapa()
    {


        // Two Etapa components on the same object; a call reaches one or the other only through
        // the field that holds it.
        etapa = gameObject.AddComponent<Etapa>();

        etapaFinal = gameObject.AddComponent<Etapa>();


        /* Neste ponto, são cadastradas duas etapas. Uma etapa é se resume na primeira etapa de fato do processo de extração do DNA
	 * Envolvendo as fases da centrifuga, etc; Outra etapa envolve etapas finais, como adicionar o alcool e reidratar as amostras
	 */






        etapa.Inicializar();
        etapaFinal.Inicializar();


        etapa.SetNomeEtapa("Etapa Inicial");
        etapaFinal.SetNomeEtapa("Etapa Final");

        // Adição dos passos da primeira etapa Extração 


        etapa.AdicionarPassos("AddAmostra");
        // Steps 1 to 6 match the six missions of InterfaceEtapa1, steps 7 to 10 the four of
        // InterfaceEtapa2, and steps 11 and 12 the two of InterfaceEtapa3; ControlarInterface's
        // thresholds rely on this grouping.
        etapa.AdicionarPassos("AddSolucaoLiseCelular");
        etapa.AdicionarPassos("TermoBloco");
        etapa.AdicionarPassos("Centrifuga");
        etapa.AdicionarPassos("ExtrairSobrenadante");
        etapa.AdicionarPassos("Vortex");
        etapa.AdicionarPassos("AddSolucaoLiseProteica");
        etapa.AdicionarPassos("AddSolucaoPrecipitacao");
        etapa.AdicionarPassos("Vortex");
        etapa.AdicionarPassos("Centrifuga");
        etapa.AdicionarPassos("AddSolucaoRNAse");
        etapa.AdicionarPassos("ExtrairSobrenadante");


        // Adição dos passos da etapa final Reidratação



        etapaFinal.AdicionarPassos("AddSobrenadante");
        // Seven steps against six missions in InterfaceEtapa4: the first step, AddSobrenadante,
        // has no mission, which is why ControlarEtapaFinal completes none while step 1 is current.
        etapaFinal.AdicionarPassos("AddSolucaoIsopropanol");
        etapaFinal.AdicionarPassos("Centrifuga");
        etapaFinal.AdicionarPassos("ExtrairSobrenadante");
        etapaFinal.AdicionarPassos("AddSolucaoEthanol");
        etapaFinal.AdicionarPassos("Centrifuga");
        etapaFinal.AdicionarPassos("AddSolucaoReidratacaoDNA");

        InterfaceEtapa1();

    }

    // Esta parte do código são interfaces de controle que faz a ligação direta entre o controlador de 
    // interface Quest(painel) e a missão do usuario.
    // Funciona da seguinte forma: Para cada etapa existe uma interface, que adiciona os due deverão 
    // ser cumpridos para que ela seja completa.
    // Para completar uma interface e trocá-la pela outra; o usuario deverá realizar todos os passos
    // que forão adicionados por ela.


    private void InterfaceEtapa1()
    {

        // Replaces the panel with the title and the six missions for the first six initial steps.
        quest.LimparEtapas();
        quest.AtualizarTitulo("Extração de DNA");
        quest.AtualizarSubtitulo("1# Lise Celular");
        quest.AdicionarMissao("1) Coloque um pouco das 4 amostras nos microtubos");
        quest.AdicionarMissao("2) Adicione a solucao de Lise Celular às amostras");
        quest.AdicionarMissao("3) Leve as amostras ao termobloco");
        quest.AdicionarMissao("4) Centrifugue as amostras");
        quest.AdicionarMissao("5) Descarte o sobrenadante das amostras");
        quest.AdicionarMissao("6) Leve as amostras ao vórtex");
    }

    private void InterfaceEtapa2()
    {

        quest.LimparEtapas();
        quest.AtualizarTitulo("Extração de DNA");
        quest.AtualizarSubtitulo("2# Desproteinização");
        quest.AdicionarMissao("Adicione a solução de lise proteica");
        quest.AdicionarMissao("Adicione a solução de precipitação proteica");
        quest.AdicionarMissao("Leve as amostras ao vórtex");
        quest.AdicionarMissao("Leve as amostras à centrífuga");

    }

    private void InterfaceEtapa3()
    {

        quest.LimparEtapas();
        quest.AtualizarTitulo("Extração de DNA");
        quest.AtualizarSubtitulo("3# RNAse");
        quest.AdicionarMissao("Adicione a solução de RNAse");
        quest.AdicionarMissao("Transfira o sobrenadante para um novo microtubo");

    }

    private void InterfaceEtapa4()
    {

        quest.LimparEtapas();
        quest.AtualizarTitulo("Extração de DNA");
        quest.AtualizarSubtitulo("4# Precipitação e Reidratação");
        quest.AdicionarMissao("Adicione a solução de isopropanol");
        quest.AdicionarMissao("Leve as amostras à centrifuga");
        quest.AdicionarMissao("Descarte o sobrenadante");
        quest.AdicionarMissao("Adicione Ethanol");
        quest.AdicionarMissao("Leve as amostras à centrifuga");
        quest.AdicionarMissao("Adicione a solução de Reidratação de DNA");


    }

    private void InterfaceQuantificacao()
    {

        // A single mission; ControlarQuantificacao ends quantification from the spectrophotometer
        // count, not from this mission.
        quest.LimparEtapas();
        quest.AtualizarTitulo("QUANTIFICAÇÃO");
        quest.AtualizarSubtitulo("Quantificar DNA");
        quest.AdicionarMissao("Leve as amostras ao Espectrofotômetro");

    }


    public void ControlarInterface()
    {

        // etapaAtual is the initial sequence's current step; a panel only switches once the
        // quest's current mission index equals its mission count.
        int etapaAtual = etapa.GetEtapaAtual();
        int passoAtual = quest.GetPassoAtual();
        int qtPassos = quest.GetQtPassos();

        // Steps 7 to 9 switch to InterfaceEtapa2 and steps above 10 to InterfaceEtapa3, each once
        // the previous panel's missions are used up; at exactly step 10 neither applies.
        if (etapaAtual > 6 && etapaAtual < 10 && passoAtual == qtPassos)
        {

            InterfaceEtapa2();

        }
        else if (etapaAtual > 10 && passoAtual == qtPassos)
        {

            InterfaceEtapa3();

        } 

        // Past the twelfth step the initial sequence is marked complete, the final panel shown and
        // ehEtapaFinal set; the GetEtapaCompleta check keeps this from repeating.
        if (etapaAtual > 12 && !etapa.GetEtapaCompleta())
        {


            etapa.CompletarEtapa();
            quest.LimparEtapas();
            InterfaceEtapa4();
            ehEtapaFinal = true;
        }


    }

    public void ControlarEtapa()
    {

        // Counts across every table tube, so any QTAMOSTRAS tubes matching the current step are
        // enough; the mission is completed before the step advances.
        int qtMt = microtubos.Length;
        int mtConcluido = 0;

        for (int i = 0; i < qtMt; i++)
        {

            if (etapa.ValidarPasso(microtubos[i].GetComponent<MicroTubo>().GetSequencia()))
            {
                mtConcluido++;
            }
        }

        if (mtConcluido >= QTAMOSTRAS)
        {
            quest.CompletarEtapa();
            etapa.PassarEtapa();
        }


    }
    public void ControlarEtapaFinal()
    {



        int qtMt = microtubos.Length;
        int mtConcluido = 0;

        for (int i = 0; i < qtMt; i++)
        {

            if (etapaFinal.ValidarPasso(microtubos[i].GetComponent<MicroTubo>().GetSequencia()))
            {
                mtConcluido++;
            }
        }

        if (mtConcluido >= QTAMOSTRAS)
        {


            // Step 1 (AddSobrenadante) has no mission on the panel, so only later steps complete
            // one.
            if (etapaFinal.GetEtapaAtual() != 1)
            {
                quest.CompletarEtapa();
            }


            etapaFinal.PassarEtapa();
        }





        // When the panel's missions run out the final sequence is marked complete, which switches
        // Update to assigning tubes and quantification.
        if (quest.GetPassoAtual() >= quest.GetQtPassos())
        {
            etapaFinal.CompletarEtapa();
        }

    }


    // Quando o usuario terminar interação com o microtubo, alguns métodos validam os passos para avisar ao usuario caso esse tenha cometido algum erro, em uma das etapas(que seria nesse caso, o erro de não colocar solução ou necitar a centrifuga, etc) 
    public void ValidarMicrotubos()
    {


        // Runs every frame once the extraction steps are over. Each tube is offered to etapa first
        // and, only if that rejects it, to etapaFinal; accepted tubes are recorded by their
        // etiqueta, which PesquisarMT later uses as an index into microtubos.
        for (int i = 0; i < microtubos.Length; i++)
        {

            MicroTubo mt = microtubos[i].GetComponent<MicroTubo>();

            if (etapa.ValidarEtapa(mt.GetEtiqueta(), mt.GetSequencia(), mt.GetErros(), mt.GetNumeroErros()))
            {

                etapa.ConcluirMicrotubo(mt.GetEtiqueta());
            }
            else if (etapaFinal.ValidarEtapa(mt.GetEtiqueta(), mt.GetSequencia(), mt.GetErros(), mt.GetNumeroErros()))
            {

                etapaFinal.ConcluirMicrotubo(mt.GetEtiqueta());

            }
        }



    }

    public void EnviarMicrotubos()
    {
        int mtAtual = controladorExtracao.GetControladorEspectro().GetNomeMicrotubo();
        int mtInicialConcluido = etapa.GetMicrotubosConcluidos().Count;
        int mtFinalConcluido = etapaFinal.GetMicrotubosConcluidos().Count;


    }

    public bool ContemMtEspectro()
    {

        return controladorExtracao.GetControladorEspectro().GetContemMt();
    }

    public void ControlarEspectro()
    {

        // Looks up the tube's error lists in both sequences by its name and whether its etiqueta
        // was accepted by etapaFinal, and hands all of this to the spectro controller.
        int nomeMicrotubo = controladorExtracao.GetControladorEspectro().GetNomeMicrotubo();
        bool mtFoiConcluido = PesquisarMtCompleto(etapaFinal, controladorExtracao.GetControladorEspectro().GetEtiqueta());

        // Aqui será chamado o método setErros, enviando o vetor de erros de cada um dos microtubos(Lista de cada tarefa que foi completada de forma errada) 
        // Analisado se o mesmo foi concluido ou não assim como seu número para ser comparado com cada lista.


        controladorExtracao.GetControladorEspectro().SetErros(PesquisarMT(etapa, nomeMicrotubo), PesquisarMT(etapaFinal, nomeMicrotubo), nomeMicrotubo, mtFoiConcluido);

    }


    // Este método procura cada lista de tarefas erradas pertencente a cada microtubo e passa esse vetor ao microtubo espectro para que este possa analisar 
    // o seu número de erros em cada uma das etapas possiveis

    public ArrayList PesquisarMT(Etapa etapa, int nomeMicrotubo)
    {

        // The parameter hides the field, so the sequence searched is the one passed in. Returns
        // the GetNumeroErros list of the first accepted tube with the given name, or an empty list
        // when none matches; accepted entries are etiquetas used directly as indices into
        // microtubos.
        ArrayList listaErros = new ArrayList();

        ArrayList microtubosConcluidos = etapa.GetMicrotubosConcluidos();

        for (int i = 0; i < microtubosConcluidos.Count; i++)
        {

            MicroTubo mt = microtubos[(int)microtubosConcluidos[i]].GetComponent<MicroTubo>();

            if (nomeMicrotubo == mt.GetNomeMicrotubo())
            {
                listaErros = mt.GetNumeroErros();
                break;
            }


        }


        return listaErros;
    }

    public bool PesquisarMtCompleto(Etapa etapa, int etiquetaMt)
    {

        // True when the etiqueta appears among the sequence's accepted tubes; entries are unboxed
        // as int, so the list must hold ints.
        ArrayList lista = etapa.GetMicrotubosConcluidos();

        for (int i = 0; i < lista.Count; i++)
        {

            if (etiquetaMt == (int)lista[i])
            {
                return true;
            }
        }

        return false;
    }

    public string ArrayToString(ArrayList lista)
    {

        // Same slash-terminated join as in EtapaPCR: ["Vortex","Centrifuga"] gives
        // "Vortex/Centrifuga/", and an empty list gives an empty string.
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

    public void ControlarQuantificacao()
    {

        // The intro panel and two NPC lines are queued only on the first call.
        if (!entrouQuantificacao)
        {
            InterfaceQuantificacao();
            entrouQuantificacao = true;

            quest.CadastrarFalaNPC("Parabéns! Você finalizou a extração! Mas ainda temos alguns passos até o resultado final.");
            quest.CadastrarFalaNPC("Leve os microtubos ao Espectrofotômetro. Ele nos indicará a pureza das amostras.");
            quest.ativarNPC();



        }

        // Equality, so the wrap-up fires when the spectro controller's registered count is exactly
        // QTAMOSTRAS; setting completouQuantificacao stops Update, so it runs once. Desfecho
        // queues its lines after the first line here and before ativarNPC shows them.
        if (controladorExtracao.GetControladorEspectro().GetMtCadastrados() == QTAMOSTRAS)
        {

            quest.CadastrarFalaNPC("Chegou até o final da extração. Vamos dar uma olhada em seus resultados.");
            Desfecho();
            quest.CompletarEtapa();
            completouQuantificacao = true;
            quest.LimparEtapas();
            quest.AtualizarTitulo("PCR");
            quest.AtualizarSubtitulo(string.Empty);
            quest.ativarNPC();





        }

    }

    public void Desfecho()
    {

        // Records each table tube's sequence in Avaliador as M[name]:sequence, so tubes that share
        // a name appear under the same label.
        for (int i = 0; i < microtubos.Length; i++)
        {

            MicroTubo mt = microtubos[i].GetComponent<MicroTubo>();

            string lista = ArrayToString(mt.GetSequencia());
            Avaliador.sequenciasExtracao.Add("M[" + mt.GetNomeMicrotubo() + "]:" + lista + " ");
        }

        ArrayList resultados = controladorExtracao.GetControladorEspectro().GetResultados();
        bool ehErro = false;



        // Each result code picks one line for sample i+1: 0 praises, 1 to 4 name the stage in the
        // order of the four panels and mark an error, and any other code adds nothing. For results
        // [0,2,0,0], samples 1, 3 and 4 are praised, sample 2 gets the Desproteinização line and
        // the reassurance lines follow.
        for (int i = 0; i < resultados.Count; i++)
        {

            if ((int)resultados[i] == 0)
            {
                quest.CadastrarFalaNPC("Uau! Você conseguiu acertar todos os passos e a extração da sua amostra " + (i + 1) + " está perfeita. Parabéns!");
            }
            else if ((int)resultados[i] == 1)
            {

                quest.CadastrarFalaNPC("O resultado da amostra " + (i + 1) + " indica que você cometeu um erro na etapa de Lise Celular. Provavelmente houve algum tipo de contaminação.");

                ehErro = true;
            }
            else if ((int)resultados[i] == 2)
            {

                quest.CadastrarFalaNPC("O resultado da amostra " + (i + 1) + " indica que você cometeu um erro na etapa de Desproteinização. Provavelmente houve algum tipo de contaminação.");

                ehErro = true;
            }
            else if ((int)resultados[i] == 3)
            {

                quest.CadastrarFalaNPC("O resultado da amostra " + (i + 1) + " indica que você cometeu um erro na etapa de RNAse. Provavelmente houve algum tipo de contaminação.");
                ehErro = true;
            }
            else if ((int)resultados[i] == 4)
            {

                quest.CadastrarFalaNPC("O resultado da amostra " + (i + 1) + " indica que você cometeu um erro entre as etapas de Percipitação e Reidratação. Provavelmente houve algum tipo de contaminação.");
                ehErro = true;
            }
        }

        if (ehErro)
        {
            quest.CadastrarFalaNPC("Bem, não se preocupe. Erros acontecem. Mas é necessário o máximo de atenção possível neste trabalho.");
            quest.CadastrarFalaNPC("Por segurança, eu também acabei fazendo as extrações em paralelo a você. Pode usar as minhas amostras para que possamos agilizar os resultados.");
        }
        else
        {
            quest.CadastrarFalaNPC("Bem, nem tenho oque falar. Parabéns novamente pelo ótimo trabalho. Poucos estagiários conseguem trabalhar tão bem assim, estou surpresa.");
        }

        // Queued in every case and lead into the PCR stage that Missao starts next.
        quest.CadastrarFalaNPC("Mas vamos continuar pois nosso trabalho ainda não acabou.");
        quest.CadastrarFalaNPC("Alí atrás, na outra bancada, estão os equipamentos que serão utilizados na próxima etapa, a do PCR.");
        quest.CadastrarFalaNPC("Já deixei tudo organizado para você. Siga o passo a passo da missão (Q) para completar essa etapa.");
        quest.CadastrarFalaNPC("Caso queira saber mais sobre o PCR e os componentes do MIX de PCR, dê uma conferida na aba 'Saiba Mais' no menu (M)");

    }

    public ControladorDeExtracao GetControladorExtracao()
    {
        return controladorExtracao;
    }


    // Método responssável por controlar o espectro e parar sua fase de análise.

    public void PararEspectro()
    {

        // Only sets the spectro controller's remover flag; what follows depends on that
        // controller.
        controladorExtracao.GetControladorEspectro().remover = true;

    }
}
