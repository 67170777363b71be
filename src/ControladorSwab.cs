/*
 * Lets the player pick up one of several table swabs and put it back at a holder, using a single
 * hand-held swab model. Equipar runs every frame. Pressing E while targeting a table swab within
 * 1.0, with empty hands and that swab not in use, hides the table copy and shows the hand copy.
 * The hand copy's cotton tip is shown or hidden to match that swab, and its index is kept. E at
 * the holder returns it and restores the table cotton state. A flag raised through SetPodeEjetar
 * makes the next Update use up the held swab.
 */
using UnityEngine;

public class ControladorSwab : MonoBehaviour
{

    //Gameobjects
    public GameObject swabMao;
    public GameObject portaSwab;
    public GameObject swabAlgodaoMao;
    /// <summary>
    /// swabMesa, swabAlgodaoMesa and the swab array share indexes, so swabAlgodaoMesa must be at
    /// least as long as swabMesa.
    /// </summary>
    public GameObject[] swabMesa;
    public GameObject[] swabAlgodaoMesa;

    //Configurações
    private Swab[] swab;
    private Interfaces interfaces;
    private bool podeEjetar;
    /// <summary>
    /// Index of the swab in hand, or -1 when none is held.
    /// </summary>
    private int indexInteracao = -1;



    void Update()
    {

        Equipar();

        // The flag is consumed on the frame it is seen.
        if (podeEjetar)
        {
            Ejetar();
            podeEjetar = false;
        }



    }

    public void Inicializar(GameObject[] swabMesa, GameObject[] swabAlgodaoMesa, GameObject swabMao, GameObject swabAlgodaoMao, GameObject portaSwab)
    {
        interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();
        this.swabMao = swabMao;
        this.portaSwab = portaSwab;
        this.swabAlgodaoMao = swabAlgodaoMao;

        this.swabMesa = swabMesa;
        swab = new Swab[swabMesa.Length];
        this.swabAlgodaoMesa = swabAlgodaoMesa;
        for (int i = 0; i < swabMesa.Length; i++)
        {
            swab[i] = this.swabMesa[i].AddComponent<Swab>();
            this.swabMesa[i].AddComponent<trigger>();
        }
        this.portaSwab.AddComponent<trigger>();

        // The hand copy stays hidden until a swab is picked up.
        this.swabMao.SetActive(false);


    }


    public void Equipar()
    {

        Vector3 pos = new Vector3(0.027f, 0.076f, 0.671f);
        // The hand swab's local position is pinned every frame.
        swabMao.transform.localPosition = pos;
        bool temAlvo = false;

        for (int i = 0; i < swabMesa.Length; i++)
        {
            if (swabMesa[i].GetComponent<trigger>().getAlvo())
            {
                if (Vector3.Distance(Camera.main.transform.position, swabMesa[i].transform.position) <= 1f)
                {

                    // The loop does not stop at the first match, so every targeted swab in range
                    // calls AtivarSwab.
                    interfaces.AtivarSwab(i);
                    temAlvo = true;


                    if (Input.GetKeyUp(KeyCode.E) && !Personagem.itemEquipado && !swab[i].GetEmUso())
                    {
                        Personagem.itemEquipado = true;
                        Personagem.objetoEquipado = "swab";

                        // Clears the target flag so the hidden table swab stops counting as
                        // selected.
                        swabMesa[i].GetComponent<trigger>().SetAlvo(false);

                        swabMao.SetActive(true);
                        swabMesa[i].SetActive(false);


                        swab[i].Equipar();

                        indexInteracao = i;

                        // The hand cotton shows only if the picked swab still has its cotton.
                        if (!swab[i].GetContemSwab())
                        {
                            swabAlgodaoMao.SetActive(false);
                        }
                        else
                        {
                            swabAlgodaoMao.SetActive(true);
                        }
                    }

                }
            }

        }
        if (!temAlvo)
        {
            interfaces.DesativarSwab();
        }

        // Returning needs only the holder targeted and a swab held; no distance is checked here.
        if (portaSwab.GetComponent<trigger>().getAlvo() && indexInteracao != -1)
        {
            interfaces.AtivarDesequipar("Swab");
            if (Input.GetKeyUp(KeyCode.E))
            {
                Personagem.itemEquipado = false;
                Personagem.objetoEquipado = string.Empty;
                swabMao.SetActive(false);

                swabMesa[indexInteracao].SetActive(true);

                if (!swab[indexInteracao].GetContemSwab())
                {

                    swabAlgodaoMesa[indexInteracao].SetActive(false);
                }
                else
                {
                    swabAlgodaoMesa[indexInteracao].gameObject.SetActive(true);

                }
                swab[indexInteracao].Desequipar();




                // Resetting the index makes VerificarEjecao false until another swab is picked up.
                indexInteracao = -1;
            }
        }
        else
        {

            interfaces.DesativarDesequipar("Swab");

        }




    }

    /// <summary>
    /// True while a swab is held and the hands are marked as holding something.
    /// </summary>
    public bool VerificarEjecao()
    {
        if (indexInteracao != -1 && Personagem.itemEquipado)
        {
            return true;
        }



        return false;
    }


    public void SetPodeEjetar(bool podeEjetar)
    {
        this.podeEjetar = podeEjetar;
    }


    void Ejetar()
    {

        // Uses the stored index, so it must only follow a true VerificarEjecao; cotton is then
        // hidden on both the table and the hand copy.
        swab[indexInteracao].UtilizarSwab();
        swabAlgodaoMesa[indexInteracao].SetActive(false);
        swabAlgodaoMao.SetActive(false);


    }
}
