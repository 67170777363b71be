/*
 * Runs a spectrophotometer. When it is targeted and within 1.5 units, E inserts the held microtube
 * (its name, label and sequence are copied onto a display tube) or returns it to empty hands. R
 * starts a reading if the tube has a name. While a reading runs it counts down, and once little
 * time is left it scores the error codes gathered for that tube. It then opens the result window,
 * records the first result per tube name and, on the first window, queues NPC dialogue. SetErros
 * is the entry point through which error lists for a tube name reach errosGerais.
 */
using System.Collections;
using UnityEngine;

public class ControladorEspectro : MonoBehaviour
{
    /// <summary>
    /// Setting this flag makes the next Update remove the inserted tube once and then clear the
    /// flag.
    /// </summary>
    public bool remover;

    //GameObject
    private Espectro espectro;
    private GameObject lamina;
    private GameObject objEspectro;
    private Interfaces interfaces;
    private Quest quest;

    //Variaveis
    private GameObject microtubo;
    /// <summary>
    /// Name of the inserted tube; -1 makes R report that the tube must be labelled first.
    /// </summary>
    private int nomeMicrotubo;
    /// <summary>
    /// Error codes for the inserted tube, read as boxed ints: codes from the first list are kept as
    /// they are, codes from the second are shifted up by 11.
    /// </summary>
    private ArrayList errosGerais;
    private bool passouEtapa2;
    /// <summary>
    /// mtCadastrados and resultados are parallel: the same index holds a tube name and its result
    /// id.
    /// </summary>
    private ArrayList mtCadastrados;
    private ArrayList resultados;

    /// <summary>
    /// Counts result windows opened; the NPC lines are queued only when it reaches 1.
    /// </summary>
    int qtInterfacesAbertas;
    private bool rosaAtivouEm1;
    private bool podeAtivarInterface;






    void Update()
    {

        if (remover)
        {
            RetirarMT();
            remover = false;
        }



        // The trigger's target flag gates all interaction; when it is not set, the prompt is
        // hidden.
        if (objEspectro.GetComponent<trigger>().getAlvo())
        {
            if (Vector3.Distance(Camera.main.transform.position, objEspectro.transform.position) <= 1.5)
            {
                interfaces.AtivarEquipamento("Espectrofotometro");

                if (Input.GetKeyUp(KeyCode.E) && !espectro.GetEmUso())
                {
                    // Inserting needs a held microtube and an empty device; the equipped-object
                    // name is then cleared.
                    if (Personagem.itemEquipado && Personagem.objetoEquipado.Equals("microtubo") && !espectro.GetContemMicrotubo())
                    {
                        microtubo.SetActive(true);
                        nomeMicrotubo = Personagem.microtubo.GetComponent<MicroTubo>().GetNomeMicrotubo();
                        microtubo.GetComponent<MicroTubo>().SetNomeMicrotubo(Personagem.microtubo.GetComponent<MicroTubo>().GetNomeMicrotubo());
                        microtubo.GetComponent<MicroTubo>().SetEtiqueta(Personagem.microtubo.GetComponent<MicroTubo>().GetEtiqueta());
                        microtubo.GetComponent<MicroTubo>().SetNomeEtiqueta(Personagem.microtubo.GetComponent<MicroTubo>().GetNomeEtiqueta());
                        microtubo.GetComponent<MicroTubo>().SetSequencia(Personagem.microtubo.GetComponent<MicroTubo>().GetSequencia());

                        espectro.ColocarMicrotubo();
                        Personagem.objetoEquipado = "";
                    }
                    else if (!Personagem.itemEquipado && espectro.GetContemMicrotubo())
                    {

                        Personagem.EquiparMicrotubo(microtubo);
                        RetirarMT();
                    }

                }

                if (Input.GetKeyUp(KeyCode.R) && !espectro.GetEmUso())
                {
                    if (nomeMicrotubo == -1)
                    {
                        interfaces.EmitirErro("Você precisa rotular o microtubo antes de colocá-lo no Espectrofotometro");
                    }
                    else if (espectro.GetContemMicrotubo())
                    {
                        espectro.Usar();
                    }
                }
            }
            else
            {
                interfaces.DesativarEquipamento("Espectrofotometro");

            }
        }
        else
        {
            interfaces.DesativarEquipamento("Espectrofotometro");
        }
        // Runs every frame while a reading is active, wherever the player is. AnalizarErros is
        // called on each frame in which the remaining time is at most 0.3.
        if (espectro.GetEmUso())
        {
            if (espectro.GetTempo() <= 0.3)
            {
                AnalizarErros();
            }
            interfaces.AtivarTempo(espectro.GetTempo());
            espectro.ContarTempo();
        }




    }

    /// <summary>
    /// Hides the display tube, empties the device and resets the error list and stage-2 flag;
    /// nomeMicrotubo keeps its last value.
    /// </summary>
    public void RetirarMT()
    {
        microtubo.SetActive(false);
        espectro.RetirarMicrotubo();
        errosGerais.Clear();
        passouEtapa2 = false;
    }

    public void Inicializar(GameObject espectro, GameObject lamina, GameObject mtEspectro)
    {
        resultados = new ArrayList();
        mtCadastrados = new ArrayList();
        errosGerais = new ArrayList();
        objEspectro = espectro;
        this.lamina = lamina;
        interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();
        quest = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Quest>();
        objEspectro.AddComponent<trigger>();
        this.espectro = objEspectro.AddComponent<Espectro>();

        this.microtubo = mtEspectro;
        microtubo.AddComponent<MicroTubo>();
        microtubo.SetActive(false);
    }


