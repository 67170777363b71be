/*
 * Counts discarded tips up to a fixed capacity of 10. AcrescentarDescarte adds one only while the
 * count is below that limit, and LimparDescarte empties it.
 */
using UnityEngine;

public class DescartePonteiras : Consumiveis
{
    private int conteudo; 
    private int capacidade;
    public DescartePonteiras() {
        conteudo = 0;
        capacidade = 10;
    }
    

    public void LimparDescarte() {
        conteudo = 0;
    }

    public int AcrescentarDescarte() {
        // se retorna '1' foi adicionado, se retorna '0' o descarte estava cheio
        if (conteudo < capacidade) {
            conteudo = conteudo + 1;
            return 1;
        }
        return 0;

    }

    public int ChekarLixo() {
        return conteudo;
    }
 


}
