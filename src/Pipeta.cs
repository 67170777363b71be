/*
 * Wraps one Ponteira, forwarding liquid actions and state queries to it, and tracks whether the
 * tip is attached. InstanciarPonteira must be called before any forwarding method.
 */
using UnityEngine;

public class Pipeta : Consumiveis
{
    private Ponteira objPonteira;
    private bool estaComPonteira = true;

    public void InstanciarPonteira(Ponteira ponteira) {
        this.objPonteira = ponteira;
        this.objPonteira.instanciar();
    }

    public Ponteira GetPonteira() {
        return this.objPonteira;
    }

    

    public void DesequiparPipeta() {
        this.Desequipar();
    }

    public void InjetarLiquido() {
        // The tip's result, which tells whether it held liquid, is discarded.
        this.objPonteira.Injetar();
    }

    public void ExtrairLiquido(string tipoConteudo) {
        this.objPonteira.Extrair(tipoConteudo);
    }

    public bool GetTemLiquido() {
        return this.objPonteira.GetTemLiquido();
    }
    
    public string GetTipoConteudo() {
        return this.objPonteira.GetTipoConteudo();
    }

    public bool GetFoiUtilizada() {
        return this.objPonteira.GetFoiUtilizada();
    }
    
    public bool GetEstaContaminada() {
        return this.objPonteira.GetEstaContaminada();
    }

    /// <summary>
    /// Ejecting resets the tip's usage, content and contamination; a second eject does nothing.
    /// </summary>
    public void EjetarPonteira() {
        if (this.estaComPonteira == true) {
            this.objPonteira.DesativarPonteira();
            this.estaComPonteira = false;
        }
    }
       

    /// <summary>
    /// Reattaching only sets the flag; the tip keeps the cleared state left by ejection.
    /// </summary>
    public void AcoplarPonteira() {
        if (this.estaComPonteira == false) {
            this.estaComPonteira = true;

        }
    }

    public bool GetEstaComPonteira() {

        return this.estaComPonteira;
    }

   

}
