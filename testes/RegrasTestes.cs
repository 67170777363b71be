/*
 * Tests each lab rule separately. Every test first starts the Laboratorio scene through Iniciar,
 * which restores the static fields. Most tests then attach a new component to the object tagged
 * EquipamentosExtracao, or fetch one from a named scene object, call its methods directly and
 * assert the resulting state. The rest send text commands through Fazer, use Bancada helpers to
 * reach a point in the procedure, and check the logged lines or the scene state.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class RegrasTestes : Jogo
{
    /// <summary>
    /// Adds a fresh component of type T to the tagged equipment object, so it holds no state from
    /// earlier play. Callers still run its setup method (Inicializar, instanciar) where it has one.
    /// </summary>
    private static T Novo<T>() where T : Component
    {
        return GameObject.FindGameObjectWithTag("EquipamentosExtracao").AddComponent<T>();
    }

    /// <summary>
    /// Counts how many times contar runs before emUso turns false. The 10000 cap stops a device
    /// that never finishes from hanging the test, and that case would show as 10000 in the
    /// assertion.
    /// </summary>
    private static int ChamadasAteParar(System.Action contar, System.Func<bool> emUso)
    {
        int chamadas = 0;
        while (emUso() && chamadas < 10000)
        {
            contar();
            chamadas++;
        }
        return chamadas;
    }

    [Fact]
    public void MicroTuboNomeiaOPassoPeloConteudoEAchaOLiquidoDominante()
    {
        Iniciar("Laboratorio");
        MicroTubo tubo = Novo<MicroTubo>();
        tubo.Inicializar();

        // Read before anything is injected; the expected value shows that an empty tube reports
        // liquidoAzul.
        string vazio = tubo.GetLiquidoDominante();
        // sangue and swab each record AddAmostra, liquidoAzul records AddSobrenadante and
        // SolucaoRNAse records AddSolucaoRNAse, as the sequence assertion expects.
        foreach (string conteudo in new[] { "sangue", "swab", "liquidoAzul", "SolucaoRNAse" })
            tubo.Injetar(conteudo);
        string azul = tubo.GetLiquidoDominante();
        tubo.Extrair();
        tubo.Extrair();
        // Each Extrair appends ExtrairSobrenadante, and after the two extractions the dominant
        // liquid is still expected to be liquidoAzul.
        string empate = tubo.GetLiquidoDominante();
        // A name outside the liquids above is recorded as Add followed by the name, here Addtubo,
        // and the dominant liquid is then expected to be sangue.
        tubo.Injetar("tubo");

        Assert.Equal(new object[] { "AddAmostra", "AddAmostra", "AddSobrenadante", "AddSolucaoRNAse", "ExtrairSobrenadante", "ExtrairSobrenadante", "Addtubo" },
                tubo.GetSequencia().ToArray());
        Assert.Equal(("liquidoAzul", "liquidoAzul", "liquidoAzul", "sangue"), (vazio, azul, empate, tubo.GetLiquidoDominante()));
        Assert.Equal(2, tubo.GetCapacidade());
    }

    [Fact]
    public void PonteiraSoSeContaminaComOutroLiquidoEOSeuDescarteALimpa()
    {
        Iniciar("Laboratorio");
        Ponteira ponteira = Novo<Ponteira>();
        ponteira.instanciar();

        // An empty tip refuses to inject, so this first Injetar returns false.
        bool vaziaInjeta = ponteira.Injetar();
        ponteira.Extrair("sangue");
        ponteira.Injetar();
        ponteira.Extrair("sangue");
        // Extracting the same liquid twice leaves the tip clean; only the later extraction of a
        // different liquid marks it contaminated.
        bool mesmo = ponteira.GetEstaContaminada();
        ponteira.Injetar();
        ponteira.Extrair("liquidoAzul");
        bool outro = ponteira.GetEstaContaminada();
        // Discarding the tip clears the contaminated, used and has-liquid flags together.
        ponteira.DesativarPonteira();

        Assert.Equal((false, false, true), (vaziaInjeta, mesmo, outro));
        Assert.False(ponteira.GetEstaContaminada() || ponteira.GetFoiUtilizada() || ponteira.GetTemLiquido());
    }

    [Fact]
    public void AmostraEFrascoRecusamForaDosLimites()
    {
        Iniciar("Laboratorio");
        Amostra amostra = Novo<Amostra>();
        ControladorSolucao frascos = No<ControladorSolucao>("Missao");
        // Touches the ponteira on SolucaoLiseCelular through the command host before the flask
        // limits are probed.
        Fazer("toca ponteira SolucaoLiseCelular");

        // A new sample starts full, so it refuses injection; after five extractions it refuses
        // extraction and accepts injection again.
        bool cheiaRecebe = amostra.VerificarInjecao();
        for (int i = 0; i < 5; i++)
            amostra.Extrair();
        bool frascoCheioRecebe = frascos.VerificarInjecao();
        // Sixty-five extractions are expected to empty the first solution, after which the
        // controller refuses extraction and accepts injection.
        for (int i = 0; i < 65; i++)
            frascos.solucao[0].Extrair();

        Assert.Equal((false, false, true), (cheiaRecebe, amostra.VerificarExtracao(), amostra.VerificarInjecao()));
        Assert.False(frascoCheioRecebe);
        Assert.Equal((false, true), (frascos.VerificarExtracao(), frascos.VerificarInjecao()));
    }

    [Fact]
    public void PaineisSoFechamPorQuemOsAbriu()
    {
        Iniciar("Laboratorio");
        Interfaces interfaces = No<Interfaces>("UIControlador");

        // The unequip panel, opened for Microtubo, stays open when Swab asks to close it.
        interfaces.AtivarDesequipar("Microtubo");
        interfaces.DesativarDesequipar("Swab");
        bool desequiparFicou = interfaces.desequipar.activeSelf;
        // A second opening while Termobloco holds the shared panel keeps Termobloco's title.
        interfaces.AtivarEquipamento("Termobloco");
        interfaces.AtivarEquipamento("Vortex");
        string titulo = interfaces.tituloEquipamentos.text;
        // Vortex cannot close the shared panel it never owned, yet its own vortex panel is
        // expected to be inactive.
        interfaces.DesativarEquipamento("Vortex");
        bool equipamentosFicou = interfaces.equipamentos.activeSelf;
        // Centrifuga's own panel opens, and closing by Termobloco, the owner, is expected to hide
        // the shared equipamentos panel.
        interfaces.AtivarEquipamento("Centrifuga");
        interfaces.DesativarEquipamento("Termobloco");

        Assert.True(desequiparFicou);
        Assert.Equal("Termobloco", titulo);
        Assert.True(equipamentosFicou);
        Assert.False(interfaces.vortex.activeSelf);
        Assert.True(interfaces.centrifuga.activeSelf && !interfaces.equipamentos.activeSelf);
    }

    [Fact]
    public void EquipamentosContamOTempoDeUmaRodadaEVoltamAoInicio()
    {
        Iniciar("Laboratorio");
        TermoBloco termoBloco = Novo<TermoBloco>();
        Centrifuga centrifuga = Novo<Centrifuga>();
        Termociclador termociclador = Novo<Termociclador>();
        Espectro espectro = Novo<Espectro>();
        Vortex vortex = Novo<Vortex>();

        // Each device is started once; the expected ContarTempo counts are 500, 500, 490 and 249,
        // after which the timers read 10, 10, 10 and 5.
        termoBloco.Utilizar();
        centrifuga.Utilizar();
        termociclador.Utilizar();
        espectro.Usar();
        int[] chamadas = {
            ChamadasAteParar(() => termoBloco.ContarTempo(), termoBloco.GetEmUso), ChamadasAteParar(centrifuga.ContarTempo, centrifuga.GetEstaUtilizando),
            ChamadasAteParar(termociclador.ContarTempo, termociclador.GetUtilizando), ChamadasAteParar(() => espectro.ContarTempo(), espectro.GetEmUso) };
        // Without content a spin adds no time. With a tube one Girar gives 0.02, and TirarConteudo
        // sets the time back to 0.
        vortex.Girar();
        float semTubo = vortex.GetTempoGirando();
        vortex.ColocarConteudo();
        vortex.Girar();
        float comTubo = vortex.GetTempoGirando();
        vortex.TirarConteudo();

        Assert.Equal(new[] { 500, 500, 490, 249 }, chamadas);
        Assert.Equal(new[] { 10f, 10f, 10f, 5f }, new[] { termoBloco.GetTempo(), centrifuga.GetTempo(), termociclador.GetTempo(), espectro.GetTempo() });
        Assert.Equal((0f, 0.02f, 0f), (semTubo, comTubo, vortex.GetTempoGirando()));
    }

    [Fact]
    public void EtapaValidaOsPassosEmOrdemIgnoraOsExtrasENumeraOsErros()
    {
        Iniciar("Laboratorio");
        Etapa etapa = Novo<Etapa>();
        etapa.Inicializar();
        foreach (string passo in new[] { "A", "B", "C" })
            etapa.AdicionarPassos(passo);
        ArrayList erros = new ArrayList(), numeros = new ArrayList();

        // A list ending in the current step A passes despite the leading X. After PassarEtapa, the
        // list B then A is refused.
        bool primeiro = etapa.ValidarPasso(new ArrayList { "X", "A" });
        etapa.PassarEtapa();
        bool foraDeOrdem = etapa.ValidarPasso(new ArrayList { "B", "A" });
        // For tube 7, a list missing C fails, while the full order with an extra Ponteira passes.
        // After all the calls, the only error recorded is 1_Ponteira_B, numbered 1.
        bool curta = etapa.ValidarEtapa(7, new ArrayList { "A", "B" }, erros, numeros);
        bool completa = etapa.ValidarEtapa(7, new ArrayList { "A", "Ponteira", "B", "C" }, erros, numeros);
        // Once tube 7 is concluded, ValidarEtapa accepts any list and records no further error.
        etapa.ConcluirMicrotubo(7);
        bool jaConcluida = etapa.ValidarEtapa(7, new ArrayList { "Z", "Z", "Z" }, erros, numeros);

        Assert.Equal((true, false, false, true, true), (primeiro, foraDeOrdem, curta, completa, jaConcluida));
        Assert.Equal(new object[] { "1_Ponteira_B" }, erros.ToArray());
        Assert.Equal(new object[] { 1 }, numeros.ToArray());
    }

    [Fact]
    public void EspectrofotometroDaANotaPelaEtapaDoErroEGuardaUmResultadoPorTubo()
    {
        Iniciar("Laboratorio");
        ControladorEspectro espectro = No<ControladorDeExtracao>("Missao").GetControladorEspectro();
        Interfaces interfaces = No<Interfaces>("UIControlador");
        ArrayList vazia = new ArrayList();

        // Clears earlier errors, loads both error lists for the current tube and returns the grade
        // shown on the quantificacao label, so each call starts from a clean error state.
        string Nota(ArrayList primeira, ArrayList final)
        {
            espectro.LimparErros();
            espectro.SetErros(primeira, final, espectro.GetNomeMicrotubo(), true);
            espectro.AnalizarErros();
            return interfaces.quantificacao.text;
        }

        // No errors give 50. A first-list error of 5 gives 0,8, of 9 gives 30 and of 10 gives 100.
        // A final-list 2 gives 1,2, while 7 with 8, and 10 with a final 0, each give 0,8.
        string[] notas = { Nota(vazia, vazia), Nota(new ArrayList { 5 }, vazia), Nota(new ArrayList { 9 }, vazia), Nota(new ArrayList { 10 }, vazia),
                Nota(vazia, new ArrayList { 2 }), Nota(new ArrayList { 7, 8 }, vazia), Nota(new ArrayList { 10 }, new ArrayList { 0 }) };

        Assert.Equal(new[] { "50 μg/μl", "0,8 μg/μl", "30 μg/μl", "100 μg/μl", "1,2 μg/μl", "0,8 μg/μl", "0,8 μg/μl" }, notas);
        // Seven analyses of the same tube leave a single result, and the static errosExtracao,
        // reset by Iniciar, holds this tube's entry.
        Assert.Equal(new object[] { 0 }, espectro.GetResultados().ToArray());
        Assert.Equal("Mt[0]:10/11/ ", Avaliador.errosExtracao[6]);
    }

    [Fact]
    public void PcrAvisaQuandoUmTuboDaPlacaTemMaisQueSeusTresPassos()
    {
        Iniciar("Laboratorio");
        Fazer(Bancada.Tabs(14));
        Fazer("tecla F10");

        // As amostras dão o sobrenadante e os tubos da placa fazem os três passos; o 6 vai ao termociclador duas vezes.
        foreach (int tubo in Bancada.amostras)
            No<MicroTubo>("microtubo" + tubo).AddSequencia("ExtrairSobrenadante");
        foreach (int tubo in Bancada.novos)
            foreach (string passo in new[] { "AddSobrenadante", "AddSolucaoMIXPCR", "Termociclador" })
                No<MicroTubo>("microtubo" + tubo).AddSequencia(passo);
        // The extra Termociclador step gives microtubo6 four plate steps, one more than the three,
        // so F9 is expected to show the warning line.
        No<MicroTubo>("microtubo6").AddSequencia("Termociclador");
        Fazer("espera 0.2");
        var falas = Fazer("tecla F9");

        Assert.Contains("Quest.textoNPC: \"Opa! Acho que alguma coisa aconteceu! Tem certeza que você realizou os passos corretamente?\"", falas);
        SemExcecao();
    }

    [Fact]
    public void FalasNovasComecamNaPrimeiraLinhaMesmoComODialogoAdiantado()
    {
        Iniciar("Laboratorio");
        Fazer(Bancada.Tabs(3));

        // After Tabs(3), F10 then F9 must show the next speech from its first line, matched here
        // in full.
        var falas = Fazer("tecla F10", "tecla F9");

        Assert.Contains("Quest.textoNPC: \"Estamos chegando cada vez mais perto de descobrir o assassino! Você está fazendo um ótimo trabalho. Já pensou em trabalhar em um laboratório? rsrsrsrs\"", falas);
    }

    [Fact]
    public void QuestGuardaSeisLinhasDeMissao()
    {
        Iniciar("Laboratorio");
        Quest quest = No<Quest>("UIControlador");

        // LimparEtapas empties the list so the count starts at zero. Of seven lines added only six
        // are kept, and slot 5 holds linha 6, so the seventh is dropped instead of shifting the
        // others.
        quest.LimparEtapas();
        for (int i = 1; i <= 7; i++)
            quest.AdicionarMissao("linha " + i);

        Assert.Equal(6, quest.GetQtPassos());
        Assert.Equal("linha 6", quest.textoEtapas[5].text);
    }

    [Fact]
    public void EspectrofotometroRecusaTuboQueVoltouDeUmEquipamentoSemRotulo()
    {
        Iniciar("Laboratorio");

        // After Bancada.Pegar(1), the commands aim at the termobloco and press E twice, then aim
        // at the espectro and press E and R, with no labelling step.
        var recusa = Fazer(Bancada.Pegar(1).Concat(new[] { "mira termobloco", "tecla E", "tecla E", "mira espectro", "tecla E", "tecla R" }).ToArray());

        Assert.Contains("Interfaces.erroEspectro: \"Você precisa rotular o microtubo antes de colocá-lo no Espectrofotometro\"", recusa);
        // The refusal must also leave the spectrophotometer not in use.
        Assert.False(No<ControladorDeExtracao>("Missao").GetControladorEspectro().GetEmUso());
    }
}
