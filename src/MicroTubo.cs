/*
 * Models one microtube as a stack of up to five content names plus a running log of actions.
 * Injetar pushes a content name and logs a matching action, and Extrair pops the most recent one.
 * Capacidade tracks free slots so callers can check for room before either call. Inicializar must
 * run before any other use, because it creates the lists and the content array the other methods
 * touch.
 */
using System.Collections;
using UnityEngine;

public class MicroTubo : Consumiveis
{
    /// <summary>
    /// Set by the controller to the tube's position in its array.
    /// </summary>
    private int etiqueta = 0;
    private string nomeEtiqueta;
    private int capacidade;
    private bool estaEquipada = false;
    private string[] conteudo;
    private int indiceConteudo = 0;
    /// <summary>
    /// Displayed number; -1 until assigned.
    /// </summary>
    private int nomeMicrotubo = -1;
    public ArrayList sequenciaTotal;
    public ArrayList erros;
    public ArrayList numerosErros;

    public ArrayList GetNumeroErros(){
        return this.numerosErros;
    }
    public void SetNomeMicrotubo(int nomeMicrotubo) {
        this.nomeMicrotubo = nomeMicrotubo;
    }

    public int GetNomeMicrotubo() {
        return this.nomeMicrotubo;
    }

    public void SetEtiqueta(int etiqueta) {
        this.etiqueta = etiqueta;
    }

    public int GetEtiqueta() {
        return this.etiqueta;
    }

    public void SetNomeEtiqueta(string nomeEtiqueta) {
        this.nomeEtiqueta = nomeEtiqueta;
    }

    public string GetNomeEtiqueta() {
        return this.nomeEtiqueta;
    }

    /// <summary>
    /// Appends a slash after each logged action, so AddAmostra then ExtrairSobrenadante gives
    /// "AddAmostra/ExtrairSobrenadante/".
    /// </summary>
    public string SeqToString() {
        string newString = "";
        if(this.sequenciaTotal.Count == 0) {
            return newString;
        }

        for(int i=0; i<sequenciaTotal.Count; i++) {
            newString += sequenciaTotal[i];
            newString += "/";
        }
        return newString;
    }

    //é utilizado na substituição do construtor
    public void Inicializar() {
        this.erros = new ArrayList();
        this.sequenciaTotal = new ArrayList();
        this.numerosErros = new ArrayList();
        this.capacidade = 5;
        this.estaEquipada = false;
        this.indiceConteudo = 0;
        this.conteudo = new string[5];
        this.nomeMicrotubo = -1;
    }

    public void Injetar(string tipoConteudo) { //string que indica o conteudo a ser injeatdo
        // Nothing here checks bounds. Callers must confirm GetCapacidade is above 0, since a sixth
        // push would index past the array.
        this.conteudo[indiceConteudo] = tipoConteudo;
        this.indiceConteudo++;
        this.capacidade--;
        // Log labels: sangue and swab both log AddAmostra, liquidoAzul logs AddSobrenadante, and
        // any other type t logs "Add" + t, so tubo gives Addtubo.
        if(tipoConteudo == "sangue") {
            AddSequencia("AddAmostra");
        }
        else if(tipoConteudo == "liquidoAzul") {

            AddSequencia("AddSobrenadante");
        } else if(tipoConteudo == "swab") {

            AddSequencia("AddAmostra");
        } else {
            AddSequencia("Add"+tipoConteudo);
        }
    }

    public void Extrair() {
        //extrai apenas o ultimo conteúdo que entrou
        this.indiceConteudo = this.indiceConteudo-1;
        this.conteudo[indiceConteudo] = null;
        this.capacidade++;
        AddSequencia("ExtrairSobrenadante");
    }

    public void EquiparMicroTubo() {
        this.estaEquipada = true;
    }

    public void DesequiparMicroTubo() {
        this.estaEquipada = false;
    }

    public bool GetEstaEquipada() {
        return this.estaEquipada;
    }

    public int GetCapacidade() {
        return this.capacidade;
    }

    public string GetLiquidoDominante() {
        int i;
        int sangue = 0;
        int azul = 0;
        // Counts sangue and tubo entries as blood and every other entry as blue. Ties go to
        // liquidoAzul, so sangue then liquidoAzul gives liquidoAzul, and an empty tube also gives
        // liquidoAzul.
        for(i=0; i<indiceConteudo; i++) {
            if (this.conteudo[i] == "sangue" || this.conteudo[i] == "tubo") {
                sangue += 1;
            } else {
                azul += 1;
            }
        }
        if(sangue > azul) {
            return "sangue";
        }
        if (sangue == 0 || (azul >= sangue && azul != 0)) {
            return "liquidoAzul";
        }
        return "";
    }

    public string[] GetConteudo() {
        return this.conteudo;
    }

    public void AddSequencia(string info) {
        // Both branches append, so every info string is logged unchanged.
        if(info.Equals("Ponteira")) {
            this.sequenciaTotal.Add(info);
        }
        else if(!(info.Equals("Ponteira"))) {
            this.sequenciaTotal.Add(info);
        }
    }

    public bool PesquisarNaSequencia(string info) {
        for(int i=0; i<sequenciaTotal.Count; i++) {

            if(this.sequenciaTotal[i].Equals(info)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the live list, so changes the caller makes show up in the tube's log.
    /// </summary>
    public ArrayList GetSequencia() {
        return this.sequenciaTotal;
        }
    public void SetSequencia(ArrayList sequencia){
        this.sequenciaTotal=sequencia;
    }

    public ArrayList GetErros() {
        return this.erros;
    }

    public string ConteudoToString() {
        string conteudoObj = "";
        if(indiceConteudo == 0) {
            return conteudoObj;
        }

        for(int i=0; i<indiceConteudo; i++) {
            conteudoObj += conteudo[i];
            conteudoObj += "/";
        }

        return conteudoObj;
    }

    /// <summary>
    /// Replaces the log with the caller's list by reference, as SetSequencia does.
    /// </summary>
    public void BurlarSistema(ArrayList sequenciaFake) {
        this.sequenciaTotal = sequenciaFake;
    }

    public string ArrayToString(ArrayList lista) {
        string listaString = "";
        if (lista.Count == 0) {
            return listaString;
        }

        for (int i = 0; i < lista.Count; i++) {
            listaString += lista[i];
            listaString += "/";
        }

        return listaString;
    }

}
