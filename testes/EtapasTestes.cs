/*
 * Drives the Laboratorio scene from the first mission to the end, using the command lists from
 * Bancada or the help keys F7–F11 that skip stages. The tests check Quest's titles and NPC lines,
 * each tube's step list, Avaliador's recorded sequences and counters, and the report and menu
 * paging. Most tests start with 14 Tabs to get through the opening dialogue.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;
using static Bancada;

public class EtapasTestes : Jogo
{
    private static ArrayList Lista(params string[] itens)
    {
        return new ArrayList(itens);
    }

    [Fact]
    public void ExtracaoFeitaNaBancadaPassaPelosQuatroPaineisAteAQuantificacao()
    {
        Iniciar("Laboratorio");
        Fazer(Tabs(14));

        var missao = Fazer("tecla Q");
        // Across the whole extraction, Quest's subtitle changes three times, through stages 2# to
        // 4#.
        var primeira = Fazer(PrimeiraLista());
        var final = Fazer(ListaFinal());

        Assert.Equal(new[] { "Quest.painelMissao: visível" }, missao);
        Assert.Equal(new[] { "Quest.subtitulo: \"2# Desproteinização\"", "Quest.subtitulo: \"3# RNAse\"", "Quest.subtitulo: \"4# Precipitação e Reidratação\"" },
                primeira.Where(l => l.StartsWith("Quest.subtitulo")));
        Assert.Contains("Quest.titulo: \"QUANTIFICAÇÃO\"", final);
        Assert.Contains("Quest.textoEtapas[0]: \"Leve as amostras ao Espectrofotômetro\"", final);
        Assert.Contains("Quest.textoNPC: \"Parabéns! Você finalizou a extração! Mas ainda temos alguns passos até o resultado final.\"", final);
        // Tube 4 records twelve steps, one for each stage of PrimeiraLista that it goes through,
        // from the sample to the last supernatant drawn.
        Assert.Equal(12, No<MicroTubo>("microtubo4").GetSequencia().Count);
        Assert.Equal(new object[] { "AddSobrenadante", "AddSolucaoIsopropanol", "Centrifuga", "ExtrairSobrenadante", "AddSolucaoEthanol", "Centrifuga", "AddSolucaoReidratacaoDNA" },
                No<MicroTubo>("microtubo5").GetSequencia().ToArray());
        SemExcecao();
    }

    [Fact]
    public void EspectrofotometroDaNotaAosQuatroTubosEAcabaAExtracao()
    {
        Iniciar("Laboratorio");
        Fazer(Tabs(14));
        // F11 skips to quantification, and the 1 s wait lets it settle before the two Tabs through
        // the dialogue.
        Fazer("tecla F11", "espera 1");
        Fazer(Tabs(2));

        // Tube 1 only went through the help, so it reads as having no DNA. Tube 5 is the first new
        // tube and is shown as "#1".
        var semDna = Fazer(Espectro(1));
        var primeiro = Fazer(Espectro(5));
        Fazer(Tabs(2));
        var outros = Fazer(Espectro(6).Concat(Espectro(7)).Concat(Espectro(8)).ToArray());

        Assert.Contains("Interfaces.erroEspectro: \"Microtubo sem DNA: Termine a etapa de Extração.\"", semDna);
        Assert.Contains("Interfaces.numeroAmostra: \"#1\"", primeiro);
        Assert.Contains("Interfaces.quantificacao: \"0,8 μg/μl\"", primeiro);
        Assert.Contains(primeiro, l => l.StartsWith("Quest.textoNPC: \"Muito bem. Você não deve estar entendendo o resultado"));
        Assert.Contains("Interfaces.numeroAmostra: \"#4\"", outros);
        Assert.Contains("Quest.textoNPC: \"Chegou até o final da extração. Vamos dar uma olhada em seus resultados.\"", outros);
        Assert.Equal("PCR", No<Quest>("UIControlador").titulo.text);
        Assert.Equal(8, Avaliador.sequenciasExtracao.Count);
        // After all four new tubes are read, each result equals 1.
        Assert.Equal(new[] { 1, 1, 1, 1 }, No<ControladorDeExtracao>("Missao").GetControladorEspectro().GetResultados().Cast<int>());
        SemExcecao();
    }

    [Fact]
    public void PcrNaPlacaENoTermocicladorTerminaComAsAmostrasAnalisadas()
    {
        Iniciar("Laboratorio");
        Fazer(Tabs(14));

        Fazer("tecla F10");
        // F10 also moves the bench, and its position is read right after the jump.
        Vector3 bancada = GameObject.FindGameObjectWithTag("EquipamentosExtracao").transform.localPosition;
        var pcr = Fazer(Pcr());
        // The 21 s wait covers the analysis of the four samples.
        var analise = Fazer(Tabs(2).Append("espera 21").ToArray());

        Assert.Equal((-0.575f, -3.296f), (bancada.x, bancada.z));
        Assert.Equal(new[] { "Quest.imgEtapaCompleta[0]: visível", "Quest.imgEtapaCompleta[1]: visível", "Quest.imgEtapaCompleta[2]: visível" },
                pcr.Where(l => l.StartsWith("Quest.imgEtapaCompleta")).Take(3));
        Assert.Contains("Quest.textoNPC: \"Estamos chegando cada vez mais perto de descobrir o assassino! Você está fazendo um ótimo trabalho. Já pensou em trabalhar em um laboratório? rsrsrsrs\"", pcr);
        Assert.Equal("M[3]: AddSobrenadante/AddSolucaoMIXPCR/Termociclador/", Avaliador.sequenciasPCR2[3]);
        Assert.Equal("M[0]: AddPCR/AddPCR/ExtrairSobrenadante/", Avaliador.sequenciasPCR1[0]);
        Assert.Contains("Interfaces.textoTempoAmostra4: \"Ok\"", analise);
        Assert.True(UIFinalizacao.podeFinalizar);
        SemExcecao();
    }

    [Fact]
    public void FinalMostraAsFalasDeRosaRodneyComOsSuspeitosEADespedida()
    {
        Iniciar("Laboratorio");
        Fazer(Tabs(14));
        // F10 and F9 skip both stages, and the 21 s wait finishes the analysis before the closing
        // dialogue.
        Fazer("tecla F10", "tecla F9");
        Fazer(Tabs(2).Append("espera 21").ToArray());

        var rosa = Fazer(Tabs(4));
        var rodney = Fazer(Tabs(9));
        var despedida = Fazer(Tabs(2));

        Assert.Equal("Quest.textoNPC: \"Vou chamá-lo aqui para entregarmos a ele os resultados\"", rosa.Last());
        // Rodney's lines open the four suspect panels and then the image, in this order.
        Assert.Equal(new[] { "UIFinalizacao.painelDadosAmanda: visível", "UIFinalizacao.painelDadosIan: visível", "UIFinalizacao.painelMarcelo: visível",
                "UIFinalizacao.painelDadosAurelio: visível", "UIFinalizacao.imagem: visível" }, rodney.Where(l => l.EndsWith(": visível")));
        Assert.Contains("Quest.imgNPC.sprite: Quest.imgNPCRodney", rodney);
        Assert.Equal(new[] { "Quest.imgNPC.sprite: Quest.imgNPCRosa",
                "Quest.textoNPC: \"Foi um prazer trabalhar com você! Parabéns por auxiliar na solução deste crime. Agora você é oficialmente um CSI.\"",
                "Quest.textoNPC: \"Assim que o Rodney me enviar o relatório, entrego a você.\"" }, despedida);
        // One more Tab after the farewell closes the panel.
        Assert.Equal(new[] { "Quest.painelNPC: oculto" }, Fazer("tecla Tab"));
        SemExcecao();
    }

    [Fact]
    public void AjudasPreenchemOsTubosPulamEtapasEContam()
    {
        Iniciar("Laboratorio");

        Fazer("tecla F11", "espera 1");
        string titulo = No<Quest>("UIControlador").titulo.text;
        Fazer("tecla F10");
        string pcr = No<Quest>("UIControlador").subtitulo.text;
        Fazer("tecla F9", "tecla F7");

        Assert.Equal("QUANTIFICAÇÃO", titulo);
        Assert.Equal("Termociclador", pcr);
        Assert.True(No<EtapaPCR>("Missao").GetFinalizou());
        // Each of the four help keys counts once, and this sequence also sets desistiu.
        Assert.Equal((4, true), (Avaliador.qtAjudas, Avaliador.desistiu));
        SemExcecao();
    }

    [Fact]
    public void RelatorioPaginaComTabVoltaAoInicioEFechaComEscape()
    {
        Iniciar("Laboratorio");
        Avaliador.itensColetados.Add("faca");

        var abre = Fazer("tecla F8");
        // Six Tabs go through all six report pages in order, starting from SEQUENCIA EXTRAÇÃO.
        var paginas = Fazer(Tabs(6)).Where(l => l.StartsWith("Avaliador.titulo"));
        var fecha = Fazer("tecla Escape");
        // With this flag set, F8 and Escape end the program, as Motor.encerrado shows.
        Avaliador.ativarPainelNaMarra = true;
        Fazer("tecla F8", "tecla Escape");

        Assert.Contains("Avaliador.textoPainelErros: \"Itens_Coletados:faca/\\nLeu_O_Crime:_False\\nLeu_Saiba_+_Inteiro:_False\"", abre);
        Assert.Equal(new[] { "SEQUENCIA EXTRAÇÃO", "ERRO EXTRAÇÃO", "SEQUENCIA PCR _ 1", "SEQUENCIA PCR _ 2", "DETALHES", "CENA DO CRIME" },
                paginas.Select(l => l.Split('"')[1]));
        Assert.Contains("Avaliador.relatorio: oculto", fecha);
        Assert.True(Motor.encerrado);
    }

    [Fact]
    public void MenuDoLaboratorioPausaPaginaEConta()
    {
        Iniciar("Laboratorio");

        var abre = Fazer("tecla M");
        float escala = Time.timeScale;
        var paginas = Fazer("tecla Tab", "tecla D", "tecla D", "tecla D", "tecla A").Where(l => l.StartsWith("Menu.secoesSaibaMais"));
        var fecha = Fazer("tecla Escape");

        Assert.Contains("Menu.painelMenu: visível", abre);
        Assert.Equal(0f, escala);
        // D steps 0→1→2 and the third D wraps back to 0; A then goes from 0 to 2.
        Assert.Equal(new[] { "Menu.secoesSaibaMais[0]: visível", "Menu.secoesSaibaMais[0]: oculto", "Menu.secoesSaibaMais[1]: visível",
                "Menu.secoesSaibaMais[1]: oculto", "Menu.secoesSaibaMais[2]: visível", "Menu.secoesSaibaMais[0]: visível",
                "Menu.secoesSaibaMais[2]: oculto", "Menu.secoesSaibaMais[0]: oculto", "Menu.secoesSaibaMais[2]: visível" }, paginas);
        Assert.Contains("Menu.painelMenu: oculto", fecha);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal((1, 1, true), (Avaliador.qtCliquesMenu, Avaliador.qtCliquesSaibaMais, Avaliador.leuSaibaMaisInteiroLab));
        SemExcecao();
    }
}
