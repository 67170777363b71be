using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the held-item state in static fields, so every script reads the same held object and the
/// same mouse lock.
/// </summary>
public class Personagem : MonoBehaviour //Script que dá os metodos de interação para o objeto principal(Personagem) com os demais objetos da lista
{
    //Script auxiliar da pipeta na mão
    public static GameObject microtubo;
    public static GameObject swab;
    //fim script auxiliar

    //Placa de PCR
    public GameObject placaDePCR;
    public static GameObject[] mtPlacaPCR;
    
    public static string objetoEquipado = "";
    public static bool itemEquipado;
    public Texture2D cursor;
    public CursorMode cursorMode;
    public static bool travarMouse;
    public Vector2 hotSpot = Vector2.zero;

    void Start()
    {
        // EquiparPlaca indexes this array from 0 to 3, so at least four objects must carry the tag
        // "mtPCRMao" when Start runs.
        mtPlacaPCR = GameObject.FindGameObjectsWithTag("mtPCRMao");
        
        Cursor.SetCursor(cursor, hotSpot, cursorMode);
        Cursor.lockState = CursorLockMode.Locked;
        //Script para mexer com os filhos not start pra ser menos maluco a visão
        microtubo = GameObject.FindGameObjectWithTag("MicrotuboMao");
        microtubo.AddComponent<MicroTubo>();
        placaDePCR.SetActive(false);
    }

    void Update()
    {
        // Runs first so that, with an empty objetoEquipado, the held objects are hidden before the
        // position code below runs.
        Desequipar();      

        // && binds tighter than ||, so the cursor is hidden when the pipette is held or whenever
        // the mouse is locked for a panel.
        if (itemEquipado && objetoEquipado.Equals("pipeta") || travarMouse)
        {
            Cursor.visible = false;
        }
        else
        {
            Cursor.visible = true;
        }

        if (objetoEquipado == "microtubo")
        {
            Vector3 localMt = new Vector3();

            localMt.x = 0.096f;
            localMt.y = -0.204f;
            localMt.z = 0.587f;

            // The local offset keeps the held microtube at the same place in view on every frame.
            microtubo.transform.localPosition = localMt; //Centralizar o microtubo no rosto do personagem
        }
        else if (objetoEquipado == "placa")
        {
            placaDePCR.SetActive(true);
            Vector3 localPlacaPCR = new Vector3();

            localPlacaPCR.x = 0.1758997f;
            localPlacaPCR.y = -0.1735061f;
            localPlacaPCR.z = 0.2807603f;

            placaDePCR.transform.localPosition = localPlacaPCR;
            // Keeps itemEquipado true while the plate is held, because Desequipar only clears it
            // once objetoEquipado is empty.
            Personagem.itemEquipado = true;
        }

        // Pausing sets timeScale to 0, which stops time-based movement while a panel is open;
        // unpausing relocks the cursor on the next frame.
        if (travarMouse)
        {
            Cursor.lockState = CursorLockMode.None;
            Time.timeScale = 0;  
        }
        else
        {
            Time.timeScale = 1;
            Cursor.lockState = CursorLockMode.Locked;
        }


    }
    
    //metodo para ativar na placa apenas a quantidade de microtubos indicada e desativar os demais
    public static void EquiparPlaca(int qtMicrotubos)
    {
        Debug.Log(qtMicrotubos);
        // The loop always covers four slots: qtMicrotubos 2 turns slots 0 and 1 on and slots 2 and
        // 3 off; a value of 4 or more turns all on, and 0 or less turns all off.
        for(int i = 0; i < 4; i++)
        {
            if (i < qtMicrotubos)
            {
                mtPlacaPCR[i].SetActive(true);
            }
            else
                mtPlacaPCR[i].SetActive(false);
        }
    }
    /// <summary>
    /// Shows the single hand microtube and copies the name, label and sequence from the picked
    /// tube, so the one hand object stands in for any tube on the table.
    /// </summary>
    public static void EquiparMicrotubo(GameObject microtubo)
    {
            Personagem.itemEquipado = true;
            objetoEquipado = "microtubo";
            Personagem.microtubo.SetActive(true);
            MicroTubo paraCopiar = Personagem.microtubo.GetComponent<MicroTubo>();
            paraCopiar.SetNomeMicrotubo(microtubo.GetComponent<MicroTubo>().GetNomeMicrotubo());
            paraCopiar.SetEtiqueta(microtubo.GetComponent<MicroTubo>().GetEtiqueta());
            paraCopiar.SetNomeEtiqueta(microtubo.GetComponent<MicroTubo>().GetNomeEtiqueta());
            paraCopiar.SetSequencia(microtubo.GetComponent<MicroTubo>().GetSequencia());
    }

    public void Desequipar() //Código para fazer os objetos sumirem
    {
        // Only an empty string hides the items; a null objetoEquipado is not equal to string.Empty
        // and leaves them visible.
        if (objetoEquipado == string.Empty)
        {
            microtubo.SetActive(false);
            placaDePCR.SetActive(false);
            itemEquipado = false;
        }
    }
}
