// O que os testes têm em comum: começam uma cena pelo hospedeiro, com os estáticos do jogo de volta
// ao início, e guardam o registro do jogador para ver se houve exceção.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Jogo : IDisposable
{
    protected readonly List<string> excecoes = new List<string>();

    protected Jogo()
    {
        Application.logMessageReceived += Registrar;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= Registrar;
    }

    private void Registrar(string mensagem, string pilha, LogType tipo)
    {
        if (tipo == LogType.Exception || tipo == LogType.Error)
            excecoes.Add(mensagem + "\n" + pilha);
    }

    protected List<string> Iniciar(string cena)
    {
        foreach (ArrayList lista in new[] { Avaliador.itensColetados, Avaliador.sequenciasPCR1, Avaliador.sequenciasPCR2, Avaliador.sequenciasExtracao, Avaliador.errosExtracao })
            lista.Clear();
        Avaliador.qtCliquesSaibaMais = Avaliador.qtCliquesMenu = Avaliador.qtAjudas = 0;
        Avaliador.desistiu = Avaliador.leuSaibaMaisInteiroCrime = Avaliador.leuSaibaMaisInteiroLab = Avaliador.leuOCrime = Avaliador.ativarPainelNaMarra = false;
        Personagem.objetoEquipado = "";
        Personagem.itemEquipado = Personagem.travarMouse = PersonagemScript.travarMouse = UIFinalizacao.podeFinalizar = false;
        return Hospedeiro.Iniciar(cena);
    }

    protected List<string> Fazer(params string[] comandos)
    {
        return comandos.SelectMany(Hospedeiro.Executar).ToList();
    }

    protected static T No<T>(string objeto)
    {
        return Motor.Objetos.First(o => o.name == objeto).GetComponent<T>();
    }

    protected void SemExcecao()
    {
        Assert.Empty(excecoes);
    }
}
