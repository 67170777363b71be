/*
 * Tracks four evidence slots in a HUD bar. AdicionarItem maps a lowercase item name to one slot,
 * shows that slot's icon, paints its panel green, sets its label and marks it complete.
 * VerificarCompletouTudo reports once all four slots are complete. Start hides the four icons
 * first, so a slot's icon appears only after its item is accepted. An error counter is exposed
 * through a getter and a reset for another component to poll.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarraIcone :MonoBehaviour {


    public Sprite imagemErrada;
    private int qtErros;

    /// <summary>
    /// The initializers give length 4, but Unity's serialized Inspector values replace them. Each
    /// array must keep at least four entries, because indexes 0–3 are used directly.
    /// </summary>
    public GameObject[] itens = new GameObject[4];
    public Image[] icones = new Image[4];
    public Sprite[] imagensIcones = new Sprite[4];
    public Text[] textoItens = new Text[4];
    private bool[] completas = new bool[4];
    private bool[] possuiItem = new bool[4];
    public int indice;
    // Start is called before the first frame update
    void Start () {
        // Indexes icones 0–3 without checking its length, so a shorter array throws here on the
        // first frame.
        for (int i = 0; i < 4; i++) {
            icones[i].gameObject.SetActive (false);
        }
    }

    public int GetQtErros () {

        return qtErros;
    }

    public void ResetQtErros () {

        qtErros = 0;
    }

    /// <summary>
    /// Returns true only when all four flags are set. Nothing here ever clears a flag, so once this
    /// returns true it keeps returning true.
    /// </summary>
    public bool VerificarCompletouTudo () {
        bool resp = true;
        for (int i = 0; i < 4; i++) {
            if (completas[i] == false) {
                resp = false;
            }
        }
        return resp;
    }

    /// <summary>
    /// Names are matched case-sensitively. Any unmatched name returns false, and the caller then
    /// lists that item elsewhere. Both "sangue" and "faca" fill slot 0, so indice counts accepted
    /// calls, not distinct slots: collecting both raises it to 2 while only one slot is filled.
    /// </summary>
    public bool AdicionarItem (string item) {

        if (item.Equals ("sangue") || item.Equals ("faca")) {
            icones[0].gameObject.SetActive (true);
            icones[0].GetComponent<Image> ().sprite = imagensIcones[0];
            itens[0].GetComponent<Image> ().color = Color.green;
            textoItens[0].text = "Sangue";
            completas[0] = true;
            possuiItem[0] = true;
            indice++;
            return true;
        } else if (item.Equals ("cigarro")) {
            icones[1].gameObject.SetActive (true);
            icones[1].GetComponent<Image> ().sprite = imagensIcones[1];
            itens[1].GetComponent<Image> ().color = Color.green;
            textoItens[1].text = "Cigarro";
            completas[1] = true;
            possuiItem[1] = true;
            indice++;
            return true;
        } else if (item.Equals ("saliva")) {
            icones[2].gameObject.SetActive (true);
            icones[2].GetComponent<Image> ().sprite = imagensIcones[2];
            itens[2].GetComponent<Image> ().color = Color.green;
            textoItens[2].text = "Saliva";
            completas[2] = true;
            possuiItem[2] = true;
            indice++;
            return true;
        } else if (item.Equals ("unha")) {
            icones[3].gameObject.SetActive (true);
            icones[3].GetComponent<Image> ().sprite = imagensIcones[3];
            itens[3].GetComponent<Image> ().color = Color.green;
            // The name "unha" fills slot 3 and labels it "Fio de Cabelo".
            textoItens[3].text = "Fio de Cabelo";
            completas[3] = true;
            possuiItem[3] = true;
            indice++;
            return true;
        }
        return false;

    }

}
