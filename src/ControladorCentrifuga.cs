/*
 * Runs a centrifuge the player works from within 1.5 units of the camera. T opens or closes the
 * lid and drives the animator. R, with the lid closed, starts a run and stamps "Centrifuga" onto
 * each loaded tube's sequence. E, with the lid open, either loads the held microtube into the next
 * free slot or hands the last loaded one back. Slots are filled and emptied like a stack, indexed
 * by the centrifuge's content count. inicializar must run before Update, since it creates the
 * components Update reads.
 */
using System.Collections;
using UnityEngine;

public class ControladorCentrifuga : MonoBehaviour
{
    public GameObject objCentrifuga;
    /// <summary>
    /// Slots are filled in order at index = content count; loading is allowed only while the count
    /// is below 5, so indexes 0 to 4 are written and the array needs at least five entries.
    /// </summary>
    public GameObject[] microtubos;
    public Centrifuga centrifuga;
    public Animator animador;
    public Interfaces interfaces;




    void Update()
    {


        if (Vector3.Distance(Camera.main.transform.position, objCentrifuga.transform.position) <= 1.5)
        {
            interfaces.AtivarEquipamento("Centrifuga");

            // T acts only while no run is in progress; the R/E branch below is reached when T was
            // not released this frame or a run is active.
            if (Input.GetKeyUp(KeyCode.T) && !centrifuga.GetEstaUtilizando())
            {

                if (centrifuga.GetEstaAberta())
                {
                    centrifuga.Fechar();
                    // The animator's "condition" integer is set to 2 on closing and 1 on opening.
                    animador.SetInteger("condition", 2);

                }
                else
                {
                    centrifuga.Abrir();
                    animador.SetInteger("condition", 1);


                }
            }
            else
            {

                if (!centrifuga.GetEstaUtilizando())
                {
                    // A run can start only with the lid closed.
                    if (!centrifuga.GetEstaAberta() && Input.GetKeyUp(KeyCode.R))
                    {


                        centrifuga.Utilizar();

                        // Only the first count slots are visited. A tube gets "Centrifuga"
                        // appended only if its sequence is non-empty and does not already end with
                        // it, so repeated runs do not stack duplicates and an empty sequence stays
                        // empty.
                        for (int i = 0; i < centrifuga.GetQtConteudo(); i++)
                        {
                            ArrayList sequencia = microtubos[i].GetComponent<MicroTubo>().GetSequencia();
                            if (sequencia.Count > 0)
                            {
                                if (!sequencia[sequencia.Count - 1].Equals("Centrifuga"))
                                {
                                    microtubos[i].GetComponent<MicroTubo>().AddSequencia("Centrifuga");
                                }
                            }

                        }

                    }
                    else
                    {
                        if (centrifuga.GetEstaAberta() && Input.GetKeyUp(KeyCode.E))
                        {
                            if (Personagem.objetoEquipado == "microtubo" && centrifuga.GetQtConteudo() < 5)
                            {

                                // Example: with 2 tubes loaded, the held tube's label, label name
                                // and sequence go into microtubos[2], and the count then becomes
                                // 3.
                                int qtConteudo = centrifuga.GetQtConteudo();
                                microtubos[qtConteudo].SetActive(true);
                                microtubos[qtConteudo].GetComponent<MicroTubo>().SetEtiqueta(Personagem.microtubo.GetComponent<MicroTubo>().GetEtiqueta());
                                microtubos[qtConteudo].GetComponent<MicroTubo>().SetNomeEtiqueta(Personagem.microtubo.GetComponent<MicroTubo>().GetNomeEtiqueta());

                                microtubos[qtConteudo].GetComponent<MicroTubo>().SetSequencia(Personagem.microtubo.GetComponent<MicroTubo>().GetSequencia());
                                centrifuga.ColocarConteudo();
                                Personagem.objetoEquipado = string.Empty;

                            }
                            else if (!Personagem.itemEquipado && centrifuga.GetQtConteudo() > 0)
                            {

                                // The count is lowered first so it points at the last filled slot:
                                // with 3 loaded it becomes 2 and microtubos[2] is handed to the
                                // player and hidden.
                                centrifuga.RemoverConteudo();
                                int qtConteudo = centrifuga.GetQtConteudo();

                                Personagem.EquiparMicrotubo(microtubos[qtConteudo]);
                                microtubos[qtConteudo].SetActive(false);

                            }

                        }

                    }
                }
            }

        }
        else
        {
            interfaces.DesativarEquipamento("Centrifuga");
        }

        // The timer is advanced outside the distance check, so a run keeps counting while the
        // player is away.
        if (centrifuga.GetEstaUtilizando())
        {

            interfaces.AtivarTempo(centrifuga.GetTempo());
            centrifuga.ContarTempo();
        }
    }


    /// <summary>
    /// Finds the UI controller by tag, adds trigger and Centrifuga components to the centrifuge,
    /// and adds a MicroTubo to every slot before hiding it.
    /// </summary>
    public void inicializar(GameObject centrifuga, GameObject[] microtubos)
    {
        interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();

        this.objCentrifuga = centrifuga;
        this.animador = objCentrifuga.GetComponent<Animator>();
        this.microtubos = microtubos;
        objCentrifuga.AddComponent<trigger>();

        this.centrifuga = objCentrifuga.AddComponent<Centrifuga>();

        for (int i = 0; i < this.microtubos.Length; i++)
        {
            this.microtubos[i].AddComponent<MicroTubo>();
            this.microtubos[i].SetActive(false);
        }


    }
}
