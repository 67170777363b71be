/*
 * Tracks a pipette tip: what liquid it holds, whether it has been used, and whether it has drawn
 * two different liquids in a row. Drawing two different liquids marks it contaminated until
 * DesativarPonteira resets everything.
 */
using UnityEngine;

public class Ponteira : Consumiveis
{
    private bool foiUtilizada;
    private bool estaComConteudo;
    private string tipoConteudo;
    private bool estaContaminada;
    private string tipoConteudoAntigo;

    /// <summary>
    /// Leaves estaContaminada unchanged; only DesativarPonteira clears it.
    /// </summary>
    public void instanciar() {
        this.foiUtilizada = false;
        this.estaComConteudo = false;
        this.SetEmUso(true);
        this.tipoConteudoAntigo = "";
    }

    public void Extrair(string tipoConteudo) {
        
        if (this.foiUtilizada == false) {
            this.foiUtilizada = true;
            this.estaComConteudo = true;
            this.tipoConteudo = tipoConteudo;
        } else {
            // Compares with the previous extraction: sangue then liquidoAzul contaminates the tip,
            // while sangue twice does not.
            if (this.tipoConteudoAntigo != tipoConteudo) {
            
                this.estaContaminada = true;
            }

            this.estaComConteudo = true;
            this.tipoConteudo = tipoConteudo;
        }

        this.tipoConteudoAntigo = tipoConteudo;

    }

    /// <summary>
    /// Empties the tip and returns true, or returns false when it already held nothing.
    /// </summary>
    public bool Injetar() {
        if (this.estaComConteudo == true) {
            this.estaComConteudo = false;
            this.tipoConteudo = "";
            return true;
        } else {
            return false;
        }
    }

    public bool GetEstaContaminada() {
        return this.estaContaminada;
    }

    public bool GetAtivo() {
        return this.GetEmUso();
    }

    public bool GetTemLiquido() {
        return this.estaComConteudo;
    }

    public string GetTipoConteudo() {
        return this.tipoConteudo;
    }

    public Ponteira GetPonteira() {
        return this;
    }
    
    public void SetTipoLiquido(string tipoConteudo) {
        this.tipoConteudo = tipoConteudo;
    }

    public bool GetFoiUtilizada() {
        return this.foiUtilizada;
    }

    /// <summary>
    /// Returns the tip to an unused, empty, clean state, so its next Extrair counts as a first use.
    /// </summary>
    public void DesativarPonteira() {
        this.foiUtilizada = false;
        this.estaComConteudo = false;
        this.estaContaminada = false;
        this.tipoConteudoAntigo = "";
        this.tipoConteudo = "";
    }
         

}
