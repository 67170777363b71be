/*
 * Collects lab-session metrics in static fields and shows them as a paged report. F8 opens the
 * panel and pauses play through Personagem.travarMouse. Escape closes it, or quits the application
 * when ativarPainelNaMarra is set. Tab moves to the next page. While the panel is open, Update
 * calls MostrarRelatorio every frame, so the text always reflects the current static values, and
 * ArrayToString flattens the lists for display.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Avaliador : MonoBehaviour
{
    //Variaveis do laboratorio
    public static ArrayList itensColetados = new ArrayList();
    public static ArrayList sequenciasPCR1 = new ArrayList();
    public static ArrayList sequenciasPCR2 = new ArrayList();
    public static ArrayList sequenciasExtracao = new ArrayList();
    public static ArrayList errosExtracao = new ArrayList();
    public static int qtCliquesSaibaMais = 0;
    public static int qtCliquesMenu = 0;
    public static bool desistiu = false;
    public static bool leuSaibaMaisInteiroCrime = false;
    public static bool leuSaibaMaisInteiroLab = false;
    public static bool leuOCrime = false;
    public static int qtAjudas = 0;
    public static bool ativarPainelNaMarra = false;

    /// <summary>
    /// Report page index, 0 to 5; Tab raises it even while the panel is hidden, so reopening the
    /// report shows the page already reached.
    /// </summary>
    private int posicaoAtual;
    public GameObject relatorio;
    public GameObject painelErros;
    public Text titulo;
    public Text textoPainelErros;
    private bool painelAtivo;
    
    // Start is called before the first frame update
    void Start()
    {
        relatorio.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.F8) ) //ativa o painel de relatorio
        {
            // Setting travarMouse makes Personagem unlock the cursor and set Time.timeScale to 0
            // for as long as the report stays open.
            painelAtivo = true;
            Personagem.travarMouse = true;
            relatorio.SetActive(true);
        }
        

        if (Input.GetKeyUp(KeyCode.Escape) ) //Desativa o painel de relatorio
        {
            // When set, Escape quits instead of closing; the hide steps below only matter where
            // Quit returns, such as in the editor.
            if(ativarPainelNaMarra)
                Application.Quit();

            painelAtivo = false;
            Personagem.travarMouse = false;
            relatorio.SetActive(false);
        }

        if (Input.GetKeyUp(KeyCode.Tab))
        {
            posicaoAtual++;
        }

        //Recolhendo no relatorio
        if(painelAtivo)
        {
            MostrarRelatorio();
        }


    }

    /// <summary>
    /// Pages 0 to 5 each write a title and a body; any higher index wraps to 0 without writing
    /// text, so the previous page stays visible for one frame and page 0 appears on the next.
    /// </summary>
    public void MostrarRelatorio() //Metodo que mostra a pagina atual do relatorio
    {
        if (posicaoAtual == 0)
        {
            titulo.text = "CENA DO CRIME";
            string texto = string.Empty;

            string texto1 = "Itens_Coletados:" + ArrayToString(itensColetados);
            string texto2 = "Leu_O_Crime:_" + leuOCrime;
            string texto3 = "Leu_Saiba_+_Inteiro:_" + leuSaibaMaisInteiroCrime;

            texto += texto1 + "\n" + texto2 + "\n" + texto3;

            textoPainelErros.text = texto;
        }
        else if(posicaoAtual == 1)
        {
            titulo.text = "SEQUENCIA EXTRAÇÃO";
            textoPainelErros.text = ArrayToString(sequenciasExtracao);
        }
        else if (posicaoAtual == 2)
        {
            titulo.text = "ERRO EXTRAÇÃO";
            textoPainelErros.text = ArrayToString(errosExtracao);
        }
        else if (posicaoAtual == 3)
        {
            titulo.text = "SEQUENCIA PCR _ 1";
            textoPainelErros.text = ArrayToString(sequenciasPCR1);
        }
        else if (posicaoAtual == 4)
        {
            titulo.text = "SEQUENCIA PCR _ 2";
            textoPainelErros.text = ArrayToString(sequenciasPCR2);
        }
        else if(posicaoAtual == 5)
        {
            titulo.text = "DETALHES";

            string texto1 = "Desistiu:_" + desistiu;
            string texto2 = "Qt_Ajudas:_" + qtAjudas;
            string texto3 = "Qt_Cliques_Menu:_" + qtCliquesMenu;
            string texto4 = "Qt_Cliques_Saiba_+:_" + qtCliquesSaibaMais;
            string texto5 = "Leu_Saiba_Mais_Inteiro_Lab+:_" + leuSaibaMaisInteiroLab;

            string texto = texto1+"\n"+texto2 + "\n" + texto3 + "\n" + texto4 + "\n" + texto5;

            textoPainelErros.text = texto;
        }
        else
            posicaoAtual = 0;
    }
    //Metodo para juntar os itens da lista em uma string separada por /
    public string ArrayToString(ArrayList lista)
    {
        // Every item is followed by a slash, so a list holding "a" and "b" gives "a/b/"; an empty
        // list gives an empty string.
        string texto = string.Empty;
        if(lista.Count == 0)
        {
            return texto;
        }
        for(int i = 0; i < lista.Count; i++)
        {
            texto = texto + lista[i];
            texto = texto + "/";
        }
        return texto;
    }
}
