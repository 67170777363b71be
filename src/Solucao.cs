/*
 * Holds a solution's amount, which starts at 65 and moves one unit per Extrair or Injetar without
 * bounds. It also holds a contamination flag set from outside, and uses the GameObject's name as
 * its name.
 */
using UnityEngine;

public class Solucao : Consumiveis
{
    private bool estaContaminado;
    private int conteudo = 65;

    public bool GetEstaContaminado() {
        return this.estaContaminado;
    }

    public void SetEstaContaminado(bool estaContaminado) {
        this.estaContaminado = estaContaminado;
    }

    public void Extrair() {
        this.conteudo--;
    }

    public void Injetar() {
        this.conteudo++;
    }

    public int GetConteudo() {
        return this.conteudo;
    }

    public string GetNomeSolucao() {
        return name;
    }

}
