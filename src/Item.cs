/*
 * Handles evidence pickup in the crime scene. Start clears the side list and hides the prompt
 * panels. It also gives each of the 14 item objects a collider and a trigger component. Each
 * frame, Update polls every trigger's getAlvo. The targeted item's title is shown, and a left
 * click collects that item once. A collected name goes into a local list and
 * Avaliador.itensColetados, then to BarraIcone. Names that BarraIcone rejects go to the next
 * vertical text line. Update also calls NPCs speech methods on error thresholds and on completion.
 * Once all slots are filled, F2 unloads "Crime" and loads "Laboratorio".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Item : MonoBehaviour
{
    private BarraIcone barraIcone;
    public Text[] textoItensVerticais;
    private int qtItensVertical;
    /// <summary>
    /// Holds lowercase item names. PesquisarItem reads it to stop an item from being collected
    /// twice.
    /// </summary>
    private ArrayList itensColetados;
    /// <summary>
    /// One-shot flags, so each NPCs speech fires at most once per component lifetime.
    /// </summary>
    bool chamouRosa;
    bool chamouRosaErro;
    NPCs npcs;

    public GameObject painelDescricao;
    public Text textoTitulo;

    public GameObject painelBotao;

    public GameObject[] itens = new GameObject[14];
    // Start is called before the first frame update
    void Start()
    {
        itensColetados = new ArrayList();
        for (int i = 0; i < textoItensVerticais.Length; i++)
        {
            textoItensVerticais[i].text = string.Empty;
        }
        painelBotao.SetActive(false);
        painelDescricao.SetActive(false);
        for (int i = 0; i < 14; i++)
        {
            // Adds a BoxCollider only when there is neither a BoxCollider nor a MeshCollider. An
            // object with any other collider type still gets a BoxCollider added.
            if (itens[i].GetComponent<BoxCollider>() == null && itens[i].GetComponent<MeshCollider>() == null)
            {
                itens[i].AddComponent<BoxCollider>();
            }
            itens[i].AddComponent<trigger>();
        }
        // BarraIcone and NPCs must be on this same GameObject. Otherwise GetComponent returns null
        // and Update throws on its first use.
        barraIcone = gameObject.GetComponent<BarraIcone>();
        npcs =  gameObject.GetComponent<NPCs>();
    }

    // Update is called once per frame
    void Update()
    {
        // Fires once, after three items that BarraIcone rejected.
        if (qtItensVertical >= 3 && !chamouRosaErro)
        {
            npcs.FalasDeErroRosa();
            chamouRosaErro = true;
        }

        // Unlike the flag above, this can fire repeatedly. The reset means another three errors
        // trigger the speech again.
        if (barraIcone.GetQtErros() >= 3)
        {
            npcs.FalasDeErroRosa();
            barraIcone.ResetQtErros();
        }

        if (barraIcone.VerificarCompletouTudo())
        {
            if (Input.GetKeyUp(KeyCode.F2))
            {
                SceneManager.UnloadSceneAsync("Crime");
                SceneManager.LoadScene("Laboratorio");
            }

            if (!chamouRosa)
            {
                npcs.FalasFinaisRosa();
                chamouRosa = true;
            }
        }

        // If several triggers report a target, the loop keeps overwriting this value, so the
        // highest index decides the title shown.
        int ativarBotao = -1;
        for (int i = 0; i < 14; i++)
        {
            if (itens[i].GetComponent<trigger>().getAlvo())
            {
                ativarBotao = i;
                // Each rejected item takes the next entry of textoItensVerticais. That array
                // therefore needs as many entries as there are items BarraIcone can reject.
                if (Input.GetMouseButtonUp(0) && !PesquisarItem(itens[i].name.ToLower()))
                {
                    itensColetados.Add(itens[i].name.ToLower());
                    Avaliador.itensColetados.Add(itens[i].name.ToLower());
                    if (!barraIcone.AdicionarItem(itens[i].name.ToLower()))
                    {
                        textoItensVerticais[qtItensVertical].text = itens[i].name.ToLower();
                        qtItensVertical++;
                    }

                }
            }
        }
        if (ativarBotao != -1)
        {
            painelBotao.SetActive(true);
            painelDescricao.SetActive(true);
            // "UNHA" and "FACA" get fixed titles. Any other item shows its object name in
            // uppercase.
            if (itens[ativarBotao].name.ToUpper() == "UNHA")
            {
                textoTitulo.text = "Fio de Cabelo da Unha";
            }
            else if (itens[ativarBotao].name.ToUpper() == "FACA")
            {
                textoTitulo.text = "Sangue na Faca";
            }
            else
            {
                textoTitulo.text = itens[ativarBotao].name.ToUpper();
            }
        }
        else
        {
            painelBotao.SetActive(false);
            painelDescricao.SetActive(false);
        }

    }

    /// <summary>
    /// Does a linear search that compares case-sensitively, which is why every caller passes names
    /// in lowercase.
    /// </summary>
    public bool PesquisarItem(string nome)
    {
        for (int i = 0; i < itensColetados.Count; i++)
        {
            if (nome.Equals(itensColetados[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Matches "faca" and "talheres" ignoring case. Any other name returns a fixed fallback string.
    /// </summary>
    public string RetornarDescricao(string nome)
    {
        if (nome.ToLower().Equals("faca"))
        {
            return "DESCRIÇÃO DA FACA AQUI. COLOCAR A IMPORTANCIA DELA NA CENA DO CRIME";
        }
        if (nome.ToLower().Equals("talheres"))
        {
            return "DESCRIÇÃO DOS TALHERES AQUI. COLOCAR A IMPORTANCIA DELA NA CENA DO CRIME";
        }

        return "DEU ERRO";
    }
}
