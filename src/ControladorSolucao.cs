/*
 * Manages a row of solution bottles. Each frame it shows the panel for the first bottle within 1.5
 * units that is targeted or touched by the pipette tip, choosing it by the names solucao0 to
 * solucao6. Other code calls VerificarExtracao or VerificarInjecao, which store the index of the
 * touched bottle, then raises a flag through SetPodeExtrair or SetPodeInjetar. The next Update
 * carries out the action on that index and resets it to -1. objetoSolucao and solucao are parallel
 * arrays built in Inicializar.
 */
using UnityEngine;

public class ControladorSolucao : MonoBehaviour
{

    public Interfaces interfaces;



    /// <summary>
    /// Same index as solucao; each object carries a trigger used for targeting and tip contact.
    /// </summary>
    public GameObject[] objetoSolucao;

    public Solucao[] solucao;
    private bool podeExtrair;
    private bool podeInjetar;
    /// <summary>
    /// Name of the liquid being dispensed, compared against the bottle's first child name to detect
    /// contamination.
    /// </summary>
    public string liquidoInjecao;
    /// <summary>
    /// Bottle chosen by the last Verificar call, or -1 when none was chosen.
    /// </summary>
    public int indexManipulacao;

    private void Update()
    {
        VerificarEhAlvo();

        // Injection is handled before extraction, and each resets the index to -1 after acting.
        if (podeInjetar)
        {
            Injetar();
            podeInjetar = false;
            indexManipulacao = -1;

        }

        if (podeExtrair)
        {
            Extrair();
            podeExtrair = false;
            indexManipulacao = -1;
        }


    }

    public void VerificarEhAlvo()
    {
        bool temAlvo = false;

        for (int conteSol = 0; conteSol < solucao.Length; conteSol++)
        {
            // A bottle qualifies if it is the selected target or the tip is touching it.
            if (objetoSolucao[conteSol].GetComponent<trigger>().getAlvo() || (objetoSolucao[conteSol].GetComponent<trigger>().getColisor() == "ponteira")) //Se a Pipeta for o objeto selecionado
            {


                if (Vector3.Distance(objetoSolucao[conteSol].transform.position, Camera.main.transform.position) <= 1.5) //distancia entre jogador e objeto for <= 1.5
                {
                    temAlvo = true;
                    // A name outside solucao0 to solucao6 opens no panel, but it still counts as a
                    // target and stops the search.
                    if (solucao[conteSol].GetNomeSolucao().Equals("solucao0"))
                    {

                        interfaces.AtivarInterfaceSolucao("SolucaoLiseCelular");

                    }
                    else if (solucao[conteSol].GetNomeSolucao().Equals("solucao1"))
                    {
                        interfaces.AtivarInterfaceSolucao("SolucaoPrecipitacao");
                    }
                    else if (solucao[conteSol].GetNomeSolucao().Equals("solucao2"))
                    {
                        interfaces.AtivarInterfaceSolucao("SolucaoLiseProteica");
                    }
                    else if (solucao[conteSol].GetNomeSolucao().Equals("solucao3"))
                    {
                        interfaces.AtivarInterfaceSolucao("SolucaoRNAse");
                    }
                    else if (solucao[conteSol].GetNomeSolucao().Equals("solucao4"))
                    {
                        interfaces.AtivarInterfaceSolucao("SolucaoIsopropanol");
                    }
                    else if (solucao[conteSol].GetNomeSolucao().Equals("solucao5"))
                    {
                        interfaces.AtivarInterfaceSolucao("SolucaoEthanol");
                    }
                    else if (solucao[conteSol].GetNomeSolucao().Equals("solucao6"))
                    {
                        interfaces.AtivarInterfaceSolucao("SolucaoReidratacaoDNA");
                    }
                    // Only the first qualifying bottle within range is considered; later ones are
                    // skipped this frame.
                    break;
                }


            }
        }
        if (!temAlvo)
        {
            interfaces.DesativarInterfaceSolucao();
        }



    }


    public void Inicializar(GameObject[] objetoSolucao)
    {

        interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();


        this.objetoSolucao = objetoSolucao;

        // Sized to match the objects, so indexes line up one to one.
        solucao = new Solucao[objetoSolucao.Length];

        for (int conteSol = 0; conteSol < this.objetoSolucao.Length; conteSol++)
        {

            solucao[conteSol] = this.objetoSolucao[conteSol].AddComponent<Solucao>();
            this.objetoSolucao[conteSol].AddComponent<trigger>();




        }


        podeExtrair = false;
        podeInjetar = false;

    }

    /// <summary>
    /// Returns the first touched bottle that still has content; a touched but empty bottle is
    /// skipped and the search goes on.
    /// </summary>
    public bool VerificarExtracao()
    {
        for (int conteSol = 0; conteSol < solucao.Length; conteSol++)
        {

            if (objetoSolucao[conteSol].GetComponent<trigger>().getColisor() == "ponteira")
            {
                if (solucao[conteSol].GetConteudo() > 0)
                {
                    indexManipulacao = conteSol;
                    return true;
                }

            }
        }

        indexManipulacao = -1;
        return false;
    }


    public bool VerificarInjecao()
    {


        for (int conteSol = 0; conteSol < solucao.Length; conteSol++)
        {

            if (objetoSolucao[conteSol].GetComponent<trigger>().getColisor() == "ponteira")
            {

                // Injection is accepted while content is below 65: 64 is accepted, 65 is refused.
                if (solucao[conteSol].GetConteudo() < 65)
                {
                    indexManipulacao = conteSol;
                    return true;


                }

            }
        }

        indexManipulacao = -1;
        return false;
    }


    public void Extrair()
    {
        // Relies on the index stored by VerificarExtracao; it is called from Update once the flag
        // is set.
        solucao[indexManipulacao].Extrair();
    }

    public void Injetar()
    {

        // Putting a different liquid into a bottle (its child liquid object) marks it
        // contaminated; the dispense still happens.
        if (solucao[indexManipulacao].transform.GetChild(0).name != this.liquidoInjecao)
        {

            solucao[indexManipulacao].SetEstaContaminado(true);

        }
        solucao[indexManipulacao].Injetar();

    }

    public string GetNomeSolucao(int index)
    {
        return solucao[index].GetNomeSolucao();
    }

    public void SetPodeInjetar(bool podeInjetar)
    {
        this.podeInjetar = podeInjetar;
    }

    public void SetPodeExtrair(bool podeExtrair)
    {
        this.podeExtrair = podeExtrair;
    }

    public void SetLiquidoInjecao(string liquidoInjecao)
    {
        this.liquidoInjecao = liquidoInjecao;
    }

    /// <summary>
    /// Index of the first contaminated bottle, or -1 if there is none.
    /// </summary>
    public int VerificarContaminacao()
    {

        for (int conteSol = 0; conteSol < solucao.Length; conteSol++)
        {
            if (solucao[conteSol].GetEstaContaminado())
            {
                return conteSol;
            }
        }
        return -1;
    }

    public bool GetEstaContaminado(int index)
    {
        return solucao[index].GetEstaContaminado();
    }
}