    /// <summary>
    /// Errors are merged only when nomeMt matches the inserted tube. Example: erro1 [2] and erro2
    /// [0, 3] give errosGerais [2, 11, 14].
    /// </summary>
    public void SetErros(ArrayList erro1, ArrayList erro2, int nomeMt, bool completouEtapa2)
    {
        if (nomeMt == nomeMicrotubo)
        {


            for (int i = 0; i < erro1.Count; i++)
            {
                errosGerais.Add(erro1[i]);
            }



            for (int j = 0; j < erro2.Count; j++)
            {

                errosGerais.Add((int)erro2[j] + 11);

            }
            passouEtapa2 = completouEtapa2;

        }



        // The log line is appended even when the name did not match, and it then shows the current
        // errosGerais, e.g. "Mt[5]:2/11/14/ ".
        Avaliador.errosExtracao.Add("Mt[" + nomeMt + "]:" + ArrayToString(errosGerais) + " ");
    }

    public void LimparErros()
    {
        errosGerais.Clear();
    }








    /// <summary>
    /// True only with a tube inserted and no recorded errors.
    /// </summary>
    public bool GetContemMt()
    {
        return espectro.GetContemMicrotubo() && this.errosGerais.Count == 0;

    }

    public void TratarDados()
    {

    }

    public bool GetEmUso()
    {
        return espectro.GetEmUso();
    }

    public int GetNomeMicrotubo()
    {
        return nomeMicrotubo;
    }
    public int GetEtiqueta()
    {
        return microtubo.GetComponent<MicroTubo>().GetEtiqueta();
    }

    /// <summary>
    /// Each element is followed by "/", so [1, 7] becomes "1/7/"; an empty list gives an empty
    /// string.
    /// </summary>
    public string ArrayToString(ArrayList lista)
    {
        string resultado = string.Empty;

        if (lista.Count == 0)
        {
            return resultado;
        }

        for (int i = 0; i < lista.Count; i++)
        {
            resultado += lista[i];
            resultado += "/";
        }
        return resultado;
    }


    /// <summary>
    /// Without stage 2, only the error message is shown. Otherwise, no errors give result 0, and
    /// errors are bucketed as below 6 (1), 6 to 9 (2), 10 (3) and 11 or more (4).
    /// </summary>
    public void AnalizarErros()
    {
        if (!passouEtapa2)
        {
            interfaces.EmitirErro("Microtubo sem DNA: Termine a etapa de Extração.");
            return;
        }

        int idErro = -1;


        // passouEtapa2 is already known to be true here, so an empty list always yields 0.
        if (errosGerais.Count == 0)
        {
            if (passouEtapa2)
            {
                idErro = 0;
            }
        }
        else
        {
            bool erroEtapa1 = true;
            bool erroEtapa2 = true;
            bool erroEtapa3 = true;
            bool erroEtapa4 = true;

            int qtErros = 0;
            //o for controla o que deu de errado primeiro para ententidos o mais errado
            for (int i = 0; i < errosGerais.Count; i++)
            {

                if ((int)errosGerais[i] < 6)
                {
                    erroEtapa1 = false;
                    qtErros++;
                }
                else if ((int)errosGerais[i] >= 6 && (int)errosGerais[i] < 10)
                {
                    erroEtapa2 = false;
                    qtErros++;
                }
                else if ((int)errosGerais[i] >= 10 && (int)errosGerais[i] < 11)
                {
                    erroEtapa3 = false;
                    qtErros++;
                }
                else if ((int)errosGerais[i] >= 11)
                {
                    erroEtapa4 = false;
                    qtErros++;
                }

            }

            // qtErros counts entries, not stages. [7] gives 2, but [7, 8] gives 1, and [12] gives
            // 4. Every int falls in one bucket, so a non-empty list always sets a result.
            if (qtErros >= 2)
            {
                idErro = 1;
            }
            else if (!erroEtapa1)
            {
                idErro = 1;
            }
            else if (!erroEtapa2)
            {
                idErro = 2;
            }
            else if (!erroEtapa3)
            {
                idErro = 3;
            }
            else if (!erroEtapa4)
            {
                idErro = 4;
            }
        }
        if (idErro != -1)
        {
            interfaces.AtivarInterfaceEspectro(nomeMicrotubo, idErro);
            qtInterfacesAbertas++;
            AdicionarMTCompleto(idErro);


            // The NPC dialogue is queued once, on the first result window.
            if (!rosaAtivouEm1 && qtInterfacesAbertas == 1)
            {
                quest.CadastrarFalaNPC("Muito bem. Você não deve estar entendendo o resultado né? Termine de colocar tods as amostras no espectrofotômetro que ao final eu te explico uma a uma.");
                quest.CadastrarFalaNPC("O valor esperado é '50 μg/μl' e '1,32 nm' que indica maior pureza do DNA em solução.");
                quest.ativarNPC();
                rosaAtivouEm1 = true;
            }
        }




    }

    /// <summary>
    /// Linear search by tube name; only the first result for a name is stored, and later readings
    /// of the same tube are ignored.
    /// </summary>
    public void AdicionarMTCompleto(int idInterface)
    {
        bool jaCadastrado = false;
        for (int i = 0; i < mtCadastrados.Count; i++)
        {
            if ((int)mtCadastrados[i] == this.nomeMicrotubo)
            {
                jaCadastrado = true;
            }
        }
        if (!jaCadastrado)
        {
            mtCadastrados.Add(nomeMicrotubo);
            resultados.Add(idInterface);
        }

    }

    /// <summary>
    /// Number of distinct tube names that have a result.
    /// </summary>
    public int GetMtCadastrados()
    {
        return mtCadastrados.Count;
    }

    public ArrayList GetResultados()
    {
        return resultados;
    }
}
