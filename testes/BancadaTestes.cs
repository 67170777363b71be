/*
 * Runs the Laboratorio scene through Jogo: each test calls Iniciar, sends command strings through
 * Fazer and checks the returned lines, such as "name: visível", "name.material: …" or quoted
 * texts. Tests also read each MicroTubo's recorded step list through Passos, and read private
 * fields through Privado. Most tests end with SemExcecao. Several tests first put blood in tube 1
 * with sangueNoTubo1, so the equipment under test has a tube with content next to an empty one.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Bancada;

public class BancadaTestes : Jogo
{
    /// <summary>
    /// Draws blood into tube 1, drops the tip and puts the pipette back, leaving microtubo1 with a
    /// single AddAmostra step.
    /// </summary>
    private static readonly string[] sangueNoTubo1 = Pipeta().Concat(new[] { "toca ponteira amostra", "clique 0", "toca ponteira microtubo1", "clique 1", "solta ponteira" }).Concat(Pipeta()).ToArray();

    /// <summary>
    /// Returns the named tube's recorded steps as an array, so Assert.Equal compares them element
    /// by element.
    /// </summary>
    private static object[] Passos(string tubo)
    {
        return No<MicroTubo>(tubo).GetSequencia().ToArray();
    }

    [Fact]
    public void FalasDoLaboratorioPainelDeMissaoEVisto()
    {
        Iniciar("Laboratorio");

        // Thirteen Tabs reach the last dialogue line, and the next Tab closes the panel.
        var falas = Fazer(Tabs(13));
        var fecha = Fazer("tecla Tab");
        var missao = Fazer("tecla Q", "tecla Q");
        var visto = Fazer(Amostras());

        Assert.Equal("Quest.textoNPC: \"Agora é com você! Após o término da extração, voltarei para te auxiliar nos próximos passos.\"", falas.Last());
        Assert.Equal(new[] { "Quest.painelNPC: oculto" }, fecha);
        Assert.Equal(new[] { "Quest.painelMissao: visível", "Quest.painelMissao: oculto" }, missao);
        Assert.Contains("Quest.imgEtapaCompleta[0]: visível", visto);
        SemExcecao();
    }

    [Fact]
    public void PipetaEquipaComAjudaUmaVezVolumePelaRodaEAvisosDaPonteira()
    {
        Iniciar("Laboratorio");
        ControladorPipeta pipeta = No<ControladorPipeta>("Missao");

        var equipa = Fazer(Pipeta());
        // The Count of the wheel's output lines is added only to force each Fazer to run before
        // the volume is read, in array order. The expected volumes show it is zero: 20.6, then
        // 10.3 after one step down, still 10.3 after a second step down, and 20.6 after one step
        // up.
        float[] volumes = { pipeta.GetVolumeProgramado(), Fazer("roda -1").Count + pipeta.GetVolumeProgramado(), Fazer("roda -1").Count + pipeta.GetVolumeProgramado(), Fazer("roda 1").Count + pipeta.GetVolumeProgramado() };
        var tocaAmostra = Fazer("toca ponteira amostra");
        var puxa = Fazer("clique 0");
        var tocaLixeira = Fazer("toca ponteira lixeira");
        var desequipa = Fazer("solta ponteira", "mira portaPipeta", "tecla E");
        // Pressing E again after the pipette is put back does not show the pipette help a second
        // time, so the help appears only on the first equip.
        var deNovo = Fazer("tecla E");

        Assert.Equal(new[] { "pipeta: visível", "pipetaMesa: oculto", "Interfaces.pipeta: visível" }, equipa.Where(l => l.StartsWith("pipeta") || l.StartsWith("Interfaces.pipeta")));
        Assert.Equal(new[] { 20.6f, 10.3f, 10.3f, 20.6f }, volumes);
        Assert.Equal(new[] { "Interfaces.pipetar: visível" }, tocaAmostra);
        Assert.Contains("Interfaces.injetar: visível", puxa);
        Assert.Contains("Interfaces.injetar: oculto", tocaLixeira);
        Assert.Contains("pipetaMesa: visível", desequipa);
        Assert.DoesNotContain("Interfaces.pipeta: visível", deNovo);
        SemExcecao();
    }

    [Fact]
    public void PonteiraDescartadaTrocadaEContaminada()
    {
        Iniciar("Laboratorio");
        Fazer(Pipeta());

        var descarta = Fazer("toca ponteira lixeira", "clique 0");
        // Click 1 while aiming at the pipette holder fits no tip; the tip is fitted only at
        // portaPonteira.
        var longe = Fazer("mira portaPipeta", "clique 1");
        var encaixa = Fazer("mira portaPonteira", "clique 1");
        // The same tip carries blood and then lysis solution into tube 1, and the step list
        // records this as a Ponteira entry between the two additions.
        Fazer("solta ponteira", "toca ponteira amostra", "clique 0", "toca ponteira microtubo1", "clique 1",
                "toca ponteira SolucaoLiseCelular", "clique 0", "toca ponteira microtubo1", "clique 1");

        Assert.Contains("ponteira: oculto", descarta);
        Assert.DoesNotContain("ponteira: visível", longe);
        Assert.Contains("ponteira: visível", encaixa);
        Assert.Equal(new object[] { "AddAmostra", "Ponteira", "AddSolucaoLiseCelular" }, Passos("microtubo1"));
        SemExcecao();
    }

    [Fact]
    public void PuxaEPoeNaAmostraNosFrascosENosTubos()
    {
        Iniciar("Laboratorio");
        ControladorSolucao frascos = No<ControladorSolucao>("Missao");
        Fazer(Pipeta());

        var puxa = Fazer("toca ponteira amostra", "clique 0");
        var tubo = Fazer("toca ponteira microtubo1", "clique 1");
        var terceira = Fazer("toca ponteira amostra", "clique 0");
        var volta = Fazer("clique 1");
        // Drawing from the tube records ExtrairSobrenadante, and the pipette then holds "sangue".
        Fazer("toca ponteira microtubo1", "clique 0");
        string doTubo = No<ControladorPipeta>("Missao").GetLiquido();
        Fazer(NovaPonteira());
        // RNAse is put into the lysis bottle and later back into its own bottle. Of the two
        // checked bottles, only index 0 ends up contaminated.
        Fazer("toca ponteira SolucaoLiseCelular", "clique 0", "toca ponteira microtubo1", "clique 1", "toca ponteira SolucaoRNAse", "clique 0",
                "toca ponteira SolucaoLiseCelular", "clique 1", "toca ponteira SolucaoRNAse", "clique 0", "clique 1");

        Assert.Equal(new[] { "ponteira.material: sangue", "sangue1_cheio: oculto", "sangue3_tres: oculto" }, puxa.Where(l => l.StartsWith("ponteira") || l.StartsWith("sangue")));
        Assert.Contains("liquidoMicrotubo1.material: sangue", tubo);
        Assert.Contains("sangue3_tres: visível", terceira);
        Assert.Equal("sangue", doTubo);
        Assert.Contains("sangue3_tres: oculto", volta);
        Assert.Equal(new object[] { "AddAmostra", "ExtrairSobrenadante", "AddSolucaoLiseCelular" }, Passos("microtubo1"));
        Assert.Equal((true, false), (frascos.GetEstaContaminado(0), frascos.GetEstaContaminado(3)));
        SemExcecao();
    }

    [Fact]
    public void TuboMostraNumeroECorRenomeiaEVoltaAoSeuLugar()
    {
        Iniciar("Laboratorio");

        var mira = Fazer("mira microtubo2");
        // R, Alpha4, R relabels tube 2 as 4; GetNomeMicrotubo then returns 4, and closing the edit
        // hides the second panel.
        var rotulo = Fazer("tecla R", "tecla Alpha4", "tecla R");
        var pega = Fazer("tecla E");
        string naMao = Personagem.objetoEquipado;
        var devolve = Fazer(Devolver());

        Assert.Equal(new[] { "Interfaces.painelMicrotubos1: visível", "Interfaces.bolaCentroImg.cor: RGBA(1.000, 0.000, 0.000, 1.000)", "Interfaces.bolaCentroTexto: \"2\"" }, mira);
        Assert.Contains("Interfaces.bolaCentroTexto: \"4\"", rotulo);
        Assert.Equal("Interfaces.painelMicrotubos2: oculto", rotulo.Last());
        Assert.Equal(4, No<MicroTubo>("microtubo2").GetNomeMicrotubo());
        // Taking the tube shows the hand model and hides the tube on the rack; Devolver reverses
        // both.
        Assert.Equal(new[] { "microtuboMao: visível", "microtubo2: oculto" }, pega.Take(2));
        Assert.Equal("microtubo", naMao);
        Assert.Equal(new[] { "microtubo2: visível", "microtuboMao: oculto" }, devolve.Where(l => l.StartsWith("microtubo")));
        SemExcecao();
    }

    [Fact]
    public void SwabPoeOAlgodaoNoTuboEVoltaAoSuporte()
    {
        Iniciar("Laboratorio");

        var pega = Fazer("mira swab2", "tecla E");
        var poe = Fazer("mira microtubo3", "clique 1");
        var devolve = Fazer("mira portaSwab", "tecla E");

        // swab2 is titled "3 - Saliva Vítima", and click 1 at microtubo3 moves its cotton into
        // that tube.
        Assert.Equal(new[] { "Interfaces.tituloSwab: \"3 - Saliva Vítima\"", "Interfaces.swab: visível", "swabMao: visível", "swab2: oculto" }, pega.Take(4));
        Assert.Equal(new[] { "algodaoMicrotubo3: visível", "algodao2: oculto", "algodaoMao: oculto" }, poe.Where(l => l.StartsWith("algodao")));
        Assert.Equal(new object[] { "AddAmostra" }, Passos("microtubo3"));
        Assert.Equal(new[] { "swabMao: oculto", "swab2: visível" }, devolve.Where(l => l.StartsWith("swab")));
        SemExcecao();
    }

    [Fact]
    public void FrascoAoAlcanceMostraNomeEImagem()
    {
        Iniciar("Laboratorio");

        var um = Fazer("mira solucao1");
        var outro = Fazer("mira solucao5");
        // Aiming at nothing hides the bottle panel; the previously shown bottle image is not in
        // the output.
        var nenhum = Fazer("mira");

        Assert.Equal(new[] { "Interfaces.painelSolucoes: visível", "SolucaoPrecipitacao: visível", "Interfaces.nomeSolucao: \"Solução de Precipitação\"" }, um);
        Assert.Equal(new[] { "SolucaoPrecipitacao: oculto", "SolucaoEthanol: visível", "Interfaces.nomeSolucao: \"Ethanol\"" }, outro);
        Assert.Equal(new[] { "Interfaces.painelSolucoes: oculto" }, nenhum);
    }

    [Fact]
    public void TermoblocoCarregaRodaDezSegundosEMarcaUmaVez()
    {
        Iniciar("Laboratorio");
        // E at the block before any tube is loaded adds nothing to the later checks. Tube 1 is the
        // one with content.
        Fazer("mira termobloco", "tecla E");
        Fazer(sangueNoTubo1);

        var carrega = Fazer(Pegar(1).Concat(new[] { "mira termobloco", "tecla E" }).Concat(Pegar(2)).Concat(new[] { "mira termobloco", "tecla E" }).ToArray());
        var roda = Fazer("tecla R", "espera 9.4");
        // 9.4 + 0.6 = 10.0 s ends the first run. The second R and 10.2 s wait add no second
        // TermoBloco step, and empty tube 2 gets no step at all.
        var fim = Fazer("espera 0.6", "tecla R", "espera 10.2");
        var tira = Fazer("tecla E");

        Assert.Equal(new[] { "mtTermoBloco1: visível", "mtTermoBloco2: visível" }, carrega.Where(l => l.StartsWith("mtTermoBloco")));
        Assert.Contains("Interfaces.tempo: visível", roda);
        Assert.DoesNotContain("Interfaces.tempo: oculto", roda);
        Assert.Contains("Interfaces.tempo: oculto", fim);
        Assert.Equal(new object[] { "AddAmostra", "TermoBloco" }, Passos("microtubo1"));
        Assert.Empty(Passos("microtubo2"));
        // E removes the last loaded tube, tube 2, first.
        Assert.Equal(new[] { "microtuboMao: visível", "mtTermoBloco2: oculto" }, tira.Take(2));
        SemExcecao();
    }

    [Fact]
    public void CentrifugaAbreCarregaAteCincoERodaFechada()
    {
        Iniciar("Laboratorio");
        Fazer(sangueNoTubo1);

        var abre = Fazer("mira centrifuga", "tecla T", "tecla R");
        // Six tubes are offered but only five land, so tube 6 stays in hand and is returned by the
        // Devolver below.
        var carrega = Fazer(Enumerable.Range(1, 6).SelectMany(t => Pegar(t).Concat(new[] { "mira centrifuga", "tecla E" })).ToArray());
        var roda = Fazer(Devolver().Concat(new[] { "mira centrifuga", "tecla T", "tecla R", "tecla T", "espera 9.3" }).ToArray());
        // 9.3 + 0.7 = 10.0 s ends the run; after T, E takes out tube 5, the last one loaded.
        var fim = Fazer("espera 0.7", "tecla T", "tecla E");

        Assert.Equal(new[] { "centrifuga.condition: 1" }, abre.Where(l => !l.StartsWith("Interfaces")));
        Assert.Equal(5, carrega.Count(l => l.StartsWith("mtCentrifuga")));
        Assert.Equal(new[] { "centrifuga.condition: 2", "Interfaces.tempo: visível" }, roda.Where(l => l.StartsWith("centrifuga") || l.StartsWith("Interfaces.tempo:")));
        Assert.Equal(new[] { "Interfaces.tempo: oculto", "centrifuga.condition: 1", "mtCentrifuga5: oculto" }, fim.Where(l => !l.StartsWith("Interfaces.texto") && !l.StartsWith("microtuboMao")));
        Assert.Equal(new object[] { "AddAmostra", "Centrifuga" }, Passos("microtubo1"));
        SemExcecao();
    }

    [Fact]
    public void VortexMarcaDepoisDeCincoSegundosGirandoUmaVezPorCarga()
    {
        Iniciar("Laboratorio");
        Fazer(sangueNoTubo1);

        var carrega = Fazer(Pegar(1).Concat(new[] { "mira vortex", "tecla E", "segura R 4.8" }).ToArray());
        object[] antes = Passos("microtubo1");
        // The final list holds a single Vortex, so a load is recorded at most once, whatever the
        // later holds add up to.
        Fazer("segura R 0.3", "segura R 5.1");
        var tira = Fazer("tecla E");

        Assert.Contains("mtVortex: visível", carrega);
        Assert.Equal(new object[] { "AddAmostra" }, antes);
        Assert.Equal(new object[] { "AddAmostra", "Vortex" }, Passos("microtubo1"));
        Assert.Equal(new[] { "microtuboMao: visível", "mtVortex: oculto" }, tira.Take(2));
        SemExcecao();
    }

    [Fact]
    public void PlacaLevaOsTubosAoTermocicladorQueRodaFechado()
    {
        Iniciar("Laboratorio");
        Fazer(sangueNoTubo1);

        // The third E takes tube 2 back off the plate (mtTermociclador2 hidden), leaving it in
        // hand for Devolver.
        var placa = Fazer(Pegar(1).Concat(new[] { "mira placaTermociclador", "tecla E" }).Concat(Pegar(2)).Concat(new[] { "mira placaTermociclador", "tecla E", "tecla E" }).ToArray());
        Fazer(Devolver());
        // Picking up the plate hides the hand-plate slots 2–4, so only the slot of the one tube
        // still on the plate stays shown.
        var pega = Fazer("mira placaTermociclador", "tecla R");
        var roda = Fazer("mira termociclador", "tecla T", "tecla E", "tecla T", "tecla R", "espera 10.2");
        var devolve = Fazer("tecla E", "mira placaTermociclador", "tecla R");

        Assert.Equal(new[] { "mtTermociclador1: visível", "mtTermociclador2: visível", "mtTermociclador2: oculto" }, placa.Where(l => l.StartsWith("mtTermociclador")));
        Assert.Equal(new[] { "mtPCRMao2: oculto", "mtPCRMao3: oculto", "mtPCRMao4: oculto", "placaTermociclador: oculto", "Personagem.placaDePCR: visível" },
                pega.Where(l => !l.StartsWith("Interfaces")));
        // The thermocycler condition goes from 1 to 2 only after the plate is inserted and R
        // starts the run.
        Assert.Equal(new[] { "termociclador.condition: 1", "Personagem.placaDePCR: oculto", "termociclador.condition: 2" }, roda.Where(l => l.StartsWith("termociclador") || l.StartsWith("Personagem")));
        Assert.Equal(new object[] { "AddAmostra", "Termociclador" }, Passos("microtubo1"));
        Assert.Contains("placaTermociclador: visível", devolve);
        SemExcecao();
    }

    [Fact]
    public void TeclasDasInterfacesFechamPaineisMostramODepuradorESaem()
    {
        Iniciar("Laboratorio");
        Fazer(sangueNoTubo1);

        // The pipette help opened by sangueNoTubo1 is still showing, and Escape closes it.
        var ajuda = Fazer("tecla Escape");
        var depurador = Fazer("tecla F12");
        // Tube 1 holds only blood, so the spectrophotometer shows its error panel.
        var erro = Fazer(Pegar(1).Concat(new[] { "mira espectro", "tecla E", "tecla R", "espera 5.2" }).ToArray());
        var fecha = Fazer("tecla Escape");
        // F6 ends the program, as Motor.encerrado shows.
        Fazer("tecla F6");

        Assert.Equal(new[] { "Interfaces.pipeta: oculto" }, ajuda);
        Assert.Equal(new[] { "Interfaces.debug: visível" }, depurador);
        Assert.StartsWith("SEQ[0]: AddAmostra/", No<Interfaces>("UIControlador").textoDebug.text);
        Assert.Contains("Interfaces.painelErroEspectro: visível", erro);
        Assert.Equal(new[] { "Interfaces.debug: oculto", "Interfaces.painelErroEspectro: oculto" }, fecha);
        Assert.True(Motor.encerrado);
        SemExcecao();
    }

    [Fact]
    public void ItensNaMaoAparecemEnquantoSeguradosECursorSomeComPipetaOuPausa()
    {
        Iniciar("Laboratorio");

        var tubo = Fazer(Pegar(1).Concat(Devolver()).ToArray()).Where(l => l.StartsWith("microtuboMao"));
        var placa = Fazer("mira placaTermociclador", "tecla R", "tecla R").Where(l => l.StartsWith("Personagem"));
        // Equipping hides the cursor, and putting the pipette back shows it again.
        var pipeta = Fazer(Pipeta().Concat(Pipeta()).ToArray()).Where(l => l.StartsWith("Cursor"));
        var menu = Fazer("tecla M");

        Assert.Equal(new[] { "microtuboMao: visível", "microtuboMao: oculto" }, tubo);
        Assert.Equal(new[] { "Personagem.placaDePCR: visível", "Personagem.placaDePCR: oculto" }, placa);
        Assert.Equal(new[] { "Cursor: oculto", "Cursor: visível" }, pipeta);
        Assert.Contains("Cursor: oculto", menu);
        Assert.Equal(0f, Time.timeScale);
        SemExcecao();
    }

    [Fact]
    public void VidrariaDescarteEEquipamentoPelasChamadasPublicas()
    {
        Iniciar("Laboratorio");
        GameObject bancada = GameObject.FindGameObjectWithTag("EquipamentosExtracao");
        // The components are added straight to the bench object and driven by their public
        // methods, outside the scene's own controllers.
        Vidraria vidraria = bancada.AddComponent<Vidraria>();
        DescartePonteiras descarte = bancada.AddComponent<DescartePonteiras>();
        Equipamento equipamento = bancada.AddComponent<Equipamento>();
        equipamento.capacidadeDeItens = 2;

        vidraria.aumentarVolume();
        vidraria.aumentarVolume();
        // Two increases give 3, and four decreases bottom out at 0.
        int cheia = vidraria.conteudo;
        for (int i = 0; i < 4; i++)
            vidraria.diminuirVolume();
        // The bin accepts ten tips: the first ten calls sum to 10 and the eleventh returns 0.
        int[] aceitos = Enumerable.Range(0, 11).Select(i => descarte.AcrescentarDescarte()).ToArray();
        for (int i = 0; i < 3; i++)
            equipamento.InserirVidraria();
        equipamento.Usar();
        equipamento.ContadorDeTempo(1f);
        // One ContadorDeTempo(1f) call leaves tempo at 0.02 rather than 1, and the state at EMUSO.
        var umQuadro = (Privado<float>(equipamento, "tempo"), Privado<Equipamento.Estado_Enum>(equipamento, "estadoAtual"));
        // Calls are capped at 1000, so the test ends even if FIM is never reached.
        for (int i = 0; i < 1000 && Privado<Equipamento.Estado_Enum>(equipamento, "estadoAtual") != Equipamento.Estado_Enum.FIM; i++)
            equipamento.ContadorDeTempo(1f);
        vidraria.quebrar();
        // The 0.02 s wait lets quebrar's destruction take effect; after that, the bench compares
        // equal to null through UnityEngine.Object's == operator.
        Fazer("espera 0.02");

        Assert.Equal((3, 0), (cheia, vidraria.conteudo));
        Assert.Equal((10, 0), (aceitos.Sum(), aceitos.Last()));
        Assert.Equal(10, descarte.ChekarLixo());
        Assert.Equal(2, Privado<int>(equipamento, "qtItens"));
        Assert.Equal((0.02f, Equipamento.Estado_Enum.EMUSO), umQuadro);
        Assert.True(Privado<float>(equipamento, "tempo") > 1f);
        Assert.Equal(Equipamento.Estado_Enum.FIM, Privado<Equipamento.Estado_Enum>(equipamento, "estadoAtual"));
        Assert.True(bancada == null);
    }

    private static T Privado<T>(object objeto, string campo)
    {
        // GetField finds only non-public instance fields of the runtime type; a wrong name gives
        // null, so GetValue throws, and a wrong T makes the cast throw.
        return (T)objeto.GetType().GetField(campo, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(objeto);
    }
}
