// O que os testes têm em comum: começam uma cena pelo hospedeiro, com os estáticos do jogo de volta
// ao início, e guardam o registro do jogador para ver se houve exceção.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Jogo : IDisposable
{
    // Os estáticos do jogo como estavam antes do primeiro teste, para cada teste começar como um jogo novo.
    private static readonly Dictionary<FieldInfo, object> inicio = new[] { typeof(Avaliador), typeof(Personagem), typeof(PersonagemScript), typeof(UIFinalizacao) }
            .SelectMany(tipo => tipo.GetFields(BindingFlags.Static | BindingFlags.Public)).ToDictionary(campo => campo, campo => campo.GetValue(null));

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
        foreach (var (campo, valor) in inicio)
            campo.SetValue(null, valor is ArrayList lista ? new ArrayList(lista) : valor);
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
